using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Invoke")]
public class UIButtonInvoke : MonoBehaviour {
    /// <summary>
    /// Delegate target object (usually a monobehaviour).
    /// </summary>

    public MonoBehaviour target;

    /// <summary>
    /// Name of the function to be invoked when the event triggers.
    /// </summary>

    public string functionName;

    /// <summary>
    /// Parameter to be passed to the listener function.
    /// </summary>

    public string functionParam = string.Empty;

    /// <summary>
    /// Method by which the event listener is triggered.
    /// </summary>

    public Trigger trigger;

    public enum Trigger
    {
        OnClick,
        OnPress,
        OnRelease,
        OnDoubleClick,
    }

    /// <summary>
    /// OnPress fires for both press and release; isPressed picks which trigger matches.
    /// </summary>
    void OnPress ( bool isPressed ) {
        if ( enabled && ( ( isPressed && trigger == Trigger.OnPress ) || ( !isPressed && trigger == Trigger.OnRelease ) ) )
            FunctionCall ();
    }

    void OnClick () {
        if ( enabled && trigger == Trigger.OnClick )
            FunctionCall ();
    }

    void OnDoubleClick () {
        if ( enabled && trigger == Trigger.OnDoubleClick )
            FunctionCall ();
    }

    /// <summary>
    /// A non-empty parameter goes through SendMessage so it reaches the method; otherwise Invoke
    /// calls it with no argument and no delay.
    /// </summary>
    void FunctionCall () {
        if ( !string.IsNullOrEmpty ( functionParam ) )
            target.SendMessage ( functionName, functionParam );
        else
            target.Invoke ( functionName, 0f );
    }
}
