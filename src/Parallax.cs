/*
 * Scrolls the material's texture with the target's x, so a multiplier of 0.01 at x = 300 gives an
 * offset of 3.
 */
using UnityEngine;
 
public class Parallax : MonoBehaviour 
{
    public float multiplier;
    public Transform lookAtTarget;

    void Update()
    {
        renderer.material.mainTextureOffset = new Vector2(lookAtTarget.position.x * multiplier, -0.01f);
    }
}
