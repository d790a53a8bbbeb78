/*
 * Puts this renderer on the "front" sorting layer at the configured order.
 */
using UnityEngine;

public class LayerSort : MonoBehaviour
{
    public int layerOrder;

    void Start()
    {
        renderer.sortingLayerName = "front";
        renderer.sortingOrder = layerOrder;
    }
}
