using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's scene list: when a scene loads, its builder makes the objects the scene file would
/// hold (placeholder art: no sprites, clips or scene files). Also the host's hands: pressing
/// buttons and sending trigger contacts, as the engine's input and physics would.
/// </summary>
public static class Scenes
{
    public const int Menu = 0;
    /// <summary>Each character's story: a street level, the motorcycle level, four boss levels and a Sur level.</summary>
    public const int CharlieStart = 1;
    public const int AlexiaStart = 8;
    public const int Survival = 15;

    static bool installed;

    public static void Install()
    {
        if (!installed)
        {
            SceneManager.sceneLoaded += (scene, mode) => Build(scene.buildIndex);
            installed = true;
        }
    }

    /// <summary>A fresh engine with the host's physics and the main menu loaded, and its first frame run.</summary>
    public static void Start()
    {
        Install();
        Engine.Reset();
        Object.DontDestroyOnLoad(Make("Physics").AddComponent<HostPhysics>());
        SceneManager.LoadScene(Menu);
        Engine.Step();
    }

    static void Build(int index)
    {
        int character = index < AlexiaStart ? 1 : 0;
        int step = index - (character == 1 ? CharlieStart : AlexiaStart);
        if (index == Menu)
        {
            MenuScene.Build();
        }
        else if (index == Survival)
        {
            StreetLevel.Build(1, 16, false, true);
        }
        else if (step == 0)
        {
            // Charlie's story opens with the intro taunt, on a street of three sections: the item container drops after the second.
            StreetLevel.Build(character, 0, character == 1, false).NumeroDeRepeticiones = character == 1 ? 3 : 2;
        }
        else if (step == 1)
        {
            MotoLevel.Build();
        }
        else if (step < 6)
        {
            BossLevels.Build(character, step);
        }
        else
        {
            SurLevel.Build(character);
        }
    }

    public static GameObject Make(string name, Transform parent = null, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        if (tag != null)
        {
            go.tag = tag;
        }
        return go;
    }

    /// <summary>An inactive holder: what is under it never runs and is never found; its copies are active.</summary>
    public static Transform PrefabHolder(Transform parent = null)
    {
        GameObject holder = Make("Prefabs", parent);
        holder.SetActive(false);
        return holder.transform;
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A button with a collider that sends a message with no value to the listener.</summary>
    public static GameObject Button(string name, Transform parent, GameObject listener, string message)
    {
        GameObject button = Make(name, parent);
        button.AddComponent<BoxCollider2D>();
        Collider_BroadCastMessage_Simple send = button.AddComponent<Collider_BroadCastMessage_Simple>();
        send.messageListener = listener;
        send.messageToSend = message;
        return button;
    }

    /// <summary>A button with a collider that sends an int to the listener.</summary>
    public static GameObject Button(string name, Transform parent, GameObject listener, string message, int value)
    {
        GameObject button = Make(name, parent);
        button.AddComponent<BoxCollider2D>();
        Collider_BroadCastMessage send = button.AddComponent<Collider_BroadCastMessage>();
        send.messageListener = listener;
        send.messageToSend = message;
        send.valueToSend = value;
        return button;
    }

    /// <summary>
    /// Touches the button as a finger would: down, a frame, up, a frame. Only a shown button whose
    /// collider is on takes the touch.
    /// </summary>
    public static bool Press(GameObject button)
    {
        BoxCollider2D collider = button?.GetComponent<BoxCollider2D>();
        if (button == null || !button.activeInHierarchy || collider == null || !collider.enabled)
        {
            return false;
        }
        button.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        Engine.Step();
        button.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        Engine.Step();
        return true;
    }

    public static bool Press(string buttonName) => Press(GameObject.Find(buttonName));

    /// <summary>The names of the shown objects right under the given one.</summary>
    public static string Shown(GameObject parent) =>
        string.Join(", ", parent.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
}
