/*
 * Bridges a Unity game to Android-side ad and payment classes through AndroidJavaClass static
 * calls, and receives their results on two persistent GameObjects. Evledex4Unity is created lazily
 * on first access to Instance; its Init looks up the Java classes and the current activity, then
 * spawns the AdVedioCallBack and PayCallback objects and hands their names to the Java side. A
 * PlayerPrefs "NoAds" flag, set by a pay result, suppresses banner logging and full-screen ads but
 * not video ads. Video reward icons are shown through ShowVideoIcon, hit-tested each frame in
 * AdVedioCallBack.LateUpdate, and rewarded through whichever callback was last registered with
 * SetCallback.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Receives payment results on the GameObject named "PayCallback", which Evledex4Unity.Init
/// creates.
/// </summary>
public class AdPayCallback : MonoBehaviour
{
    /// <summary>
    /// Holds only one callback; each SetCallback call replaces the previous one.
    /// </summary>
    private PaySuccessCallBack callback;
    public delegate void PaySuccessCallBack();

    /// <summary>
    /// Set in Awake, so Instance stays null until Evledex4Unity.Instance has been accessed once and
    /// its Init has added this component.
    /// </summary>
    private static AdPayCallback mInstance;

    public static AdPayCallback Instance
    {
        get
        {
            return mInstance;
        }
    }
    
    /// <summary>
    /// DontDestroyOnLoad keeps this receiver alive across scene loads, so the GameObject name given
    /// to the Java side stays valid.
    /// </summary>
    void Awake()
    {
        Debug.Log("+++AdPayCallback Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    /**
     * 支付成功回调
     */
    public void SetCallback(PaySuccessCallBack action)
    {
        callback = action;
    }

    /// <summary>
    /// payID is not read; any call persists NoAds = 1 and then runs the registered callback, if
    /// there is one.
    /// </summary>
    public void CheckADFree(int payID)
    {
        PlayerPrefs.SetInt("NoAds", 1);
        if (callback != null)
            callback();
    }
}

/// <summary>
/// Lazily created singleton; all ad, icon and payment calls to the Java side go through it.
/// </summary>
public class Evledex4Unity
{
    private static Evledex4Unity mInstance;

    public static Evledex4Unity Instance
    {
        get
        {
            // mInstance is assigned before Init runs, so only the first access pays the cost of
            // the Java lookups and GameObject creation.
            if (mInstance == null)
            {
                mInstance = new Evledex4Unity();
                mInstance.Init();
            }
            return mInstance;
        }
    }

    private readonly string AndroidAdClassName = "com.ixlenex.AcadeAnkle";

    private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
    private readonly string AndroidPayClassName = "buycoms.quavevel.BuyAnkleAcademic";

    private AndroidJavaClass mAndroidAdClass;
    private AndroidJavaClass mAndroidPayClass;

    /// <summary>
    /// The Unity activity, passed into most ad calls that take a context as their first argument.
    /// </summary>
    private AndroidJavaObject mActivity;

    /// <summary>
    /// Called once from Instance. The ad class receives init and the pay class receives onCreate,
    /// each only when both the class handle and the activity were obtained.
    /// </summary>
    private void Init()
    {
        if (mAndroidAdClass == null)
            mAndroidAdClass = new AndroidJavaClass(AndroidAdClassName);
        if (mAndroidPayClass == null)
            mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);

        if (mActivity == null)
        {
            // The activity is read from the UnityPlayer class's static currentActivity field, and
            // the temporary class handle is disposed right away.
            using (var androidClass = new AndroidJavaClass(UnityPlayerName))
            {
                mActivity = androidClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }
        if (mAndroidAdClass != null && mActivity != null)
            mAndroidAdClass.CallStatic("init", mActivity);

        if (mAndroidPayClass != null && mActivity != null)
            mAndroidPayClass.CallStatic("onCreate", mActivity);

        // The GameObject's name is what setHandleName sends to the Java side, so renaming it here
        // changes which object receives results. AddComponent runs Awake at once, which sets
        // AdVedioCallBack.Instance.
        var go = new GameObject();
        go.name = "AdVedioCallBack";
        SetHandleName(go.name);
        go.AddComponent<AdVedioCallBack>();

        // Same naming rule for payment results, which arrive on AdPayCallback.
        var goPay = new GameObject();
        goPay.name = "PayCallback";
        if (mAndroidPayClass != null)
            mAndroidPayClass.CallStatic("setHandleName", goPay.name);
        goPay.AddComponent<AdPayCallback>();
    }

