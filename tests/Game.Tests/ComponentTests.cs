using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Receives the messages the components under test send.</summary>
public class Listener : MonoBehaviour
{
    public List<string> received = new List<string>();

    void Pulsado(int value) => received.Add("Pulsado " + value);
    void Golpeado() => received.Add("Golpeado");
}

public class ComponentTests
{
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
        int failed = 0, closed = 0;
        FU_Ads.OnInterFail = () => failed++;
        FU_Ads.OnInterClose = () => closed++;
        FU_Ads.RequestInterstitial();
        FU_Ads.ShowInterstitial();
        Assert.Equal(1, failed);
        Assert.Equal(0, closed);
    }

    [Fact]
    public void BodyColliderBroadcastsOnlyForPunchAndKick()
    {
        Listener listener = new GameObject("enemy").AddComponent<Listener>();
        ColisionCuerpo body = new GameObject("body").AddComponent<ColisionCuerpo>();
        body.listenerPlayer = listener.gameObject;
        body.messageToSend = "Golpeado";
        Engine.Step();

        foreach (string tag in new[] { "Punch", "Kick", "EnemyPunch", "Untagged" })
        {
            GameObject hit = new GameObject(tag);
            hit.tag = tag;
            body.SendMessage("OnTriggerEnter2D", hit.AddComponent<BoxCollider2D>());
        }
        Assert.Equal(new[] { "Golpeado", "Golpeado" }, listener.received);
    }
}
