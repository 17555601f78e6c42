/*
 * Defines animation or tween playback direction and enable/disable options; negative values mean
 * reverse and positive values mean forward.
 */
using UnityEngine;

/// <summary>
/// Animator enums are listed here.
/// </summary>

namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
	
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
