using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// One animation of a character's controller, as the host plays it.
/// </summary>
public class Clip
{
    /// <summary>The parameter that starts it: a trigger, which it consumes, or with hold a bool.</summary>
    public string when;
    /// <summary>Started by a bool; ends, with no events, when the bool clears.</summary>
    public bool hold;
    /// <summary>The states of its layer it may start from; null: any.</summary>
    public string[] from;
    public int layer;
    public string state;
    /// <summary>Seconds; when they have passed the events are sent and the layer goes to then. 0: never.</summary>
    public float length;
    /// <summary>The child shown while it plays (an attack's collider).</summary>
    public string hitbox;
    /// <summary>The animation events, sent when it ends.</summary>
    public string[] events = new string[0];
    /// <summary>The tag of the object the events go to; null: this object.</summary>
    public string target;
    /// <summary>The state after it ends; null: it stays.</summary>
    public string then = "standing";
}

/// <summary>
/// The host's animation role for one Animator, as its controller asset would play it: triggers and
/// bools start clips, a clip's state shows on its layer, its attack collider is shown while it plays,
/// and its animation events are sent when it ends. Layer 0 rests in "standing", the others in "none".
/// </summary>
public class HostAnimator : MonoBehaviour
{
    public Clip[] clips = new Clip[0];

    Animator anim;
    readonly Dictionary<int, (Clip clip, float time)> playing = new Dictionary<int, (Clip, float)>();

    void Awake()
    {
        anim = GetComponent<Animator>();
        foreach (int layer in clips.Select(c => c.layer).Append(0).Distinct())
        {
            if (anim.CurrentState(layer) == null)
            {
                anim.Play(layer == 0 ? "standing" : "none", layer);
            }
        }
        foreach (Clip c in clips.Where(c => c.hitbox != null))
        {
            Hitbox(c, false);
        }
    }

    void LateUpdate()
    {
        foreach (int layer in playing.Keys.ToList())
        {
            (Clip clip, float time) = playing[layer];
            if (anim.CurrentState(layer) != clip.state)
            {
                Stop(layer);
            }
            else if (clip.hold && !anim.GetBool(clip.when))
            {
                Stop(layer);
                anim.Play(clip.then ?? (layer == 0 ? "standing" : "none"), layer);
            }
            else if (clip.length > 0 && time + Time.deltaTime >= clip.length)
            {
                Stop(layer);
                foreach (string e in clip.events)
                {
                    GameObject receiver = clip.target == null ? gameObject : GameObject.FindGameObjectWithTag(clip.target);
                    receiver?.SendMessage(e, SendMessageOptions.DontRequireReceiver);
                }
                if (clip.then != null)
                {
                    anim.Play(clip.then, layer);
                }
            }
            else
            {
                playing[layer] = (clip, time + Time.deltaTime);
            }
        }
        HashSet<int> started = new HashSet<int>();
        foreach (Clip c in clips)
        {
            if (started.Contains(c.layer) || !anim.GetBool(c.when) || c.from != null && !c.from.Contains(anim.CurrentState(c.layer)))
            {
                continue;
            }
            if (c.hold && anim.CurrentState(c.layer) == c.state)
            {
                continue;
            }
            if (!c.hold)
            {
                anim.ResetTrigger(c.when);
            }
            Stop(c.layer);
            anim.Play(c.state, c.layer);
            Hitbox(c, true);
            playing[c.layer] = (c, 0f);
            started.Add(c.layer);
        }
    }

    void Stop(int layer)
    {
        if (playing.TryGetValue(layer, out var p))
        {
            Hitbox(p.clip, false);
            playing.Remove(layer);
        }
    }

    void Hitbox(Clip c, bool shown)
    {
        if (c.hitbox != null)
        {
            foreach (Transform t in transform)
            {
                if (t.name == c.hitbox)
                {
                    t.gameObject.SetActive(shown);
                    if (shown)
                    {
                        HostPhysics.Shown(t.gameObject);
                    }
                }
            }
        }
    }
}
