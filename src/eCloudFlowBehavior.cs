using UnityEngine;

///<summary>
/// Note: this enum contains possible behaviors for flow of the clouds (as a group) when they're reaching one of the camera's boundaries
///</summary>
public enum eCloudFlowBehavior
{
	SwitchLeftRight,
	FlowTheSameWay,
}
