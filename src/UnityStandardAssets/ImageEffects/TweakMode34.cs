/*
 * Two tweak modes, Basic and Complex, with default values 0 and 1.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum TweakMode34
	{
		Basic,
		Complex,
	}
}
