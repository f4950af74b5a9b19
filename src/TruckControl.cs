using UnityEngine;

/// <summary>
/// An object tagged "BossTruck"; its ground is its own height, which bullets compare their depth with.
/// </summary>
public class TruckControl : MonoBehaviour
{
    public float ground;

    void Update()
    {
        ground = transform.position.y;
    }
}
