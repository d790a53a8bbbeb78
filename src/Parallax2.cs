/*
 * Eases this object's x toward the target's x times the multiplier, so 0.5 at x = 100 aims for 50.
 */
using UnityEngine;

public class Parallax2 : MonoBehaviour
{
    public float multiplier;
    public Transform referenceTarget;

    void LateUpdate()
    {
        transform.position = new Vector2(Mathf.Lerp(transform.position.x, referenceTarget.position.x * multiplier, Time.deltaTime * 30), transform.position.y);
    }
}
