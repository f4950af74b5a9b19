/*
 * Tests single components on bare GameObjects: each test wires public fields by hand, drives the
 * component with SendMessage, input axes or engine frames, then asserts on what reached a Listener
 * or on transforms, renderers and meshes. The constructor resets the engine before every test. The
 * assembly attribute runs tests one at a time, because they share that engine and static state
 * such as the FU_Ads callbacks and Input axes. Most tests step one frame after wiring and before
 * sending messages, as a running scene would.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Receives the messages the components under test send.</summary>
public class Listener : MonoBehaviour
{
    /// <summary>
    /// Each handler appends one entry in arrival order, and tests compare the whole list, so the
    /// order in which messages are sent is part of what they check.
    /// </summary>
    public List<string> received = new List<string>();

    /// <summary>
    /// Handlers are private and reached only by name through SendMessage or BroadcastMessage; an
    /// entry is the message name plus the value's text, so value 3 gives "Pulsado 3".
    /// </summary>
    void Pulsado(int value) => received.Add("Pulsado " + value);
    void Golpeado() => received.Add("Golpeado");
    /// <summary>
    /// Taking object lets one handler accept ints, bools and strings; true is written as "True" by
    /// .NET formatting, hence "Recibido True".
    /// </summary>
    void Recibido(object value) => received.Add("Recibido " + value);
}

public class ComponentTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one.
    /// </summary>
    public ComponentTests() => Engine.Reset();

    [Fact]
    public void ActionButtonSendsItsValueOnReleaseAndScalesBack()
    {
        Listener listener = new GameObject("listener").AddComponent<Listener>();
        GameObject button = new GameObject("button");
        Collider_BroadCastMessage_Action action = button.AddComponent<Collider_BroadCastMessage_Action>();
        action.messageListener = listener.gameObject;
        action.messageToSend = "Pulsado";
        action.valueToSend = 3;
        Engine.Step();

        // The press only scales the button up to 1.17 and sends nothing; the message goes on
        // release, which also brings the scale back to 1.
        button.SendMessage("OnMouseDown");
        Assert.Equal(1.17f, button.transform.localScale.x, 3);
        Assert.Empty(listener.received);
        button.SendMessage("OnMouseUp");
        Assert.Equal(new[] { "Pulsado 3" }, listener.received);
        Assert.Equal(1f, button.transform.localScale.x, 3);
    }

    [Fact]
    public void InterstitialWithNoAdNetworkCallsOnInterFail()
    {
        // FU_Ads keeps static callbacks, so each test assigns its own; the asserts require exactly
        // one failure call and no close call from a show with nothing loaded.
        int failed = 0, closed = 0;
        FU_Ads.OnInterFail = () => failed++;
        FU_Ads.OnInterClose = () => closed++;
        FU_Ads.RequestInterstitial();
        FU_Ads.ShowInterstitial();
        Assert.Equal(1, failed);
        Assert.Equal(0, closed);
    }

    [Fact]
    public void BodyCollidersBroadcastOnlyForTheOtherSidesHits()
    {
        Listener enemy = new GameObject("enemy").AddComponent<Listener>();
        Listener player = new GameObject("player").AddComponent<Listener>();
        ColisionCuerpo body = new GameObject("body").AddComponent<ColisionCuerpo>();
        body.listenerPlayer = enemy.gameObject;
        body.messageToSend = "Golpeado";
        // Both components sit on the same body, so every hit reaches both; of the five tags each
        // listener must get exactly two messages.
        ColisionCuerpoEnemigo playerBody = body.gameObject.AddComponent<ColisionCuerpoEnemigo>();
        playerBody.listenerPlayer = player.gameObject;
        playerBody.messageToSend = "Golpeado";
        Engine.Step();

        foreach (string tag in new[] { "Punch", "Kick", "EnemyPunch", "EnemyKick", "Untagged" })
        {
            GameObject hit = new GameObject(tag);
            hit.tag = tag;
            body.SendMessage("OnTriggerEnter2D", hit.AddComponent<BoxCollider2D>());
        }
        Assert.Equal(new[] { "Golpeado", "Golpeado" }, enemy.received);
        Assert.Equal(new[] { "Golpeado", "Golpeado" }, player.received);
    }

    [Fact]
    public void MessageButtonsSendTheirValuesToTheListenerAndItsChildren()
    {
        GameObject panel = new GameObject("panel");
        Listener listener = new GameObject("listener").AddComponent<Listener>();
        // The listener is a child of the panel, and the panel is the messageListener, so the
        // listener only hears the messages if they are broadcast down to children.
        listener.transform.SetParent(panel.transform);
        GameObject button = new GameObject("button");
        Collider_BroadCastMessage number = button.AddComponent<Collider_BroadCastMessage>();
        number.valueToSend = 3;
        button.AddComponent<Collider_BroadCastMessage_Bool>().valueToSend = true;
        button.AddComponent<Collider_BroadCastMessage_String>().valueToSend = "Kick";
        button.AddComponent<Collider_BroadCastMessage_Simple>();
        button.AddComponent<Collider_BroadCastMessage_Simple_Action>().modifier = 0.07f;
        // dynamic reaches fields that share names across five unrelated component types; the
        // expected list below follows the order the components were added.
        foreach (MonoBehaviour send in button.GetComponents<MonoBehaviour>())
        {
            ((dynamic)send).messageListener = panel;
            ((dynamic)send).messageToSend = send.GetType().Name.Contains("Simple") ? "Golpeado" : "Recibido";
        }
        Engine.Step();

        button.SendMessage("OnMouseDown");
        // Press sends four messages, one from each of the first three components and one
        // "Golpeado"; the other "Golpeado" arrives on release, which makes the count 5 and returns
        // the scale to 1.
        Assert.Equal(new[] { "Recibido 3", "Recibido True", "Recibido Kick", "Golpeado" }, listener.received);
        Assert.Equal(1.1f, button.transform.localScale.x, 3);
        button.SendMessage("OnMouseUp");
        Assert.Equal(5, listener.received.Count);
        Assert.Equal(1f, button.transform.localScale.y, 3);
    }

    [Fact]
    public void HudObjectsSnapToTheScreenEdgesOnce()
    {
        Camera gui = new GameObject("gui").AddComponent<Camera>();
        gui.tag = "GUICamera";
        // The camera tagged GUICamera is the one these objects measure against; the asserts allow
        // up to 7.2 pixels beyond each edge of a 1280-wide screen.
        Transform right = new GameObject("right").AddComponent<GUI_Acomodo_Camara>().transform;
        right.GetComponent<GUI_Acomodo_Camara>().isright = true;
        Transform left = new GameObject("left").AddComponent<GUI_Acomodo_Camara>().transform;
        Engine.Step();
        Assert.InRange(gui.WorldToScreenPoint(right.position).x, 1280f, 1280f + 7.2f);
        Assert.InRange(gui.WorldToScreenPoint(left.position).x, -7.2f, 0f);

        // After the camera moves 3 units, the right object must still sit near world x 8.8 to 9
        // instead of following the new edge.
        gui.transform.position = new Vector3(3, 0, 0);
        Engine.Step();
        Assert.InRange(right.position.x, 8.8f, 9f);
    }

    [Fact]
    public void GradientColoursTheVerticesFromEndToStartWithTheOffset()
    {
        VertexHelper mesh = new VertexHelper();
        foreach (float y in new[] { 20f, 40f })
        {
            foreach (float x in new[] { 0f, 50f, 100f })
            {
                mesh.AddVert(new UIVertex { position = new Vector3(x, y), color = Color.white });
            }
        }
        // The four triangles make two quads side by side over a 3x2 grid of vertices, so the
        // stream read back holds 12 copies of the six vertices.
        mesh.AddTriangle(0, 3, 4);
        mesh.AddTriangle(0, 4, 1);
        mesh.AddTriangle(1, 4, 5);
        mesh.AddTriangle(1, 5, 2);
        Gradient gradient = new GameObject("title").AddComponent<Gradient>();
        gradient.ModifyMesh(mesh);
        List<UIVertex> stream = new List<UIVertex>();
        mesh.GetUIVertexStream(stream);
        // UIVertex colours are Color32, so r is a byte and full red is 255; with the default
        // vertical type only the top row at y=40 gets red.
        Assert.All(stream, v => Assert.Equal(v.position.y == 40 ? 255 : 0, v.color.r));

        gradient.GradientType = Gradient.Type.Horizontal;
        gradient.Offset = 0.5f;
        gradient.ModifyMesh(mesh);
        mesh.GetUIVertexStream(stream);
        // Horizontal with offset 0.5 leaves x=0 and x=50 at 0 and gives x=100 red 127, about half
        // of 255.
        Assert.All(stream, v => Assert.Equal(v.position.x == 100 ? 127 : 0, v.color.r));
    }

    [Fact]
    public void MotorcycleLevelSpritesSortAgainstTheRidersGround()
    {
        GameObject rider = new GameObject("rider");
        rider.tag = "Player";
        PlayerMotorcycleControl control = rider.AddComponent<PlayerMotorcycleControl>();
        // The control is disabled so it cannot move the rider; the test supplies ground by hand.
        control.enabled = false;
        control.ground = -2f;
        GameObject truck = new GameObject("truck");
        SpriteRenderer sprite = truck.AddComponent<SpriteRenderer>();
        truck.AddComponent<SpriteRenderCorrectMoto>().modificador = 1;
        truck.transform.position = new Vector3(0, -2.4f, 0);
        Engine.Step();
        // The +1 is modificador added to the depth order. y=-2.4, below ground -2, gives base 3
        // and y=-1.5 gives base -4, the same bases enemies get in LevelComponentTests.
        Assert.Equal(3 + 1, sprite.sortingOrder);

        truck.transform.position = new Vector3(0, -1.5f, 0);
        Engine.Step();
        Assert.Equal(-4 + 1, sprite.sortingOrder);
    }

    [Fact]
    public void SparksSpinOnceAndExplosionsLeaveTheirSoundWhenTheyEnd()
    {
        // A fixed seed makes the random spin repeatable, so z is not 0.
        Random.InitState(3);
        Transform prefabs = Scenes.PrefabHolder();
        GameObject sound = Scenes.Make("Boom", prefabs);
        GameObject spark = new GameObject("spark");
        spark.AddComponent<SparkController>();
        GameObject explosion = new GameObject("explosion");
        explosion.transform.position = new Vector3(3, 1, 0);
        explosion.AddComponent<ExplosionBehav>().SoundFX = sound;
        Engine.Step();
        float z = spark.transform.eulerAngles.z;
        Assert.NotEqual(0f, z);
        GameObject boom = GameObject.Find("Boom(Clone)");
        // The first frame spawns the Boom clone at the explosion's position with no parent, so it
        // can outlive the explosion.
        Assert.Equal(new Vector3(3, 1, 0), boom.transform.position);
        Assert.Null(boom.transform.parent);

        Engine.Step();
        // The angle is unchanged after a second frame, so the spark turns only once.
        Assert.Equal(z, spark.transform.eulerAngles.z);
        spark.SendMessage("destruir");
        explosion.SendMessage("Destroy");
        Engine.Step();
        // Destruction takes effect at the end of the frame, hence the step, and Unity's overloaded
        // == makes destroyed objects equal null.
        Assert.True(spark == null && explosion == null && boom != null);
    }

    [Fact]
    public void ScrollersMoveLeftRecycleTheirTilesAndScrollTheTexture()
    {
        new GameObject("camera").tag = "MainCamera";
        EternalMovement street = new GameObject("street").AddComponent<EternalMovement>();
        street.BaseSpeed = 1;
        street.DistancetoNext = 10;
        street.Objetos = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            street.Objetos[i] = new GameObject("tile" + i);
            street.Objetos[i].transform.SetParent(street.transform);
            // The tiles start at x -5, 5 and 15, which is DistancetoNext apart.
            street.Objetos[i].transform.position = new Vector3(-5 + 10 * i, 0, 0);
        }
        SuperSlowMo slow = new GameObject("slow").AddComponent<SuperSlowMo>();
        slow.BaseSpeed = 2;
        Renderer sky = new GameObject("sky").AddComponent<SpriteRenderer>();
        sky.gameObject.AddComponent<ScrollingUVs>();
        Engine.Run(2f);
        Assert.Equal(-6f, street.transform.position.x, 3);
        // The leftmost tile has been moved to the end of Objetos and placed DistancetoNext (10)
        // after the one before it.
        Assert.Equal(new[] { "tile1", "tile2", "tile0" }, street.Objetos.Select(o => o.name));
        Assert.Equal(10f, street.Objetos[2].transform.position.x - street.Objetos[1].transform.position.x, 3);
        // BaseSpeed 2 for 2 seconds moves the object 4 units left.
        Assert.Equal(-4f, slow.transform.position.x, 3);
        // The offset grows by 1 per second, so 2 seconds gives 2.
        Assert.Equal(2f, sky.material.GetTextureOffset("_MainTex").x, 3);

        sky.enabled = false;
        Engine.Run(1f);
        Assert.Equal(2f, sky.material.GetTextureOffset("_MainTex").x, 3);
        sky.enabled = true;
        Engine.Step();
        // While the renderer is off the offset stays at 2. Once it is back on, one frame jumps it
        // to 3.02: the disabled second counts, plus a 0.02 s frame.
        Assert.Equal(3.02f, sky.material.GetTextureOffset("_MainTex").x, 3);
    }

    [Fact]
    public void AxisMoversFollowTheStickWithinTheirBounds()
    {
        PlayerMovement walker = new GameObject("walker").AddComponent<PlayerMovement>();
        Animator walk = walker.gameObject.AddComponent<Animator>();
        walker.transform.position = new Vector3(5, 5, 0);
        Motorcycle moto = new GameObject("moto").AddComponent<Motorcycle>();
        Animator lean = moto.gameObject.AddComponent<Animator>();
        // The walker moves in x and y and the motorcycle moves in x and z, so both start 5 units
        // from their bounds on their two axes.
        moto.transform.position = new Vector3(5, 0, 5);
        Input.SetAxis("Horizontal", -1);
        Input.SetAxis("Vertical", 1);
        Engine.Run(1f);
        // The axes ease in at 3 per second, so the first second covers 0.84 of the speed.
        Assert.InRange(Vector3.Distance(new Vector3(4.157f, 5.843f, 0), walker.transform.position), 0f, 0.001f);
        Assert.InRange(Vector3.Distance(new Vector3(4.157f, 0, 5.843f), moto.transform.position), 0f, 0.001f);
        // Moving left flips the walker's scale to -1.
        Assert.Equal(-1f, walker.transform.localScale.x);
        Assert.True(walk.GetBool("Walk") && lean.GetBool("left") && !lean.GetBool("right"));

        Engine.Run(10f);
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Engine.Run(1f);
        // Eleven more seconds hold both exactly at their bounds: 0 on x and 10 on their second
        // axis.
        Assert.Equal(new Vector3(0, 10, 0), walker.transform.position);
        Assert.Equal(new Vector3(0, 0, 10), moto.transform.position);
        // Facing is kept after the stick is released; only the animator flags are cleared.
        Assert.Equal(-1f, walker.transform.localScale.x);
        Assert.False(walk.GetBool("Walk") || lean.GetBool("left"));
    }

    [Fact]
    public void TheTrainingDummyFacesThePlayerFlinchesAndHopsOnEachUppercut()
    {
        GameObject player = new GameObject("player");
        player.tag = "Player";
        Animator moves = player.AddComponent<Animator>();
        moves.Play("standing");
        GameObject dummy = new GameObject("dummy");
        Animator anim = dummy.AddComponent<Animator>();
        SpriteRenderer sprite = dummy.AddComponent<SpriteRenderer>();
        dummy.AddComponent<ControladorEnemigoCopia>();
        dummy.transform.position = new Vector3(2, 0, 0);
        GameObject punch = new GameObject("punch");
        punch.tag = "Punch";
        Engine.Step();
        // The player is at the origin and the dummy at x=2, so the dummy faces left with scale -1.
        Assert.Equal(-1f, dummy.transform.localScale.x);
        Assert.Equal(1, sprite.sortingOrder);

        dummy.SendMessage("OnTriggerEnter2D", punch.AddComponent<BoxCollider2D>());
        Engine.Step();
        Assert.True(anim.GetBool("Danno"));
        moves.Play("Uper");
        // With the player in Uper, an untagged collider must leave the dummy on the ground; only
        // the tagged punch below lifts it.
        dummy.SendMessage("OnTriggerEnter2D", new GameObject("body").AddComponent<BoxCollider2D>());
        Engine.Step();
        Assert.Equal(0f, dummy.transform.position.y);
        // Each hop starts from where the previous one landed, so the second pass checks that a
        // landed dummy can be launched again; within 150 frames it must rise 1 to 1.2 and land
        // within 0.2 of its start.
        for (int hop = 0; hop < 2; hop++)
        {
            float ground = dummy.transform.position.y, top = ground;
            dummy.SendMessage("OnTriggerEnter2D", punch.GetComponent<BoxCollider2D>());
            for (int i = 0; i < 150; i++)
            {
                Engine.Step();
                top = System.Math.Max(top, dummy.transform.position.y);
            }
            Assert.InRange(top - ground, 1f, 1.2f);
            Assert.InRange(dummy.transform.position.y - ground, 0f, 0.2f);
        }
    }
}
