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
        // Stored values, the shown icon and the billing flag survive from the previous test, so
        // each test starts with empty PlayerPrefs, no icon and unpaid charges.
        PlayerPrefs.DeleteAll();
        bridge.HiddenVideoIcon();
        BuyAnkleAcademic.paid = false;
        // xUnit makes a new instance per test, so this fresh writer lets Lines see only the
        // current test's output.
        Console.SetOut(output);
    }

    private string[] Lines(string part)
    {
        // Matching lines keep their order, so several can be compared as one array.
        return output.ToString().Split('\n').Where(line => line.Contains(part)).ToArray();
    }

    private static void Tap(float x, float y)
    {
        // The touch lasts one 0.02 s frame: RunFrame clears Input.touches at its end, so a tap
        // counts once.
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

    [Fact]
    public void FullScreenAdsShowUntilNoAds()
    {
        bridge.ShowFullScreenAd("3");
        video.ShowDelayFullScreen("11");
        PlayerPrefs.SetInt("NoAds", 1);
        bridge.ShowFullScreenAd("4");
        video.ShowDelayFullScreen("5");
        Assert.Equal(new[] { "[ad SDK] full-screen ad 3", "[ad SDK] full-screen ad 11" }, Lines("[ad SDK]"));
    }

    [Fact]
    public void WatchedVideoRunsTheCallbackOnlyOnSuccess()
    {
        int rewards = 0;
        video.SetCallback(() => rewards++);
        bridge.ShowVideoAd("20");
        // The ad stub's showVideo already answered "1"; the "0" and empty answers must not add a
        // reward, leaving the count at 1.
        video.handleResult("0");
        video.handleResult("");
        Assert.Equal(1, rewards);
    }

    [Fact]
    public void TapInsideTheIconPlaysItsVideoAndTapOutsideHidesOnlyPopIcons()
    {
        Tap(972, 137);
        Assert.Empty(Lines("watched"));

        bridge.ShowVideoIcon("p23", "23", 76, 81, 404, 221, false);
        // With 76% and 81% the ad stub centres the 404x221 icon at 972.8, 583.2 from the top:
        // Tap(100, 600) misses and leaves this non-pop icon, while Tap(972, 137) hits, since 720 −
        // 137 = 583.
        Tap(100, 600);
        Assert.Equal("p23", AcadeAnkle.icon);
        Tap(972, 137);
        Assert.Equal("[ad SDK] video 23, watched to its end", Assert.Single(Lines("watched")));

        bridge.ShowVideoIcon("p21_pop", "21", 50, 50, 900, 538, false);
        // The pop icon spans 640±450 across and 360±269 down; (100, 700) sits 20 px from the top,
        // so it misses and must hide the icon.
        Tap(100, 700);
        Assert.Null(AcadeAnkle.icon);
    }

    [Fact]
    public void DelayedIconShowsOnTheNextFrameUnlessCancelled()
    {
        video.ShowDelayIcon(AdVedioCallBack.IconType.bigRpg);
        video.CancelShowDelayIcon();
        MonoBehaviour.RunFrame(0.02f);
        Assert.Null(AcadeAnkle.icon);

        video.ShowDelayIcon(AdVedioCallBack.IconType.bigRpg);
        Assert.Null(AcadeAnkle.icon);
        MonoBehaviour.RunFrame(0.02f);
        Assert.Equal("p26", AcadeAnkle.icon);
    }

    [Fact]
    public void FreeGunsAreOfferedAfterTheFreezerOneAfterAnother()
    {
        // The callback object and its coroutines outlive each test, so a freezer left by an
        // earlier test is stopped before LunchFreezer starts a new one.
        video.StopCoroutine("IEFreezer");
        video.LunchFreezer();
        video.ShowDelayIcon(AdVedioCallBack.IconType.getGun);
        // At 59.6 s after LunchFreezer no gun icon may show; once 60.6 s have passed, a new
        // request shows p2000_pop within two frames.
        MonoBehaviour.RunFrame(59);
        MonoBehaviour.RunFrame(0.6f);
        Assert.Null(AcadeAnkle.icon);

        MonoBehaviour.RunFrame(1);
        video.ShowDelayIcon(AdVedioCallBack.IconType.getGun);
        MonoBehaviour.RunFrame(0.02f);
        MonoBehaviour.RunFrame(0.6f);
        Assert.Equal("p2000_pop", AcadeAnkle.icon);
        Assert.False(video.canShowGetGunPop);

        // Each run of taps at the screen centre must unlock the next gun and move to the next pop
        // icon, until none is left.
        Tap(640, 360);
        Assert.Equal("p2001_pop", AcadeAnkle.icon);
        Tap(640, 360);
        Assert.False(WeaponDataManager.instance.IsNoHaveGunById(1106));
        Assert.Equal("p2000_pop1", AcadeAnkle.icon);
        for (int i = 0; i < 5; i++)
            Tap(640, 360);
        Assert.False(WeaponDataManager.instance.IsNoHaveGunById(1207));
        Assert.Equal("p2000_pop2", AcadeAnkle.icon);
        for (int i = 0; i < 5; i++)
            Tap(640, 360);
        Assert.False(WeaponDataManager.instance.IsNoHaveGunById(1307));
        Assert.Null(AcadeAnkle.icon);
    }

    [Fact]
    public void RedBagVideoAddsTwoOfItem7001AndHidesTheIcon()
    {
        video.ShowDelayIcon(AdVedioCallBack.IconType.getRedBag);
        MonoBehaviour.RunFrame(0.02f);
        Tap(640, 360);
        Assert.Equal(2, PlayerPrefs.GetInt("OBJECT_7001", 0));
        Assert.Null(AcadeAnkle.icon);
    }

    [Fact]
    public void TapOnTheGoldIconGives5000Gold()
    {
        video.ShowGoldIcon();
        Tap(972, 137);
        Assert.Equal(5000, PlayerPrefs.GetInt("Money", 0));
    }

    [Fact]
    public void PurchaseIsUnpaidUntilTheBillingSdkAnswersPaid()
    {
        bool paid = false;
        AdPayCallback.Instance.SetCallback(() => paid = true);
        bridge.Pay("12");
        bridge.Pay("99");
        // Price strings map to charge ids, 12 to 4 and 99 to 3, and the unpaid stub sends nothing
        // back.
        Assert.Equal(new[] { "[billing SDK] charge 4 was not paid", "[billing SDK] charge 3 was not paid" }, Lines("[billing SDK]"));
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds", 0));
        Assert.False(paid);

        BuyAnkleAcademic.paid = true;
        // Now doCharge sends CheckADFree with the id to the PayCallback object, which must set
        // NoAds and run the callback.
        bridge.Pay("12");
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds", 0));
        Assert.True(paid);
    }

    [Fact]
    public void BannerDialogsToastShareAndLoadingReachTheAdSdkOrTheLog()
    {
        bridge.ShowBanner("bottom");
        bridge.CloseBanner();
        bridge.ExitGame();
        bridge.Toast("hi");
        bridge.ShareFB();
        bridge.ShowFakeLoading();
        PlayerPrefs.SetInt("NoAds", 1);
        bridge.ShowBanner("top");
        Assert.Equal(new[] { "+++ ShowBanner: bottom" }, Lines("ShowBanner"));
        Assert.Single(Lines("+++ CloseBanner"));
        Assert.Equal(new[] { "[ad SDK] exit dialog: Are you sure exit game?", "[ad SDK] alert: hi", "[ad SDK] Facebook share",
            "[ad SDK] video icon loading (video 14) at 640,360, 1280x720" }, Lines("[ad SDK]"));
    }

    [Fact]
    public void DailyBonusIsDueUntilItIsTaken()
    {
        Assert.True(bridge.IsBoundNewDay());
        bridge.SetBonusDay();
        Assert.False(bridge.IsBoundNewDay());
    }

    [Fact]
    public void ObjectHelpersListAndHideChildrenByName()
    {
        var root = new GameObject { name = "root" };
        var gun = new GameObject { name = "gun" };
        new GameObject { name = "hat" }.transform.SetParent(root.transform);
        gun.transform.SetParent(root.transform);
        bridge.LogComponentsName(video.gameObject);
        bridge.LogGOsChildsName(root);
        bridge.HideGOsChild(root, "gun");
        // Transform comes first because the GameObject constructor attaches it before any other
        // component.
        Assert.Contains("has components as follow: \nUnityEngine.Transform\nAdVedioCallBack", output.ToString());
        // SelfAndDescendants lists root itself first, then children in the order SetParent added
        // them.
        Assert.Contains("root has childs as follow: \nroot\nhat\ngun", output.ToString());
        // Find skips inactive objects, so gun is gone while its parent and sibling remain
        // findable.
        Assert.Null(GameObject.Find("gun"));
        Assert.NotNull(GameObject.Find("hat"));
        Assert.NotNull(GameObject.Find("root"));
    }
}
