using UnityEngine;

/// <summary>
/// Follows the player every frame, held between the two corners the level controller sets.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Vector2 maxXAndY;
    public Vector2 minXAndY;

    private Transform player;

    public void FindPlayer()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void LateUpdate()
    {
        if (player == null)
        {
            return;
        }
        float x = Mathf.Clamp(player.position.x, minXAndY.x, maxXAndY.x);
        float y = Mathf.Clamp(player.position.y, minXAndY.y, maxXAndY.y);
        transform.position = new Vector3(x, y, transform.position.z);
    }
}
