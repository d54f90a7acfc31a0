using System;
using System.IO;
using System.Linq;
using buycoms.quavevel;
using com.ixlenex;
using com.unity3d.player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test goes through the bridge and the callback objects it made, which live for the whole run.
public class BridgeTests
{
    private readonly Evledex4Unity bridge = Evledex4Unity.Instance;
    private readonly AdVedioCallBack video = AdVedioCallBack.Instance;
    private readonly StringWriter output = new StringWriter();

    public BridgeTests()
    {
        PlayerPrefs.DeleteAll();
        bridge.HiddenVideoIcon();
        BuyAnkleAcademic.paid = false;
        Console.SetOut(output);
    }

    private string[] Lines(string part)
    {
        return output.ToString().Split('\n').Where(line => line.Contains(part)).ToArray();
    }

    private static void Tap(float x, float y)
    {
        Input.SetTouch(x, y);
        MonoBehaviour.RunFrame(0.02f);
    }

    [Fact]
    public void StartUpHandsTheActivityAndCallbackObjectsToBothSdks()
    {
        Assert.Same(UnityPlayer.currentActivity, AcadeAnkle.activity);
        Assert.Same(UnityPlayer.currentActivity, BuyAnkleAcademic.activity);
        Assert.Equal("AdVedioCallBack", AcadeAnkle.handleName);
        Assert.Equal("PayCallback", BuyAnkleAcademic.handleName);
        Assert.Same(video, Assert.Single(GameObject.Find("AdVedioCallBack").GetComponents<AdVedioCallBack>()));
        Assert.Same(AdPayCallback.Instance, Assert.Single(GameObject.Find("PayCallback").GetComponents<AdPayCallback>()));
    }
}
