// Stand-in for the NGUI plug-in: labels, the slider, the button message and the tweeners, with
// only the members the game calls.
using UnityEngine;
using AnimationOrTween;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

/// <summary>Sends functionName to target, with its own GameObject, when its trigger fires.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger;

	void OnClick()
	{
		if (trigger == Trigger.OnClick) Send();
	}

	void OnPress(bool isPressed)
	{
		if (trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease)) Send();
	}

	void Send()
	{
		if (enabled && target) target.SendMessage(functionName, gameObject);
	}
}

/// <summary>
/// While enabled, waits out its delay, then moves tweenFactor toward 1 (Forward) or 0 (Reverse) over
/// duration on unscaled time; at the end it disables itself and sends callWhenFinished to eventReceiver.
/// </summary>
public class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 0.5f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public float tweenFactor;
	public Direction direction = Direction.Forward;
	float waited;

	void OnEnable()
	{
		waited = 0;
	}

	void Update()
	{
		if ((waited += Time.unscaledDeltaTime) < delay) return;
		tweenFactor = Mathf.Clamp(tweenFactor + (int)direction * Time.unscaledDeltaTime / duration, 0, 1);
		if (tweenFactor != (direction == Direction.Forward ? 1 : 0)) return;
		enabled = false;
		if (eventReceiver && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this);
	}

	/// <summary>Enables the tween from its present factor.</summary>
	public void Play(bool forward)
	{
		direction = forward ? Direction.Forward : Direction.Reverse;
		enabled = true;
	}
}

public class TweenPosition : UITweener { }
public class TweenScale : UITweener { }
public class TweenRotation : UITweener { }
public class TweenAlpha : UITweener { }
