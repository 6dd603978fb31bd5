/*
 * Three lens flare styles: ghosting, anamorphic, or both combined together.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum LensflareStyle34
	{
		Ghosting,
		Anamorphic,
		Combined,
	}
}
