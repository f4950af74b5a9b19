using UnityEngine;

/// <summary>
/// Keeps the spawner on the camera's x so it scrolls with the view; y stays fixed and z is forced
/// to 0.
/// </summary>
public class SpawnerController : MonoBehaviour
{
    private GameObject camera;
    // Use this for initialization
    void Start()
    {
        camera = GameObject.FindGameObjectWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(camera.transform.position.x, transform.position.y, 0);
    }
}
