using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's 2D trigger physics: after each fixed step, every pair of shown colliders of two
/// different bodies that begin to overlap gets OnTriggerEnter2D, each with the other's collider, as
/// the physics engine would send it. A body is the nearest object up the hierarchy with an Animator.
/// </summary>
public class HostPhysics : MonoBehaviour
{
    readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

    void FixedUpdate()
    {
        List<BoxCollider2D> boxes = Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.enabled).ToList();
        HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < boxes.Count; i++)
        {
            for (int k = i + 1; k < boxes.Count; k++)
            {
                if (Body(boxes[i]) != Body(boxes[k]) && Overlap(boxes[i], boxes[k]))
                {
                    now.Add((boxes[i], boxes[k]));
                }
            }
        }
        foreach ((Collider2D a, Collider2D b) in now.Where(p => !touching.Contains(p)).ToList())
        {
            a.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
            b.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
        }
        touching.Clear();
        touching.UnionWith(now);
    }

    /// <summary>An attack's collider shown again is a new shape to the physics engine: its contacts begin anew.</summary>
    public static void Shown(GameObject hitbox)
    {
        foreach (HostPhysics physics in FindObjectsOfType<HostPhysics>())
        {
            physics.touching.RemoveWhere(p => p.Item1.gameObject == hitbox || p.Item2.gameObject == hitbox);
        }
    }

    static Transform Body(Component c)
    {
        for (Transform t = c.transform; t != null; t = t.parent)
        {
            if (t.GetComponent<Animator>() != null)
            {
                return t;
            }
        }
        return c.transform;
    }

    static bool Overlap(BoxCollider2D a, BoxCollider2D b)
    {
        Vector3 ca = a.transform.TransformPoint(a.offset), cb = b.transform.TransformPoint(b.offset);
        Vector3 sa = a.transform.lossyScale, sb = b.transform.lossyScale;
        return Mathf.Abs(ca.x - cb.x) * 2 < Mathf.Abs(a.size.x * sa.x) + Mathf.Abs(b.size.x * sb.x)
            && Mathf.Abs(ca.y - cb.y) * 2 < Mathf.Abs(a.size.y * sa.y) + Mathf.Abs(b.size.y * sb.y);
    }
}
