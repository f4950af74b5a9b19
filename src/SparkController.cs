using UnityEngine;

/// <summary>
/// Hit spark given a random z rotation once at spawn.
/// </summary>
public class SparkController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Vector3 rotation = transform.rotation.eulerAngles;
        rotation.z = Random.Range(0, 360);
        transform.rotation = Quaternion.Euler(rotation);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void destruir()
    {
        Destroy(gameObject);
    }
}