    private void SetHandleName(string name)
    {
        mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
    }

    /**
	* Show banner  位置：bottom or top
	*/
    public void ShowBanner(string position)
    {
        // Banners only log here, and only while NoAds is still 0.
        if (0 == PlayerPrefs.GetInt("NoAds", 0))
        {
            Debug.Log("+++ ShowBanner: " + position);
        }
    }

	/**
* Close banner
*/
    public void CloseBanner()
    {
        // Only logs.
        Debug.Log("+++ CloseBanner: ");
    }

    /**
	 * Show full screen ad
	 */
    public void ShowFullScreenAd(string type)
    {
        //输出log类型：显示广告
        //调用插屏类型广告
        if (0 == PlayerPrefs.GetInt("NoAds", 0))
        {
            // Reached only while NoAds is 0, so after a successful pay the Java showFullAd call is
            // skipped.
            Debug.Log("+++ ShowFullScreenAd: " + type);
            mAndroidAdClass.CallStatic("showFullAd", mActivity, type);
        }
    }

    /// <summary>
    /// Not gated by NoAds; type is forwarded unchanged, and LateUpdate passes curIconPosition here.
    /// </summary>
    public void ShowVideoAd(string type)
    {
        Debug.Log("+++ ShowVideoAd: " + type);
        mAndroidAdClass.CallStatic("showVideo", mActivity, type);
    }

    /**
	 * more game
	 */
    public void MoreGame()
    {
        Debug.Log("+++ MoreGame: ");

    }

    /**
	 * exit game
	 */
    public void ExitGame()
    {
        // Unlike most methods, this one checks the ad class handle before calling it.
        if (mAndroidAdClass != null)
        {
            Debug.Log("+++ ExitGame: ");
            mAndroidAdClass.CallStatic("showExitDialog",mActivity, "Are you sure exit game?");
        }

    }

    //Show toast
    public void Toast(string msg)
    {
        // The message goes to the Java showAlertDialog method without the activity argument.
        Debug.Log("+++ Show Toast:" + msg);
        mAndroidAdClass.CallStatic("showAlertDialog", msg);
    }

    /// <summary>
    /// Empty while no icon is shown. LateUpdate checks it for "pop" to decide whether a tap outside
    /// the icon hides it.
    /// </summary>
    public string curIconName = "";

    /// <summary>
    /// Position id of the last shown icon. It is not reset when the icon is hidden, so a later
    /// video request reuses it.
    /// </summary>
    public string curIconPosition = "20";
    /// <summary>
    /// Records the icon as shown before calling Java, which arms the touch checks in LateUpdate.
    /// </summary>
    public void ShowVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
    {
        Debug.Log("+++ ShowVideoIcon(): " + imgName);
        isShowVideoIcon = true;
        curIconName = imgName;
        curIconPosition = position;
        mAndroidAdClass.CallStatic("showVideoIcon", imgName, position, x, y, w, h, animation);
    }

    /// <summary>
    /// Clears the shown flag and name, so the touch checks return false until another icon is
    /// shown.
    /// </summary>
    public void HiddenVideoIcon()
    {
        Debug.Log("+++ HiddenVideoIcon()");
        isShowVideoIcon = false;
        curIconName = "";
        mAndroidAdClass.CallStatic("hiddenVideoIcon");

    }

    /// <summary>
    /// Compares whole seconds. With nothing stored the stored value is 0, so the result is true;
    /// after SetBonusDay it turns true once more than 86400 seconds have passed.
    /// </summary>
    public bool IsBoundNewDay()
    {
        return Evledex4Unity.Instance.GetFakeServerTime() - PlayerPrefs.GetInt("LastBonusTimeTicks", 0) > 86400;
    }

    public long GetFakeServerTime()
    {
        DateTime origin = new DateTime(1970, 1, 1);
        // DateTime.Now is local time and ticks are 100 ns, so dividing by 10,000,000 gives whole
        // seconds since 1970-01-01 in local time.
        return (DateTime.Now - origin).Ticks / 10000000;
    }

    /// <summary>
    /// Stores the current second count truncated to int under "LastBonusTimeTicks", even though the
    /// value is seconds and not ticks.
    /// </summary>
    public void SetBonusDay()
    {
        PlayerPrefs.SetInt("LastBonusTimeTicks", (int)Evledex4Unity.Instance.GetFakeServerTime());
    }

