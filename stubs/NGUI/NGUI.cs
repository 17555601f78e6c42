// Stand-in for the NGUI kit: widgets hold their text and sprite, and tweens keep time.
using System;
using UnityEngine;
using AnimationOrTween;

public class UIWidget : MonoBehaviour {
}

public class UILabel : UIWidget {
	public string text = string.Empty;
}

public class UISprite : UIWidget {
	public string spriteName = string.Empty;
}

public class UIButton : MonoBehaviour {
}

public class UIPanel : MonoBehaviour {
}

// Runs while enabled; at its end it disables itself and calls onFinished.
public class UITweener : MonoBehaviour {
	public float duration = 1f;
	public Direction direction = Direction.Forward;
	public float tweenFactor;
	public Action onFinished;

	public void Play (bool forward) {
		direction = forward ? Direction.Forward : Direction.Reverse;
		enabled = true;
	}

	public void ResetToBeginning () {
		tweenFactor = direction == Direction.Forward ? 0f : 1f;
	}

	public void Update () {
		tweenFactor = Mathf.Clamp (tweenFactor + (int)direction * Time.deltaTime / duration, 0f, 1f);
		OnUpdate ();
		if (tweenFactor == (direction == Direction.Forward ? 1f : 0f)) {
			enabled = false;
			if (onFinished != null) {
				onFinished ();
			}
		}
	}

	protected virtual void OnUpdate () {
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate () {
		transform.position = Vector3.Lerp (from, to, tweenFactor);
	}
}

/// <summary>
/// TweenScale, TweenColor and TweenTransform change nothing in this stub, unlike NGUI, where they
/// animate their target's scale, color or transform.
/// </summary>
public class TweenScale : UITweener {
}

public class TweenColor : UITweener {
}

public class TweenTransform : UITweener {
}
