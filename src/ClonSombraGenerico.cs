using UnityEngine;

/// <summary>
/// A boss's or rider's shadow: hidden while its owner is in the air, drawn just under it.
/// </summary>
public class ClonSombraGenerico : MonoBehaviour
{
    public void CheckJump(bool jump)
    {
        GetComponent<SpriteRenderer>().enabled = !jump;
    }

    public void GiveSortingOrder(int orden)
    {
        GetComponent<SpriteRenderer>().sortingOrder = orden - 1;
    }
}