    /// <summary>
    /// True only between ShowVideoIcon(...) and HiddenVideoIcon; ShowFakeLoading does not set it.
    /// </summary>
    private bool isShowVideoIcon = false;
    /// <summary>
    /// Reports true only on the frame a first touch begins and the Java side says that point lies
    /// on the icon. Positions are Unity screen pixels with the origin at the bottom-left.
    /// </summary>
    public bool CheckInVideoIconArea()
    {
        if (!isShowVideoIcon)
        {
            return false;//没有显示广告图标时
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                float x = Input.GetTouch(0).position.x;
                float y = Input.GetTouch(0).position.y;
                bool flag = mAndroidAdClass.CallStatic<bool>("checkVideoIconClick", x, y);
                Debug.Log("+++ CheckInVideoIconArea : x: " + x + " y: " + y


                    + "flag: " + flag);
                return flag;
            }
        }
        return false;

    }

    /// <summary>
    /// Mirror of the check above: true only on the frame a touch begins outside the icon. With no
    /// icon or no new touch, both checks return false.
    /// </summary>
    public bool CheckNoInVideoIconArea()
    {
        if (!isShowVideoIcon)
        {
            return false;//没有显示广告图标时
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                float x = Input.GetTouch(0).position.x;
                float y = Input.GetTouch(0).position.y;
                bool flag = !mAndroidAdClass.CallStatic<bool>("checkVideoIconClick", x, y);
                Debug.Log("+++ CheckNoInVideoIconArea : x: " + x + " y: " + y

                    + "flag: " + flag);
                return flag;
            }
        }
        return false;

    }

    public void ShareFB()
    {
        Debug.Log("+++ ShareFB");
        mAndroidAdClass.CallStatic("shareFb", mActivity);
    }

    public static void Log(object msg)
    {
        Debug.Log(msg);
    }

    /// <summary>
    /// Debug helper that logs the type of every component on go, one per line.
    /// </summary>
    public void LogComponentsName(GameObject go)
    {
        Component[] checks = go.GetComponents<Component>();
        string msg = "+++ GameObject " + go.name + " has components as follow: ";
        foreach (Component check in checks)
        {
            msg = msg + "\n" + check.GetType();
        }
        Debug.Log(msg);
    }

    public void LogGOsChildsName(GameObject go)
    {

        // GetComponentsInChildren includes go's own Transform, so the root name is listed first.
        Transform[] checks = go.GetComponentsInChildren<Transform>();
        string msg = "+++ GameObject " + go.name + " has childs as follow: ";
        foreach (Transform check in checks)
        {
            msg = msg + "\n" + check.name;
        }
        Debug.Log(msg);
    }

    public void HideGOsChild(GameObject go, string name)
    {

        // Every matching Transform is deactivated, including go itself if its name matches.
        // Already inactive children are not searched.
        Transform[] checks = go.GetComponentsInChildren<Transform>();
        foreach (Transform check in checks)
        {
            if (check.name.Equals(name))
            {
                check.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// No-op if the pay class could not be loaded.
    /// </summary>
    public void Pay(int payid)
    {
        if (mAndroidPayClass != null)
        {
            Debug.Log("+++ pay id: " + payid);
            mAndroidPayClass.CallStatic("doCharge", payid);
        }
    }

    /// <summary>
    /// A product id's index in this array is the integer passed to Pay(int); for example "5" sits
    /// at index 2, so Pay("5") calls Pay(2).
    /// </summary>
    public static string[] proArr = new string[] { "1", "2", "5", "3", "12", "13","14", "8", "10", "6", "7", "4" };

    /// <summary>
    /// Linear search for an exact string match; the first hit charges that index and returns.
    /// </summary>
    public void Pay(string payStr)
    {
        Debug.Log("+++ pay : " + payStr);
        for (int i = 0; i < proArr.Length; i++)
        {
            if (proArr[i].Equals(payStr))
            {
                Pay(i);
                return;
            }
        }
        // Any string not in proArr, including null, falls through to index 3, whose entry is "3".
        Pay(3);
    }

    /// <summary>
    /// Default reward icon with position "14", zero geometry and animation on.
    /// </summary>
    public void ShowVideoIcon()
	{
        ShowVideoIcon("doublereward_icon", "14", 0, 0, 0, 0, true);
    }

    /// <summary>
    /// Calls Java directly instead of going through ShowVideoIcon, so isShowVideoIcon and
    /// curIconName are left unchanged and LateUpdate does not react to taps on this image.
    /// </summary>
    public void ShowFakeLoading()
    {
        Debug.Log("+++ ShowFakeLoading");
        mAndroidAdClass.CallStatic("showVideoIcon", "loading", "14", 50, 50, 1280, 720, false);
	}
}

/**
 * 视频广告回调器
 */
public class AdVedioCallBack : MonoBehaviour
{

    /// <summary>
    /// Reward handler run when the Java side reports a finished video.
    /// </summary>
    public delegate void VideoRewardCallBack();

    /// <summary>
    /// Only one reward can be pending; each ShowDelayIcon case or ShowGetGunIcon that calls
    /// SetCallback overwrites it.
    /// </summary>
    private VideoRewardCallBack callback;

    private static AdVedioCallBack mInstance;

    public static AdVedioCallBack Instance
    {
        get
        {
            return mInstance;
        }
    }

    /// <summary>
    /// Besides registering the singleton, Awake starts the 60-second freezer, so the gun popup
    /// cannot appear during the first minute after Init.
    /// </summary>
    void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);

        LunchFreezer();
    }

    public void handleResult(string result)
    {
        Debug.Log("+++AdVedioCallBack handleResult: " + result);

        // Only the exact numeric value 1 fires the callback. Null or empty is ignored, and a
        // non-numeric string makes int.Parse throw before any callback runs.
        if (!string.IsNullOrEmpty(result) && int.Parse(result) == 1)
        {
            Debug.Log("+++AdVedioCallBack");
            if (callback != null)
                callback();
        }
    }

    /**
     * 视频广告回调
     */
    public void SetCallback(VideoRewardCallBack action)
    {
        callback = action;
    }


    /// <summary>
    /// Waits in unscaled real time, so a paused Time.timeScale does not hold the ad back.
    /// </summary>
    IEnumerator IEShowDelay(string adNumber)
    {
        float t = 0;
        Debug.Log("+++ IEnumerator IEShowDelay()");
        if (adNumber == "11")
            t = 0;
        else
            t = 0;
        // t is 0 in both branches, so endTime is now, the loop never yields, and the ad shows in
        // the same frame the coroutine starts.
        float endTime = Time.realtimeSinceStartup + t;

        while (Time.realtimeSinceStartup < endTime)
        {
            yield return 0;
        }
        Evledex4Unity.Instance.ShowFullScreenAd(adNumber);
        Debug.Log("+++ Show Delay Ad after " + t + " seconds");
    }

    public void ShowDelayFullScreen(string adNumber)
    {

        // Stopping first leaves at most one pending delayed ad.
        CancelPauseAd();
        Debug.Log("+++ void ShowDelayFullScreen(string adNumber)");
        StartCoroutine("IEShowDelay", adNumber);
    }

    /// <summary>
    /// The string form of StopCoroutine stops only coroutines that were started with the same
    /// string name, which is how ShowDelayFullScreen starts them.
    /// </summary>
    public void CancelPauseAd()
    {
        Debug.Log("+++ void CancelPauseAd()");
        StopCoroutine("IEShowDelay");
    }

    /// <summary>
    /// Runs once per frame after Update. A tap on the icon requests a video for the icon's
    /// position; a tap elsewhere hides the icon only if its name contains "pop".
    /// </summary>
    public void LateUpdate()
    {
        // 检查在游戏内， 点击区域
        if (Evledex4Unity.Instance.CheckInVideoIconArea())
        {
            Evledex4Unity.Instance.ShowVideoAd(Evledex4Unity.Instance.curIconPosition);
        }
        if (Evledex4Unity.Instance.CheckNoInVideoIconArea())
        {
            if (Evledex4Unity.Instance.curIconName.Contains("pop"))
                Evledex4Unity.Instance.HiddenVideoIcon();
        }
    }

    /// <summary>
    /// Selects which reward icon IEShowDelayIcon shows; the values have no explicit numbers and are
    /// used only in the switch.
    /// </summary>
    public enum IconType
    {
        getGun,
        getRedBag,
        quintuple,//5倍奖励
        gold,

        battleChance,
        bigRpg,
        rpg,
        hp,
        grenade,
    }

    /// <summary>
    /// Uses the string form so CancelShowDelayIcon can stop it by name.
    /// </summary>
    public void ShowDelayIcon(IconType type)
    {
        StartCoroutine("IEShowDelayIcon", type);
    }

    public void CancelShowDelayIcon()
    {
        StopCoroutine("IEShowDelayIcon");
    }
    IEnumerator IEShowDelayIcon(IconType type)
    {
        // Defers the icon by one frame.
        yield return null;
        switch (type)
        {
            case IconType.getGun:
                // getGun is skipped while the 60-second freezer is active. Otherwise it restarts
                // the freezer and shows the gun offer 0.6 s later.
                if (canShowGetGunPop)
                {
                    LunchFreezer();
                    yield return new WaitForSeconds(0.6f);
                    ShowGetGunIcon();
                }
                break;
            case IconType.getRedBag:
                Evledex4Unity.Instance.ShowVideoIcon("p21_pop", "21", 50, 50, 900, 538, false);
                // The red bag and gold cases register their rewards here. The other cases leave
                // whichever callback was set before.
                SetCallback(VideoReward_RedBag);
                break;
            case IconType.quintuple:
                // Range(int, int) excludes the upper bound, so this gives 40 chances in 100.
                if(UnityEngine.Random.Range(0, 100)<40)
				{
                    Evledex4Unity.Instance.ShowVideoIcon("p22_pop", "22", 50, 50, 814, 590, false);
                }
                break;
            case IconType.gold:
                Evledex4Unity.Instance.ShowVideoIcon("p23", "23", 76, 81, 404, 221, false);
                SetCallback(VideoReward_Gold);
                break;
            case IconType.battleChance:
                Evledex4Unity.Instance.ShowVideoIcon("p25_pop", "25", 50, 50, 800, 502, false);
                break;
            case IconType.bigRpg:
                Evledex4Unity.Instance.ShowVideoIcon("p26", "26", 50, 99, 395, 113, false);
                break;
            case IconType.rpg:
                Evledex4Unity.Instance.ShowVideoIcon("p27", "27", 50, 99, 287, 82, false);
                break;
            case IconType.hp:
                Evledex4Unity.Instance.ShowVideoIcon("p29", "29", 50, 99, 287, 82, false);
                break;
            case IconType.grenade:
                Evledex4Unity.Instance.ShowVideoIcon("p28", "28", 50, 99, 287, 84, false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Starts false and becomes true only when an IEFreezer run finishes.
    /// </summary>
    public bool canShowGetGunPop = false;
    /// <summary>
    /// Each run clears the flag and sets it back 60 seconds later. Runs started by LunchFreezer are
    /// not stopped, so overlapping runs each set it true when they end.
    /// </summary>
    IEnumerator IEFreezer()
    {
        canShowGetGunPop = false;
        yield return new WaitForSeconds(60);
        canShowGetGunPop = true;
    }

    /**
     * 每弹一次礼包，冻结弹图标60秒
     */
    public void LunchFreezer()
    {
        StartCoroutine("IEFreezer");
    }

    /// <summary>
    /// Persisted count of videos watched toward gun 1106. The count is also part of its icon image
    /// name.
    /// </summary>
    public int freeGun0State
	{
        get {return PlayerPrefs.GetInt("FREEGUN_DRAGON", 0); }
        set { PlayerPrefs.SetInt("FREEGUN_DRAGON", value); }
    }

    public int freeGun1State
    {
        get { return PlayerPrefs.GetInt("FREEGUN_BARRETTLIGHTING", 0); }
        set { PlayerPrefs.SetInt("FREEGUN_BARRETTLIGHTING", value); }
    }

    public int freeGun2State
    {
        get { return PlayerPrefs.GetInt("FREEGUN_PHOENIX", 0); }
        set { PlayerPrefs.SetInt("FREEGUN_PHOENIX", value); }
    }

	/// <summary>
	/// Offers the first of guns 1106, 1207 and 1307 that the player lacks, in that order. If the
	/// player already has all three, nothing is shown and the callback is left unchanged.
	/// </summary>
	public void ShowGetGunIcon()
	{
        int iconWidth = 744;
        int iconHeight = 414;
        if (WeaponDataManager.instance.IsNoHaveGunById(1106))
        {
            // With one video watched the image name becomes "p2001_pop".
            Evledex4Unity.Instance.ShowVideoIcon("p200"+ freeGun0State+ "_pop", "20", 50, 50, iconWidth, iconHeight, false);
            SetCallback(VideoReward_Gun0);
        }
        else if (WeaponDataManager.instance.IsNoHaveGunById(1207))
        {
            Evledex4Unity.Instance.ShowVideoIcon("p200" + freeGun1State + "_pop1", "20", 50, 50, iconWidth, iconHeight, false);
            SetCallback(VideoReward_Gun1);
        }
        else if (WeaponDataManager.instance.IsNoHaveGunById(1307))
        {
            Evledex4Unity.Instance.ShowVideoIcon("p200" + freeGun2State + "_pop2", "20", 50, 50, iconWidth, iconHeight, false);
            SetCallback(VideoReward_Gun2);
        }
    }

    /// <summary>
    /// Each call adds one to the persisted count. At 0 the first video gives 1 and the toast says
    /// one more is needed, and the second video reaches 2 and unlocks 1106. It then re-offers the
    /// next gun the player does not have.
    /// </summary>
    public void VideoReward_Gun0()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();

        freeGun0State++;
        string string_To_Display;
        if (freeGun0State < 2)
        {
            string_To_Display = "You need to watch " + (2 - freeGun0State) + " more videos.";
        }
        else{
			WeaponDataManager.instance.weaponUnLock(1106);
			string_To_Display = "Get " + "Dragon Phoenix" + "!";
        }
        Evledex4Unity.Instance.Toast(string_To_Display);
        ShowGetGunIcon();
    }

    /// <summary>
    /// Same flow as VideoReward_Gun0, but five videos are needed for gun 1207.
    /// </summary>
    public void VideoReward_Gun1()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();

        freeGun1State++;
        string string_To_Display;
        if (freeGun1State < 5)
        {
            string_To_Display = "You need to watch " + (5 - freeGun1State) + " more videos.";
        }
        else{
			WeaponDataManager.instance.weaponUnLock(1207);
			string_To_Display = "Get " + "Barrett lightning" + "!";
        }
        Evledex4Unity.Instance.Toast(string_To_Display);
        ShowGetGunIcon();
    }

    /// <summary>
    /// Same flow again, with five videos for gun 1307.
    /// </summary>
    public void VideoReward_Gun2()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();

        freeGun2State++;
        string string_To_Display;
        if (freeGun2State < 5)
        {
            string_To_Display = "You need to watch " + (5 - freeGun2State) + " more videos.";
        }
        else{
			WeaponDataManager.instance.weaponUnLock(1307);
			string_To_Display = "Get " + "Phoenix Phoenix" + "!";
        }
        Evledex4Unity.Instance.Toast(string_To_Display);
        ShowGetGunIcon();
    }

    // 红包视频奖励 

    public void VideoReward_RedBag()
    {
        // The same ObjectInfo instance is passed twice. The first call sees it as freshly
        // constructed, and only the second call sees item 7001 with quantity 2.
        GameDefine.ObjectInfo objectInfo = new GameDefine.ObjectInfo();


        AddObjectManager.Instance.AddObjectByObjectInfo(objectInfo, (int)AddResourceType.RedBag);
        objectInfo.objectType = GameDefine.EN_ObjectType.Item;
        objectInfo.objectId = 7001;
        objectInfo.objectNum = 2;
        AddObjectManager.Instance.AddObjectByObjectInfo(objectInfo, (int)AddResourceType.Video);
        Evledex4Unity.Instance.HiddenVideoIcon();
        string string_To_Display = "Get " + "Red Bag X2" + ".";
        Evledex4Unity.Instance.Toast(string_To_Display);
    }
	
	/// <summary>
	/// Adds a fixed 5000 through MoneyChange. It does not hide the icon, unlike the other rewards.
	/// </summary>
	public void VideoReward_Gold()
    {
        var numGot = 5000;
        PlayerDataManager.GetInstance().MoneyChange(numGot);

        string string_To_Display = "Get " + numGot + " gold.";
        Evledex4Unity.Instance.Toast(string_To_Display);
	}

    /// <summary>
    /// Same icon and callback as the gold case in IEShowDelayIcon, but shown immediately without
    /// the one-frame delay.
    /// </summary>
    public void ShowGoldIcon()
    {
        Evledex4Unity.Instance.ShowVideoIcon("p23", "23", 76, 81, 404, 221, false);
        SetCallback(VideoReward_Gold);
    }
}
