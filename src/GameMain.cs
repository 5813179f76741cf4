/*
 * Runs the main scene of a tap-driven room puzzle. Start looks up every scene object it needs and
 * hides most of them. Each frame, Update calls NotInputAd, then OnTouchEV, then handles the ending
 * fade, camera letterboxing and the item icons. OnTouchEV finds the collider under a tap and
 * switches on that object's name to change views, pick up items, turn digit or colour dials, or
 * work the item window. The views, dial arrays and Prog_ flags are shared state: solving a dial
 * starts Box1Clear, Box2Clear, Box3Clear or GameClear1, which block taps through InputWait_Flag,
 * reveal hidden sprites, return to the previous view and hand out the next item. Volumes are kept
 * in PlayerPrefs, and ads and analytics events go through AdMobManager and AnalyticsManager when
 * the app is paused, left idle or tapped.
 */
using System;
using System.Collections;
using System.Collections.Generic; //List用で使用
using UnityEngine;

/// <summary>ゲームメインスクリプト</summary>
//※番号を入力ミスしてもしらないぞよ
public class GameMain : MonoBehaviour
{
    //視点の最大値
    private const int VIEW_MAX = 11;

    //アイテム数
    private const int ITEM_MAX = 5;

    //SE番号
    private const int SE_CLICK = 0;
    /// <summary>
    /// These SE_ indexes are passed to SoundManager.Instance.PlaySE. SE_VIEWCHANGE plays for the
    /// LBtn and RBtn buttons that rotate among views 0 to 3, while SE_KINUZURE plays for move_view
    /// taps and inside every ReturnView call.
    /// </summary>
    private const int SE_VIEWCHANGE = 1;
    private const int SE_ITEMSELECT = 2;
    private const int SE_ITEMGET = 3;
    private const int SE_SAVE = 4;
    private const int SE_KINUZURE = 5;
    private const int SE_SWITCHON = 6;
    private const int SE_EVCLEAR = 7;
    private const int SE_R2BOXOPEN = 8;
    private const int SE_DOOR1OPEN = 9;
    private const int SE_DOOR2OPEN = 10;

    //カウント（リストの最大値用）
    private const int MAX_LOGS = 30;

    //アイテムの獲得情報
    private int[] ItemGet_Flag = new int[ITEM_MAX + 1];

    //ゲットしたアイテム
    private GameObject[] ItemGets = new GameObject[ITEM_MAX + 1];

    //選択しているアイテム
    private int ItemSelect_Flag = -1;

    //大きい画像の表示フラグ
    private int ItemSelectBig_Flag = -1;

    //大きい画像表示時に別の画像を拡大したとき入り、SEが再生されないようにするための処置
    private bool ItemSelectBigSENot_Flag;

    //拡大表示フラグ
    private bool ItemWindow_Flag;

    //画像を大きくすると座標とか大きさも変わってしまうことから元の値を保持
    private Vector3 Odd_ItemGets_Pos;

    /// <summary>
    /// Only one position and scale pair is kept, so only one item can be enlarged at a time.
    /// Dis_ItemWindowRun overwrites both, and Dis_ItemWindow_Close writes them back onto whichever
    /// item index it is given, which has to be the item that was enlarged.
    /// </summary>
    private Vector3 Odd_ItemGets_Scale;

    //現在の視点場所
    private int ViewSpot;

    //現在の視点場所を保持
    private int ViewReturn = -1;

    //上記の保持と同時に前の視点場所を保持
    private int ViewReturn2 = -1;

    //視点オブジェクト
    private GameObject[] Views = new GameObject[VIEW_MAX + 1];

    //SPRITEオブジェクト
    private GameObject DescriptionObj;

    /// <summary>
    /// While true, OnTouchEV ignores every tap except one on the DescriptionEnd collider, which
    /// clears this flag, hides DescriptionObj and clicks.
    /// </summary>
    private bool DescriptionFlag;

    //タッチエフェクトオブジェクト
    private GameObject ClickEffect;

    private GameObject ReturnBtnEffect;
    private GameObject Obj_icon_CirclePR1;
    private GameObject Obj_icon_CirclePR2;

    //カメラ
    public Camera cam;

    /// <summary>
    /// Design resolution is 640 by 960 pixels at 100 pixels per world unit, so Update sets the
    /// orthographic size to 960 / 2 / 100 = 4.8 units and letterboxes the camera rect to keep this
    /// 2:3 shape on any screen.
    /// </summary>
    private float cam_width = 640;
    private float cam_height = 960;
    private float pixelPerUnit = 100;

    //タッチ判定
    private float OnTouchStart_x;

    /// <summary>
    /// Screen position recorded when a tap starts; the tap is only taken when the pointer lies
    /// within OnTouchrange_play pixels of it on both axes.
    /// </summary>
    private float OnTouchStart_y;

    /// <summary>
    /// Half-width of that box in screen pixels: with 10, a start at x = 300 accepts any current x
    /// from 290 to 310, and the same on y.
    /// </summary>
    private float OnTouchrange_play = 10; //タッチレンジの幅。ゆるゆるにかわいらしく。

    /// <summary>
    /// UIObj carries the StartOptions and Pause components that this class reads every frame for
    /// InputWait_UI_Flag, the ending flags and server data; OPObj is the opening screen hidden by
    /// the first Opening_jp or Opening_us tap.
    /// </summary>
    private GameObject UIObj;
    private GameObject OPObj;

    //データロードフラグ
    public bool DateLoad_Flag;

    //入力待機フラグ
    public bool InputWait_Flag;

    //フリックフラグ
    public bool FirstLRSwipe_Flag;

    //広告発生までの時間
    private float AdWaitTime = 5f;

    //OPTIONSの挙動
    private bool OPEnd_Flag;

    //未入力広告用
    private bool NotInputAd_Flag;

    /// <summary>
    /// Idle-ad timer state: NotInputAd_TimeInputFlag says whether NotInputAd_OnTime holds a start
    /// time, and an interstitial is due once NotInputAd_On seconds (90) of realtimeSinceStartup
    /// have passed since it.
    /// </summary>
    private bool NotInputAd_TimeInputFlag;
    private float NotInputAd_On = 90;
    private float NotInputAd_OnTime;

    private GameObject Obj_MovieAD;
    private GameObject Obj_OtherAppGameMain_Button;

    //プログレス
    private bool Prog_Item0_Flag;
    /// <summary>
    /// Prog_ItemN_Flag is set once item N is obtained, from a pickup tap for items 0 and 4 or from
    /// a solved box for items 1 to 3; each door dial in view 10 turns only while its matching item
    /// flag is true.
    /// </summary>
    private bool Prog_Item1_Flag;
    private bool Prog_Item2_Flag;
    private bool Prog_Item3_Flag;
    private bool Prog_Item4_Flag;
    /// <summary>
    /// Current digits of the first combination box, each 0 to 9 and all starting at 0; a tap on
    /// 05_Number_k raises digit k by one and wraps 9 back to 0.
    /// </summary>
    private int[] Box1Btn = new int[4];
    private bool Prog_Gimmic_Box1Clear_Flag;
    /// <summary>
    /// Digits of the second combination box, also 0 to 9, turned by taps on the 07_Number_k
    /// objects.
    /// </summary>
    private int[] Box2Btn = new int[4];
    private bool Prog_Gimmic_Box2Clear_Flag;
    /// <summary>
    /// Colour indexes of the third box's four tiles, each 0 to 6; a tap on 04_Tk steps tile k
    /// through the seven colours set in OnTouchEV.
    /// </summary>
    private int[] Box3Btn = new int[4];
    private bool Prog_Gimmic_Box3Clear_Flag;
    /// <summary>
    /// Five door digits, each 0 to 7, turned by the 10_Number_k objects; GameClear1 starts when all
    /// five read 5.
    /// </summary>
    private int[] Box4Btn = new int[5];
    /// <summary>
    /// Set at the very start of GameClear1, before its waits, so every door dial tap after the
    /// combination matches only plays SE_CLICK.
    /// </summary>
    private bool Prog_Gimmic_DoorOpen1_Flag;

    /// <summary>
    /// Overlay sprites shown as the puzzles progress; Start finds each one by name and disables its
    /// Renderer, and a pickup handler or clear coroutine enables it again.
    /// </summary>
    private GameObject Obj_00_base0_2_Box1Open;

    private GameObject Obj_00_base0_2_RefrigeratorOpen;
    private GameObject Obj_01_base1_2_Item4Not;
    private GameObject Obj_02_base2_2_Box2Open;
    private GameObject Obj_02_base2_2_Item0Not;
    /// <summary>
    /// Five lamps in view 3, matched by the Obj_10_zoom6_2_LampN lamps in view 10; lamp N is lit in
    /// both places when item N is obtained.
    /// </summary>
    private GameObject Obj_03_base3_2_Lamp0;
    private GameObject Obj_03_base3_2_Lamp1;
    private GameObject Obj_03_base3_2_Lamp2;
    private GameObject Obj_03_base3_2_Lamp3;
    private GameObject Obj_03_base3_2_Lamp4;
    private GameObject Obj_03_base3_2_RefrigeratorOpen;
    private GameObject Obj_03_base3_3;

    private GameObject Obj_10_zoom6_2_Lamp0;

    private GameObject Obj_10_zoom6_2_Lamp1;

    private GameObject Obj_10_zoom6_2_Lamp2;

    private GameObject Obj_10_zoom6_2_Lamp3;

    private GameObject Obj_10_zoom6_2_Lamp4;

    /// <summary>
    /// Dial objects whose Roll_Number component is given the new digit after each tap; the 07_
    /// objects follow Box2Btn and the 05_ objects follow Box1Btn.
    /// </summary>
    private GameObject Obj_07_Number_0;

    private GameObject Obj_07_Number_1;

    private GameObject Obj_07_Number_2;

    private GameObject Obj_07_Number_3;

    private GameObject Obj_05_Number_0;

    private GameObject Obj_05_Number_1;

    private GameObject Obj_05_Number_2;

    private GameObject Obj_05_Number_3;

    /// <summary>
    /// Tile pairs for the colour box: a tap on 04_Tk recolours both 00_Tk and 04_Tk with the same
    /// colour, so the two copies always agree.
    /// </summary>
    private GameObject Obj_00_T0;

    private GameObject Obj_00_T1;
    private GameObject Obj_00_T2;
    private GameObject Obj_00_T3;
    private GameObject Obj_04_T0;
    private GameObject Obj_04_T1;
    private GameObject Obj_04_T2;
    private GameObject Obj_04_T3;
    /// <summary>
    /// Door dials that follow Box4Btn, one per item index.
    /// </summary>
    private GameObject Obj_10_Number_0;
    private GameObject Obj_10_Number_1;
    private GameObject Obj_10_Number_2;
    private GameObject Obj_10_Number_3;

    private GameObject Obj_10_Number_4;
    private GameObject Obj_NendAdNativePanel;

    //ログ使わんよね…リストも使わんよね…
    private List<string> logs = new List<string>();

    /// <summary>
    /// Has to be false for OnTouchEV to take a tap; OnFlickComplete sets it back to false.
    /// </summary>
    private bool FlickFlag;
    /// <summary>
    /// World position of the last tap, from Camera.main.ScreenToWorldPoint, handed to
    /// Physics2D.OverlapPointAll.
    /// </summary>
    private Vector3 aTapPoint;
    /// <summary>
    /// Set by Dis_ItemGet so that the item window opens for a new item without SE_CLICK on top of
    /// SE_ITEMGET; cleared at the end of the next tap that OnTouchEV takes.
    /// </summary>
    private bool FirstItemGet_Flag;

    private GameObject Odd_Colliderobj;

    private void Awake()
    {
        // The AdMobManager prefab is loaded from Resources and created only when no object named
        // AdMobManager(Clone) exists. Unity gives an instantiated copy that suffix, so an instance
        // that is already present is reused and a second one is not made.
        if (GameObject.Find("AdMobManager(Clone)") == null)
        {
            // The path is relative to a Resources folder; Instantiate places the copy at the
            // origin with no rotation.
            var AdmobManagerPrefab = (GameObject)Resources.Load("Prefabs/AdMobManager");
            var pos = new Vector3(0, 0, 0);
            Instantiate(AdmobManagerPrefab, pos, Quaternion.identity);
        }
    }

    /// <summary>
    /// Stores only the volume settings. The flag is written as 1 so DateLoad can tell saved volumes
    /// from a first run, then the BGM and SE volumes follow as floats.
    /// </summary>
    public void DateSave()
    {
        //ボリューム調整の保存
        var VolumeSave_Flag = true;

        PlayerPrefs.SetInt("VolumeSave_Flag", Convert.ToInt32(VolumeSave_Flag));

        PlayerPrefs.SetFloat("volume_BGM", SoundManager.Instance.volume.BGM);

        PlayerPrefs.SetFloat("volume_SE", SoundManager.Instance.volume.SE);

        Debug.Log("★データセーブ完了");
    }

    /// <summary>
    /// Reads the volumes back only if DateSave ran earlier: PlayerPrefs.GetInt returns 0 for a key
    /// that was never written, Convert.ToBoolean(0) is false, and the SoundManager volumes are then
    /// left as they are.
    /// </summary>
    private void DateLoad()
    {
        //ボリューム調整のロード
        var VolumeSave_Flag = false;

        VolumeSave_Flag = Convert.ToBoolean(PlayerPrefs.GetInt("VolumeSave_Flag"));

        if (VolumeSave_Flag)
        {
            SoundManager.Instance.volume.BGM = PlayerPrefs.GetFloat("volume_BGM");

            SoundManager.Instance.volume.SE = PlayerPrefs.GetFloat("volume_SE");
        }

        Debug.Log("★データロード完了");
    }

    //ゲーム待機処理 (StartCoroutine(GameWait(2f))で起動)
    private IEnumerator GameWait(float s)
    {
        // Sets InputWait_Flag for s seconds, which makes OnTouchEV, OnSwipe and OnFlickComplete
        // ignore input and keeps pushing back the idle-ad timer; with GameWait(2f), taps work
        // again two seconds later.
        InputWait_Flag = true;//入力（ぬるぬるタイプ限定）を殺す
        Debug.Log("待機開始" + s + "秒");
        yield return new WaitForSeconds(s);
        Debug.Log(s + "秒経ちました");
        InputWait_Flag = false;           //入力殺しを解除
    }

    // Use this for initialization
    private void Start()
    {
        // Start runs GameObject.Find for every object before deactivating any of them, because
        // Find only returns active objects; this is also why each view is found and switched off
        // in the same loop.
        UIObj = GameObject.Find("UI");

        string language = Application.systemLanguage.ToString();

        // The ad delay comes from StartOptions.AdWaitTime_Base on the UI object, replacing the
        // field's initial 5 seconds; OnApplicationPause compares it with
        // Time.realtimeSinceStartup.
        AdWaitTime = GameObject.Find("UI").GetComponent<StartOptions>().AdWaitTime_Base;

        ClickEffect = GameObject.Find("ClickEffect");

        ReturnBtnEffect = GameObject.Find("ReturnBtnEffect");

        //オープニング（Opening_jp / Opening_usを持つオブジェクト）
        OPObj = GameObject.Find("Opening");

        // ADFrame is found and switched off in one step, so no reference to it is kept.
        GameObject.Find("ADFrame").SetActive(false);

        Obj_MovieAD = GameObject.Find("MovieAD");

        //アプリのインターネットにつながっているかどうかを調べて、インジケーター表示（スタートオプションでもロードしているけど再度実施）
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // ネットワークに繋がっている
            if (UIObj.GetComponent<Pause>().GetServerDatas.GetData_Flag != null)
            {
                // The bundle ID is compared only when the server data reports OK; if the
                // new-release bundle differs, Pause.Dis_NewReleaseDialog runs as a coroutine on
                // this component. No network or a null GetData_Flag skips all of it.
                if (UIObj.GetComponent<Pause>().GetServerDatas.GetData_Flag == "OK")
                {
                    // 成功
                    Debug.Log(UIObj.GetComponent<StartOptions>().BundleID + "＝" + UIObj.GetComponent<Pause>().GetServerDatas.SetDiaL_NewReleaseBundle);
                    if (UIObj.GetComponent<StartOptions>().BundleID != UIObj.GetComponent<Pause>().GetServerDatas.SetDiaL_NewReleaseBundle)
                    {
                        Debug.Log("新作ダイアログ表示設定走る");
                        StartCoroutine(UIObj.GetComponent<Pause>().Dis_NewReleaseDialog());
                    }
                }
            }
        }

        // Overlays and lamps are found here while they are still active, and their Renderers are
        // disabled below.
        Obj_00_base0_2_Box1Open = GameObject.Find("00_base0_2_Box1Open");

        Obj_00_base0_2_RefrigeratorOpen = GameObject.Find("00_base0_2_RefrigeratorOpen");

        Obj_01_base1_2_Item4Not = GameObject.Find("01_base1_2_Item4Not");

        Obj_02_base2_2_Box2Open = GameObject.Find("02_base2_2_Box2Open");

        Obj_02_base2_2_Item0Not = GameObject.Find("02_base2_2_Item0Not");

        Obj_03_base3_2_Lamp0 = GameObject.Find("03_base3_2_Lamp0");

        Obj_03_base3_2_Lamp1 = GameObject.Find("03_base3_2_Lamp1");

        Obj_03_base3_2_Lamp2 = GameObject.Find("03_base3_2_Lamp2");

        Obj_03_base3_2_Lamp3 = GameObject.Find("03_base3_2_Lamp3");

        Obj_03_base3_2_Lamp4 = GameObject.Find("03_base3_2_Lamp4");

        Obj_03_base3_2_RefrigeratorOpen = GameObject.Find("03_base3_2_RefrigeratorOpen");

        Obj_03_base3_3 = GameObject.Find("03_base3_3");

        Obj_10_zoom6_2_Lamp0 = GameObject.Find("10_zoom6_2_Lamp0");

        Obj_10_zoom6_2_Lamp1 = GameObject.Find("10_zoom6_2_Lamp1");

        Obj_10_zoom6_2_Lamp2 = GameObject.Find("10_zoom6_2_Lamp2");

        Obj_10_zoom6_2_Lamp3 = GameObject.Find("10_zoom6_2_Lamp3");

        Obj_10_zoom6_2_Lamp4 = GameObject.Find("10_zoom6_2_Lamp4");

        // Only the Renderer is disabled, so each object stays active and its collider can still be
        // hit; the 02_base2_2_Item0Not and 01_base1_2_Item4Not overlays are tapped by name while
        // still invisible.
        Obj_00_base0_2_Box1Open.GetComponent<Renderer>().enabled = false;

        Obj_00_base0_2_RefrigeratorOpen.GetComponent<Renderer>().enabled = false;

        Obj_01_base1_2_Item4Not.GetComponent<Renderer>().enabled = false;

        Obj_02_base2_2_Box2Open.GetComponent<Renderer>().enabled = false;

        Obj_02_base2_2_Item0Not.GetComponent<Renderer>().enabled = false;

        Obj_03_base3_2_Lamp0.GetComponent<Renderer>().enabled = false;

        Obj_03_base3_2_Lamp1.GetComponent<Renderer>().enabled = false;

        Obj_03_base3_2_Lamp2.GetComponent<Renderer>().enabled = false;

        Obj_03_base3_2_Lamp3.GetComponent<Renderer>().enabled = false;

        Obj_03_base3_2_Lamp4.GetComponent<Renderer>().enabled = false;

        Obj_03_base3_2_RefrigeratorOpen.GetComponent<Renderer>().enabled = false;

        Obj_03_base3_3.GetComponent<Renderer>().enabled = false;

        Obj_10_zoom6_2_Lamp0.GetComponent<Renderer>().enabled = false;

        Obj_10_zoom6_2_Lamp1.GetComponent<Renderer>().enabled = false;

        Obj_10_zoom6_2_Lamp2.GetComponent<Renderer>().enabled = false;

        Obj_10_zoom6_2_Lamp3.GetComponent<Renderer>().enabled = false;

        Obj_10_zoom6_2_Lamp4.GetComponent<Renderer>().enabled = false;

        // Dial and tile objects are only looked up here; OnTouchEV changes their Roll_Number digit
        // or SpriteRenderer colour as the arrays change.
        Obj_07_Number_0 = GameObject.Find("07_Number_0");

        Obj_07_Number_1 = GameObject.Find("07_Number_1");

        Obj_07_Number_2 = GameObject.Find("07_Number_2");

        Obj_07_Number_3 = GameObject.Find("07_Number_3");

        Obj_05_Number_0 = GameObject.Find("05_Number_0");

        Obj_05_Number_1 = GameObject.Find("05_Number_1");

        Obj_05_Number_2 = GameObject.Find("05_Number_2");

        Obj_05_Number_3 = GameObject.Find("05_Number_3");

        Obj_00_T0 = GameObject.Find("00_T0");

        Obj_00_T1 = GameObject.Find("00_T1");

        Obj_00_T2 = GameObject.Find("00_T2");

        Obj_00_T3 = GameObject.Find("00_T3");

        Obj_04_T0 = GameObject.Find("04_T0");

        Obj_04_T1 = GameObject.Find("04_T1");

        Obj_04_T2 = GameObject.Find("04_T2");

        Obj_04_T3 = GameObject.Find("04_T3");

        Obj_10_Number_0 = GameObject.Find("10_Number_0");

        Obj_10_Number_1 = GameObject.Find("10_Number_1");

        Obj_10_Number_2 = GameObject.Find("10_Number_2");

        Obj_10_Number_3 = GameObject.Find("10_Number_3");

        Obj_10_Number_4 = GameObject.Find("10_Number_4");

        Debug.Log("言語:" + language);

        // The ending flags are cleared at every scene start so Update does not begin the ending
        // fade at once, and OnDisStopFlag false lets the next ending start one time.
        UIObj.GetComponent<StartOptions>().OnDisStopFlag = false;
        UIObj.GetComponent<StartOptions>().EndingFlag1 = false;
        UIObj.GetComponent<StartOptions>().EndingFlag2 = false;

        // Each of the five item icons gets SetItem(1) on its Item_Number component before the next
        // loop hides it; both loops cover indexes 0 to 4 of the six-slot arrays.
        for (int i = 0; i < ITEM_MAX; i++)
        {
            GameObject.Find("itemget" + i.ToString()).GetComponent<Item_Number>().SetItem(1);
        }

        for (int i = 0; i < ITEM_MAX; i++)
        {
            // All five items start as not owned and hidden; once ItemGet_Flag for an item is 1,
            // Update enables its icon's Renderer every frame.
            ItemGet_Flag[i] = 0;
            ItemGets[i] = GameObject.Find("itemget" + i.ToString());
            ItemGets[i].GetComponent<Renderer>().enabled = false;
            Debug.Log("itemget" + i.ToString());
        }

        //視点オブジェクトを取得
        for (int i = 0; i <= VIEW_MAX; i++)
        {
            // Twelve views, view_0 to view_11, are each found and then deactivated; Views[i] is
            // null for a name that is not found, and the SetActive call on it then throws.
            Views[i] = GameObject.Find("view_" + i.ToString());
            Views[i].SetActive(false);
            Debug.Log("view_" + i.ToString());
        }
        //これやめたら、ほんまに最初からやり直しになって新鮮味溢れるのでは？
        if (UIObj.GetComponent<StartOptions>().LoadGameFlag)
        {
            // A LoadGameFlag set in StartOptions turns on DateLoad_Flag, which is public and so
            // may already be true; either way, DateLoad restores only the volumes.
            DateLoad_Flag = true;
        }

        if (DateLoad_Flag)
        {
            DateLoad();
        }

        //どの視点でスタートするか
        Views[0].SetActive(true);
        // The game starts in view 0 with no item selected; -1 means "none" for ItemSelect_Flag,
        // ItemSelectBig_Flag, ViewReturn and ViewReturn2.
        ItemSelect_Flag = -1;

        //アイテムの拡大
        GameObject.Find("ItemWindow").GetComponent<CanvasRenderer>().SetAlpha(0f);
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and false when it comes back;
    /// each direction raises its own AnalyticsManager counter and sends it as a GameMain custom
    /// event.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            //バックグラウンドに移行したときの処理

            SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackGo++;

            string AnGameMainEventName = "GameMain";

            Dictionary<string, object> AnGameMainParameters = new Dictionary<string, object>
            {
                { "AnGameMain_BackGo",SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackGo}
            };

            UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName, AnGameMainParameters);

            Debug.Log("バックグランドに移行したよ");
        }
        else
        {
            //バックグラウンドから復帰したときの処理

            SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackRetrun++;

            string AnGameMainEventName = "GameMain";

            Dictionary<string, object> AnGameMainParameters = new Dictionary<string, object>
            {
                { "AnGameMain_BackRetrun",SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackRetrun}
            };

            UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName, AnGameMainParameters);

            Debug.Log("バックグランドから復帰したよ");

            // Random.Range with int arguments excludes the upper bound, so this yields 0, 1 or 2,
            // and an ad is considered on one return in three.
            var RandomNumber = UnityEngine.Random.Range(0, 3);
            Debug.Log("Rand:" + RandomNumber);
            if (RandomNumber == 1)
            {
                // Both branches act alike: Android and iPhone builds show an interstitial through
                // the AdMobManager(Clone) object and send the raised AnGameMain_BackRetrunAd
                // count, while other platforms, such as the editor, only log.
                if (Time.realtimeSinceStartup >= AdWaitTime)
                {
                    //アプリ起動5分経ってたらインタースティシャル広告実行
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();
                        SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackRetrunAd++;

                        string AnGameMainEventName2 = "GameMain";

                        Dictionary<string, object> AnGameMainParameters2 = new Dictionary<string, object>
                        {
                            { "AnGameMain_BackRetrunAd",SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackRetrunAd}
                        };

                        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName2, AnGameMainParameters2);
                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();
                        SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackRetrunAd++;

                        string AnGameMainEventName2 = "GameMain";

                        Dictionary<string, object> AnGameMainParameters2 = new Dictionary<string, object>
                        {
                            { "AnGameMain_BackRetrunAd",SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackRetrunAd}
                        };

                        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName2, AnGameMainParameters2);
                    }
                    else
                    {
                        Debug.Log("インタースティシャル広告実行タイミング");
                    }
                }
                else
                {
                    //アプリ起動5分経ってない時は起動時にインタースティシャル広告実行
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();
                        SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackRetrunAd++;

                        string AnGameMainEventName2 = "GameMain";

                        Dictionary<string, object> AnGameMainParameters2 = new Dictionary<string, object>
                        {
                            { "AnGameMain_BackRetrunAd",SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackRetrunAd}
                        };

                        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName2, AnGameMainParameters2);
                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();
                        SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackRetrunAd++;

                        string AnGameMainEventName2 = "GameMain";

                        Dictionary<string, object> AnGameMainParameters2 = new Dictionary<string, object>
                        {
                            { "AnGameMain_BackRetrunAd",SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_BackRetrunAd}
                        };

                        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName2, AnGameMainParameters2);
                    }
                    else
                    {
                        Debug.Log("インタースティシャル広告実行タイミング");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Idle-ad timer, run first in every Update. It does nothing until NotInputAd_Flag is set,
    /// either by an opening tap or by OnTouchEV once OPEnd_Flag is true.
    /// </summary>
    private void NotInputAd()
    {
        if (NotInputAd_Flag)
        {
            //コントロールしんどいので、動画に出力しているUI周りを管理できるフラグん中にいれたろw
            if (UIObj.GetComponent<StartOptions>().InputWait_UI_Flag)
            {
                //ストップして
                NotInputAd_OnTime = Time.realtimeSinceStartup;
                // While a UI overlay or InputWait_Flag blocks input, the start time is moved to
                // the current time every frame, so blocked time never counts toward the 90
                // seconds.
                NotInputAd_TimeInputFlag = true;
                return;
            }

            if (InputWait_Flag)
            {
                //ストップして
                NotInputAd_OnTime = Time.realtimeSinceStartup;
                NotInputAd_TimeInputFlag = true;
                return;
            }

            // First frame after the timer was cleared, so a fresh start time is recorded.
            if (NotInputAd_TimeInputFlag == false)
            {
                NotInputAd_OnTime = Time.realtimeSinceStartup;
                NotInputAd_TimeInputFlag = true;
            }

            // Example: the timer started at 100 s of realtimeSinceStartup, with no taps and
            // nothing blocking, so the ad fires on the first frame at or after 190 s; any tap that
            // OnTouchEV takes moves the start forward.
            if (Time.realtimeSinceStartup >= NotInputAd_OnTime + NotInputAd_On)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();
                    SingletonMonoBehaviour<AnalyticsManager>.Instance.AnAdmob_NotInput++;

                    string AnAdmobEventName = "Ad";

                    Dictionary<string, object> AnAdmobParameters = new Dictionary<string, object>
                        {
                            { "AnAdmob_NotInput", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnAdmob_NotInput }
                        };

                    UnityEngine.Analytics.Analytics.CustomEvent(AnAdmobEventName, AnAdmobParameters);

                    // Clearing both flags stops this count, but OnTouchEV sets NotInputAd_Flag
                    // again later in the same Update while OPEnd_Flag is true, and the next call
                    // starts a new 90-second count, so idle ads repeat.
                    NotInputAd_TimeInputFlag = false;
                    NotInputAd_Flag = false;
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();
                    SingletonMonoBehaviour<AnalyticsManager>.Instance.AnAdmob_NotInput++;

                    string AnAdmobEventName = "Ad";

                    Dictionary<string, object> AnAdmobParameters = new Dictionary<string, object>
                        {
                            { "AnAdmob_NotInput", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnAdmob_NotInput }
                        };

                    UnityEngine.Analytics.Analytics.CustomEvent(AnAdmobEventName, AnAdmobParameters);

                    NotInputAd_TimeInputFlag = false;
                    NotInputAd_Flag = false;
                }
                else
                {
                    // Other platforms clear the flags the same way without showing an ad, so the
                    // timer cycle also runs in the editor.
                    Debug.Log("NotInputAdによる広告実行タイミング");
                    NotInputAd_TimeInputFlag = false;
                    NotInputAd_Flag = false;
                }
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // The idle timer is checked before OnTouchEV handles this frame's tap, and OnTouchEV is
        // what sets NotInputAd_Flag again after an ad clears it.
        NotInputAd();

        OnTouchEV();

        //最後のエンディングにいく場合
        if (UIObj.GetComponent<StartOptions>().EndingFlag1 ||
            UIObj.GetComponent<StartOptions>().EndingFlag2)
        {
            // OnDisStopFlag makes the ending start only once: it is set on the first frame that
            // either ending flag is seen and stays true until Start clears it again.
            if (UIObj.GetComponent<StartOptions>().OnDisStopFlag == false)
            {
                UIObj.GetComponent<StartOptions>().OnDisStopFlag = true;

                if (UIObj.GetComponent<StartOptions>().EndingFlag1)
                    SoundManager.Instance.PlayBGM_Fade(2);
                if (UIObj.GetComponent<StartOptions>().EndingFlag2)
                    SoundManager.Instance.PlayBGM_Fade(2);

                //各々の秒数で置き換えないと思ったいたのとちゃうエンディングになるので注意
                UIObj.GetComponent<StartOptions>().Invoke("LoadEnding",
                    UIObj.GetComponent<StartOptions>().fadeColorAnimationClip.length * 0.5f);
                Debug.Log("エンディングへ");

                // LoadEnding was scheduled above to run after half of fadeColorAnimationClip's
                // length, so a 2-second clip loads the ending 1 second into the fade. The
                // FadeImage animator is restarted from time 0 on layer 0 using the hash from its
                // current transition info, and then the fade trigger is set.
                var animatorinfo =
                    GameObject.Find("FadeImage").GetComponent<Animator>().GetAnimatorTransitionInfo(0);
                GameObject.Find("FadeImage").GetComponent<Animator>().Play(animatorinfo.nameHash, 0, 0f);
                UIObj.GetComponent<StartOptions>().animColorFade.SetTrigger("fade"); //animColorFade
            }
        }

        //Ratio値の計算 (メインカメラの3:4に対してデバイスの縦/横比を出して補正する)
        float ratio_camview = Screen.height / (float)Screen.width; //デバイスの比率
        // ratio_orisol is the design height over width, 960 / 640 = 1.5; ratio_camview is the same
        // ratio for the screen.
        var ratio_orisol = cam_height / cam_width; //カメラの比率
        cam.orthographicSize = cam_height / 2f / pixelPerUnit;

        // The screen is relatively wider than 2:3 (ratio below 1.5), so the full height is used
        // and the width is narrowed with side bars. Example, 1536 wide by 2048 high (ratio 1.333):
        // y = 960 / 2048 = 0.46875, x = 640 / (1536 × 0.46875) = 0.889, and the rect starts at
        // 0.056, giving 1365 by 2048 pixels, again 2:3.
        if (ratio_orisol > ratio_camview)
        {
            //デバイスの高/横の割合をsolが上回ったとき縦サイズが基準になる

            //ゲーム内のピクセル値を画面に表示されるピクセル値に換算している（画面上のカメラのサイズがわかる)
            var y = cam_height / Screen.height;

            //縦に合わせて横のサイズを再定義
            var x = cam_width / (Screen.width * y);
            cam.rect = new Rect((1f - x) / 2f, 0f, x, 1f);
        }
        else
        {
            // The screen is relatively taller, so the full width is used with bars at top and
            // bottom. Example, 1080 by 2340: x = 640 / 1080 = 0.593, y = 960 / (2340 × 0.593) =
            // 0.692, so the rect is 1080 by 1620 pixels starting 0.154 up, again 1.5 high per unit
            // wide.
            var x = cam_width / Screen.width;
            var y = cam_height / (Screen.height * x);
            cam.rect = new Rect(0f, (1f - y) / 2f, 1f, y);
        }

        // Owned icons are enabled again every frame rather than once in Dis_ItemGet; nothing in
        // this loop hides an icon.
        for (int i = 0; i < ITEM_MAX; i++)
        {
            if (ItemGet_Flag[i] == 1)
            {
                ItemGets[i].GetComponent<Renderer>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Progress analytics go out both when this object is destroyed, as on a scene change, and when
    /// the app quits.
    /// </summary>
    private void OnDestroy()
    {
        AnalyticsSave();
    }

    private void OnApplicationQuit()
    {
        AnalyticsSave();
    }

    private void AnalyticsSave()
    {
        // Sends nine GameMain custom events, one per progress flag, with each bool turned into 0
        // or 1.
        string AnGameMainEventName19 = "GameMain";
        Dictionary<string, object> AnGameMainParameters19 = new Dictionary<string, object>
        {
            { "Prog_Item0_Flag",   Convert.ToInt32(Prog_Item0_Flag)}
        };
        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName19, AnGameMainParameters19);

        string AnGameMainEventName20 = "GameMain";
        Dictionary<string, object> AnGameMainParameters20 = new Dictionary<string, object>
        {
            { "Prog_Item1_Flag",   Convert.ToInt32(Prog_Item1_Flag)}
        };
        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName20, AnGameMainParameters20);

        string AnGameMainEventName21 = "GameMain";
        Dictionary<string, object> AnGameMainParameters21 = new Dictionary<string, object>
        {
            { "Prog_Item2_Flag",   Convert.ToInt32(Prog_Item2_Flag)}
        };
        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName21, AnGameMainParameters21);

        string AnGameMainEventName22 = "GameMain";
        Dictionary<string, object> AnGameMainParameters22 = new Dictionary<string, object>
        {
            { "Prog_Item3_Flag",   Convert.ToInt32(Prog_Item3_Flag)}
        };
        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName22, AnGameMainParameters22);

        string AnGameMainEventName23 = "GameMain";
        Dictionary<string, object> AnGameMainParameters23 = new Dictionary<string, object>
        {
            { "Prog_Item4_Flag",   Convert.ToInt32(Prog_Item4_Flag)}
        };
        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName23, AnGameMainParameters23);

        string AnGameMainEventName24 = "GameMain";
        Dictionary<string, object> AnGameMainParameters24 = new Dictionary<string, object>
        {
            { "Prog_Gimmic_Box1Clear_Flag",   Convert.ToInt32(Prog_Gimmic_Box1Clear_Flag)}
        };
        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName24, AnGameMainParameters24);

        string AnGameMainEventName25 = "GameMain";
        Dictionary<string, object> AnGameMainParameters25 = new Dictionary<string, object>
        {
            { "Prog_Gimmic_Box2Clear_Flag",   Convert.ToInt32(Prog_Gimmic_Box2Clear_Flag)}
        };
        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName25, AnGameMainParameters25);

        string AnGameMainEventName26 = "GameMain";
        Dictionary<string, object> AnGameMainParameters26 = new Dictionary<string, object>
        {
            { "Prog_Gimmic_Box3Clear_Flag",   Convert.ToInt32(Prog_Gimmic_Box3Clear_Flag)}
        };
        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName26, AnGameMainParameters26);

        string AnGameMainEventName27 = "GameMain";
        Dictionary<string, object> AnGameMainParameters27 = new Dictionary<string, object>
        {
            { "Prog_Gimmic_DoorOpen1_Flag",   Convert.ToInt32(Prog_Gimmic_DoorOpen1_Flag)}
        };
        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName27, AnGameMainParameters27);
    }

    private void OnEnable()
    {
        // Starts the BGM delay coroutine by name each time the component is enabled; the string
        // has to match the method name exactly.
        StartCoroutine("BGM_PlayAdjustment");
    }

    private IEnumerator BGM_PlayAdjustment()
    {
        // BGM track 1 starts 1.5 seconds after the component is enabled.
        yield return new WaitForSeconds(1.5f);
        SoundManager.Instance.PlayBGM(1);
    }

    private void OnDisable()
    {
    }

    // Touchを開始した際呼ばれる
    private void OnTouchStart(object sender, CustomInputEventArgs e)
    {
    }

    /// <summary>
    /// Handles at most one tap per frame by polling mouse button 0, which Unity also raises for a
    /// touch by default. The tap is handled only when neither InputWait_Flag nor InputWait_UI_Flag
    /// blocks input; the colliders under the pointer are then found and the chosen one is acted on
    /// by name.
    /// </summary>
    private void OnTouchEV()
    {
        // Once the opening has been dismissed, the idle-ad timer is armed again every frame, which
        // is how it restarts after an ad.
        if (OPEnd_Flag)
        {
            NotInputAd_Flag = true;
        }

        // A tap that is taken restarts the idle timer.
        if (NotInputAd_Flag && !InputWait_Flag && !UIObj.GetComponent<StartOptions>().InputWait_UI_Flag
                            && Input.GetMouseButtonDown(0))
        {
            NotInputAd_OnTime = Time.realtimeSinceStartup;
            NotInputAd_TimeInputFlag = true;
        }

        if (!InputWait_Flag && !UIObj.GetComponent<StartOptions>().InputWait_UI_Flag
                            && Input.GetMouseButtonDown(0))
        {
            // Start position for the range test below.
            OnTouchStart_x = Input.mousePosition.x;
            OnTouchStart_y = Input.mousePosition.y;

            bool colliderFlag = false;

            {
                var tp = string.Format("OnTouchEnd X={0} Y={1}", Input.mousePosition.x,
                    Input.mousePosition.y);
                Debug.Log(tp);
                // Tap test: the pointer is within OnTouchrange_play of the start on both axes and
                // FlickFlag is false.
                if (OnTouchStart_x <= Input.mousePosition.x + OnTouchrange_play &&
                    OnTouchStart_x >= Input.mousePosition.x - OnTouchrange_play &&
                    OnTouchStart_y <= Input.mousePosition.y + OnTouchrange_play &&
                    OnTouchStart_y >= Input.mousePosition.y - OnTouchrange_play && !FlickFlag)
                {
                    // Two modes: with the item window closed, a tap goes to the scene switch
                    // below; with it open, the else branch further down deals only with item icons
                    // and closing the window.
                    if (ItemWindow_Flag == false)
                    {
                        // Camera.main, the camera tagged MainCamera, turns the pointer into world
                        // space here, not the cam field.
                        aTapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                        //Raycast すればいらない処理だから、あんまり使わない方が良さそうな処理

                        Collider2D[] colliderArr = Physics2D.OverlapPointAll(aTapPoint);

                        for (int i = 0; i < colliderArr.Length; i++)
                        {
                            Debug.Log("colliderArr" + colliderArr.Length + ":" + colliderArr[i].name);
                        }

                        // An empty result means the tap hit no collider, so only SE_CLICK plays,
                        // and not even that while a description is open.
                        if (colliderArr.Length >= 1)
                        {
                            // When at least two colliders overlap and the first is BottomScreen,
                            // DescriptionEnd or move_view_4, the second in the array is used.
                            // Example: [move_view_4, 04_T2] acts on 04_T2, while [move_view_4]
                            // alone acts on move_view_4.
                            GameObject colliderobj;
                            //三人称視点への対応
                            if (colliderArr.Length >= 2 && colliderArr[0].name == "BottomScreen" ||
                                (colliderArr.Length >= 2 && colliderArr[0].name == "DescriptionEnd")
                                || (colliderArr.Length >= 2 && colliderArr[0].name == "move_view_4"))
                            {
                                colliderobj = colliderArr[1].gameObject;
                                Debug.Log("実行：" + colliderobj.name);
                            }
                            else
                            {
                                colliderobj = colliderArr[0].gameObject;
                                Debug.Log("実行：" + colliderobj.name);
                            }

                            // An open description swallows every tap: only DescriptionEnd closes
                            // it, and the early return also skips clearing FirstItemGet_Flag at
                            // the end.
                            if (DescriptionFlag)
                            {
                                if (colliderobj.name == "DescriptionEnd")
                                {
                                    colliderFlag = true;
                                    DescriptionFlag = false;

                                    DescriptionObj.SetActive(false);

                                    SoundManager.Instance.PlaySE(SE_CLICK);
                                }

                                return;
                            }

                            // Dispatch on the chosen collider's GameObject name; a renamed scene
                            // object falls to the default branch, which only plays SE_CLICK.
                            switch (colliderobj.name)
                            {
                                // Both opening languages do the same thing: hide the opening, show
                                // view 0 and arm the idle-ad timer. OPEnd_Flag stays true, so
                                // OnTouchEV arms NotInputAd_Flag again every frame from then on.
                                case "Opening_jp":
                                    OPObj.SetActive(false);

                                    SoundManager.Instance.PlaySE(SE_CLICK);

                                    colliderFlag = true;

                                    Views[0].SetActive(true);

                                    OPEnd_Flag = true;

                                    NotInputAd_Flag = true;

                                    break;

                                case "Opening_us":
                                    OPObj.SetActive(false);

                                    SoundManager.Instance.PlaySE(SE_CLICK);

                                    colliderFlag = true;

                                    Views[0].SetActive(true);

                                    OPEnd_Flag = true;

                                    NotInputAd_Flag = true;

                                    break;

                                case "icon_options":
                                    //不具合回避
                                    {
                                        // Counts options opens in AnalyticsManager, then sets
                                        // UIPauseFlag and calls Pause.Update directly so the pause
                                        // handling runs in this frame.
                                        SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_Options++;

                                        string AnGameMainEventName29 = "GameMain";
                                        Dictionary<string, object> AnGameMainParameters29 = new Dictionary<string, object>
                                        {
                                            { "AnGameMain_Options",SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_Options}
                                        };
                                        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName29, AnGameMainParameters29);

                                        colliderFlag = true;
                                        UIObj.GetComponent<StartOptions>().UIPauseFlag = true;
                                        UIObj.GetComponent<Pause>().Update();
                                    }
                                    break;

                                //アイテム表示
                                case "itemget0":
                                    // Icon taps while the window is closed: Dis_ItemSelect ignores
                                    // an item that is not owned, selects an owned one, or enlarges
                                    // it if it is already selected.
                                    Dis_ItemSelect(0);
                                    break;

                                case "itemget1":
                                    Dis_ItemSelect(1);

                                    break;

                                case "itemget2":
                                    Dis_ItemSelect(2);

                                    break;

                                case "itemget3":
                                    Dis_ItemSelect(3);

                                    break;

                                case "itemget4":
                                    Dis_ItemSelect(4);

                                    break;

                                case "itemget5":
                                    Dis_ItemSelect(5);

                                    break;

                                case "itemget6":
                                    Dis_ItemSelect(6);

                                    break;

                                case "BottomScreen":
                                    // BottomScreen on its own only marks the tap as handled, with
                                    // no sound; when it is the first of several colliders, the
                                    // second one was picked above instead.
                                    colliderFlag = true;

                                    break;

                                //視点移動関係
                                case "move_view_1":

                                    // Pattern for every move_view_N: remember the current view in
                                    // ViewReturn, show view N and play SE_KINUZURE. Only one level
                                    // of return is kept, so a second move before returning
                                    // overwrites it. Example: in view 0, move_view_6 stores 0 and
                                    // shows view 6, and a Return_view tap brings back view 0.
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(1);

                                    colliderFlag = true;

                                    SoundManager.Instance.PlaySE(SE_KINUZURE);
                                    break;

                                case "move_view_2":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(2);

                                    colliderFlag = true;

                                    SoundManager.Instance.PlaySE(SE_KINUZURE);

                                    break;

                                case "move_view_3":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(3);

                                    colliderFlag = true;

                                    SoundManager.Instance.PlaySE(SE_KINUZURE);

                                    break;

                                case "move_view_4":

                                    // Once Box3 is solved this view can no longer be entered, and
                                    // the tap only plays SE_CLICK.
                                    if (!Prog_Gimmic_Box3Clear_Flag)
                                    {
                                        Change_ViewSpotInit();

                                        ViewReturn = ViewSpot;

                                        Change_ViewSpot(4);

                                        colliderFlag = true;

                                        SoundManager.Instance.PlaySE(SE_KINUZURE);
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "move_view_5":

                                    // View 5 can be entered only until Box1 is solved; after that,
                                    // this tap only clicks.
                                    if (!Prog_Gimmic_Box1Clear_Flag)
                                    {
                                        Change_ViewSpotInit();

                                        ViewReturn = ViewSpot;

                                        Change_ViewSpot(5);

                                        colliderFlag = true;
                                        SoundManager.Instance.PlaySE(SE_KINUZURE);
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "move_view_6":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(6);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_KINUZURE);

                                    break;

                                case "move_view_7":

                                    // Same rule for view 7 and Box2: entry stops once
                                    // Prog_Gimmic_Box2Clear_Flag is set.
                                    if (!Prog_Gimmic_Box2Clear_Flag)
                                    {
                                        Change_ViewSpotInit();

                                        ViewReturn = ViewSpot;

                                        Change_ViewSpot(7);

                                        colliderFlag = true;
                                        SoundManager.Instance.PlaySE(SE_KINUZURE);
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "move_view_8":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(8);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_KINUZURE);

                                    break;

                                case "move_view_9":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(9);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_KINUZURE);

                                    break;

                                case "move_view_10":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(10);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_KINUZURE);

                                    break;

                                case "move_view_11":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(11);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_KINUZURE);

                                    break;

                                //ずらすどー
                                case "LBtn_view_0":
                                    // LBtn and RBtn rotate through views 0 to 3: RBtn goes 0 to 1
                                    // to 2 to 3 and back to 0, and LBtn goes the other way, so
                                    // LBtn_view_0 shows view 3. Each press also overwrites
                                    // ViewReturn with the view being left.
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(3);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_VIEWCHANGE);

                                    break;

                                case "RBtn_view_0":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(1);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_VIEWCHANGE);

                                    break;

                                case "LBtn_view_1":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(0);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_VIEWCHANGE);

                                    break;

                                case "RBtn_view_1":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(2);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_VIEWCHANGE);

                                    break;

                                case "LBtn_view_2":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(1);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_VIEWCHANGE);

                                    break;

                                case "RBtn_view_2":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(3);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_VIEWCHANGE);

                                    break;

                                case "LBtn_view_3":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(2);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_VIEWCHANGE);

                                    break;

                                case "RBtn_view_3":
                                    Change_ViewSpotInit();

                                    ViewReturn = ViewSpot;

                                    Change_ViewSpot(0);

                                    colliderFlag = true;
                                    SoundManager.Instance.PlaySE(SE_VIEWCHANGE);

                                    break;

                                //元ビューに戻る
                                case "Return_view_1":
                                    // Every Return_view_N tap does the same thing whatever N is:
                                    // ReturnView goes back to ViewReturn2 or ViewReturn and plays
                                    // SE_KINUZURE itself, so colliderFlag is not set here.
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_2":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_3":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_4":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_5":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_6":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_7":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_8":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_9":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_10":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_11":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_12":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_13":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_14":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_15":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_16":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_17":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                case "Return_view_18":
                                    Change_ViewSpotInit();

                                    ReturnView();

                                    break;

                                //アイテム獲得用

                                case "02_base2_2_Item0Not":
                                    // First tap on the hidden item overlay: mark item 0 as
                                    // obtained, show the overlay and lamp 0 in views 3 and 10, and
                                    // hand over the item through Dis_ItemGet; later taps only
                                    // click.
                                    if (Prog_Item0_Flag == false)
                                    {
                                        Prog_Item0_Flag = true;

                                        Obj_02_base2_2_Item0Not.GetComponent<Renderer>().enabled = true;

                                        Obj_03_base3_2_Lamp0.GetComponent<Renderer>().enabled = true;

                                        Obj_10_zoom6_2_Lamp0.GetComponent<Renderer>().enabled = true;

                                        Dis_ItemGet(0);
                                    }
                                    else
                                    {
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "01_base1_2_Item4Not":
                                    // Same pickup pattern for item 4, which lights lamp 4.
                                    if (Prog_Item4_Flag == false)
                                    {
                                        Prog_Item4_Flag = true;

                                        Obj_01_base1_2_Item4Not.GetComponent<Renderer>().enabled = true;

                                        Obj_03_base3_2_Lamp4.GetComponent<Renderer>().enabled = true;

                                        Obj_10_zoom6_2_Lamp4.GetComponent<Renderer>().enabled = true;

                                        Dis_ItemGet(4);
                                    }
                                    else
                                    {
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "MovieAD":
                                    //急遽追加
                                    if (Application.platform == RuntimePlatform.Android)
                                    {
                                        // Direct ad button: on Android and iPhone an interstitial
                                        // is shown and the raised AnGameMain_MovieAD count is
                                        // sent; other platforms only write a log line.
                                        GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();
                                        SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_MovieAD++;

                                        string AnGameMainEventName = "GameMain";

                                        Dictionary<string, object> AnGameMainParameters = new Dictionary<string, object>
                                         {
                                             { "AnGameMain_MovieAD",SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_MovieAD}
                                         };

                                        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName, AnGameMainParameters);
                                    }
                                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                                    {
                                        GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();
                                        SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_MovieAD++;

                                        string AnGameMainEventName = "GameMain";

                                        Dictionary<string, object> AnGameMainParameters = new Dictionary<string, object>
                                         {
                                             { "AnGameMain_MovieAD",SingletonMonoBehaviour<AnalyticsManager>.Instance.AnGameMain_MovieAD}
                                         };

                                        UnityEngine.Analytics.Analytics.CustomEvent(AnGameMainEventName, AnGameMainParameters);
                                    }
                                    else
                                    {
                                        Debug.Log("インタースティシャル広告実行タイミング");
                                    }

                                    break;

                                //パスワード入力部分
                                case "05_Number_0":

                                    // Digit dials for Box1: each tap plays SE_SWITCHON, adds one
                                    // to its digit with 9 wrapping to 0, shows the new digit on
                                    // Roll_Number and checks all four. Example: digits 5,2,4,4
                                    // plus a tap on 05_Number_2 give 5,2,5,4, which matches and
                                    // starts Box1Clear.
                                    if (!Prog_Gimmic_Box1Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box1Btn[0]++;
                                        if (Box1Btn[0] >= 10)
                                            Box1Btn[0] = 0;

                                        Obj_05_Number_0.GetComponent<Roll_Number>().SetNumber(Box1Btn[0]);

                                        Debug.Log("aaaaa:" + Box1Btn[0] + Box1Btn[1] + Box1Btn[2] + Box1Btn[3]);
                                        if (Box1Btn[0] == 5 && Box1Btn[1] == 2 && Box1Btn[2] == 5 && Box1Btn[3] == 4)
                                        {
                                            // StartCoroutine by name. Box1Clear sets
                                            // InputWait_Flag straight away, so no later tap can
                                            // repeat this match during its 0.65-second wait.
                                            StartCoroutine("Box1Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "05_Number_1":

                                    if (!Prog_Gimmic_Box1Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box1Btn[1]++;
                                        if (Box1Btn[1] >= 10)
                                            Box1Btn[1] = 0;

                                        Obj_05_Number_1.GetComponent<Roll_Number>().SetNumber(Box1Btn[1]);

                                        Debug.Log("aaaaa:" + Box1Btn[0] + Box1Btn[1] + Box1Btn[2] + Box1Btn[3]);
                                        // The same four-digit check runs in each dial's handler,
                                        // so whichever dial completes the combination starts the
                                        // coroutine.
                                        if (Box1Btn[0] == 5 && Box1Btn[1] == 2 && Box1Btn[2] == 5 && Box1Btn[3] == 4)
                                        {
                                            StartCoroutine("Box1Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "05_Number_2":

                                    if (!Prog_Gimmic_Box1Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box1Btn[2]++;
                                        if (Box1Btn[2] >= 10)
                                            Box1Btn[2] = 0;

                                        Obj_05_Number_2.GetComponent<Roll_Number>().SetNumber(Box1Btn[2]);

                                        Debug.Log("aaaaa:" + Box1Btn[0] + Box1Btn[1] + Box1Btn[2] + Box1Btn[3]);
                                        if (Box1Btn[0] == 5 && Box1Btn[1] == 2 && Box1Btn[2] == 5 && Box1Btn[3] == 4)
                                        {
                                            StartCoroutine("Box1Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "05_Number_3":

                                    if (!Prog_Gimmic_Box1Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box1Btn[3]++;
                                        if (Box1Btn[3] >= 10)
                                            Box1Btn[3] = 0;

                                        Obj_05_Number_3.GetComponent<Roll_Number>().SetNumber(Box1Btn[3]);

                                        Debug.Log("aaaaa:" + Box1Btn[0] + Box1Btn[1] + Box1Btn[2] + Box1Btn[3]);
                                        if (Box1Btn[0] == 5 && Box1Btn[1] == 2 && Box1Btn[2] == 5 && Box1Btn[3] == 4)
                                        {
                                            StartCoroutine("Box1Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "07_Number_0":
                                    // Box2's dials work like Box1's, with their own array;
                                    // Box2Clear starts when the digits read 5,9,1,6.
                                    if (!Prog_Gimmic_Box2Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box2Btn[0]++;
                                        if (Box2Btn[0] >= 10)
                                            Box2Btn[0] = 0;

                                        Obj_07_Number_0.GetComponent<Roll_Number>().SetNumber(Box2Btn[0]);

                                        Debug.Log("aaaaa:" + Box2Btn[0] + Box2Btn[1] + Box2Btn[2] + Box2Btn[3]);
                                        if (Box2Btn[0] == 5 && Box2Btn[1] == 9 && Box2Btn[2] == 1 && Box2Btn[3] == 6)
                                        {
                                            StartCoroutine("Box2Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "07_Number_1":
                                    if (!Prog_Gimmic_Box2Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box2Btn[1]++;
                                        if (Box2Btn[1] >= 10)
                                            Box2Btn[1] = 0;

                                        Obj_07_Number_1.GetComponent<Roll_Number>().SetNumber(Box2Btn[1]);

                                        Debug.Log("aaaaa:" + Box2Btn[0] + Box2Btn[1] + Box2Btn[2] + Box2Btn[3]);
                                        if (Box2Btn[0] == 5 && Box2Btn[1] == 9 && Box2Btn[2] == 1 && Box2Btn[3] == 6)
                                        {
                                            StartCoroutine("Box2Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "07_Number_2":
                                    if (!Prog_Gimmic_Box2Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box2Btn[2]++;
                                        if (Box2Btn[2] >= 10)
                                            Box2Btn[2] = 0;

                                        Obj_07_Number_2.GetComponent<Roll_Number>().SetNumber(Box2Btn[2]);

                                        Debug.Log("aaaaa:" + Box2Btn[0] + Box2Btn[1] + Box2Btn[2] + Box2Btn[3]);
                                        if (Box2Btn[0] == 5 && Box2Btn[1] == 9 && Box2Btn[2] == 1 && Box2Btn[3] == 6)
                                        {
                                            StartCoroutine("Box2Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "07_Number_3":
                                    if (!Prog_Gimmic_Box2Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box2Btn[3]++;
                                        if (Box2Btn[3] >= 10)
                                            Box2Btn[3] = 0;

                                        Obj_07_Number_3.GetComponent<Roll_Number>().SetNumber(Box2Btn[3]);

                                        Debug.Log("aaaaa:" + Box2Btn[0] + Box2Btn[1] + Box2Btn[2] + Box2Btn[3]);
                                        if (Box2Btn[0] == 5 && Box2Btn[1] == 9 && Box2Btn[2] == 1 && Box2Btn[3] == 6)
                                        {
                                            StartCoroutine("Box2Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "04_T0":
                                    if (!Prog_Gimmic_Box3Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        // Colour tiles cycle through seven states, with 6 wrapping
                                        // to 0. Going by the RGB values set below, 0 is white, 1
                                        // red, 2 green, 3 blue, 4 yellow, 5 magenta and 6 cyan.
                                        Box3Btn[0]++;
                                        if (Box3Btn[0] >= 7)
                                            Box3Btn[0] = 0;

                                        // Both copies of the tile get the same colour, so the two
                                        // places stay in step.
                                        switch (Box3Btn[0])
                                        {
                                            case 0:
                                                Obj_00_T0.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                                Obj_04_T0.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                                break;

                                            case 1:
                                                Obj_00_T0.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                                                Obj_04_T0.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                                                break;

                                            case 2:
                                                Obj_00_T0.GetComponent<SpriteRenderer>().color = new Color(0, 1, 0, 1);
                                                Obj_04_T0.GetComponent<SpriteRenderer>().color = new Color(0, 1, 0, 1);
                                                break;

                                            case 3:
                                                Obj_00_T0.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
                                                Obj_04_T0.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
                                                break;

                                            case 4:
                                                Obj_00_T0.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
                                                Obj_04_T0.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
                                                break;

                                            case 5:
                                                Obj_00_T0.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 1);
                                                Obj_04_T0.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 1);
                                                break;

                                            case 6:
                                                Obj_00_T0.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
                                                Obj_04_T0.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
                                                break;
                                        }

                                        // The check is repeated in every tile's handler, so
                                        // whichever tile completes the pattern starts Box3Clear.
                                        if (Box3Btn[0] == 0 && Box3Btn[1] == 4 && Box3Btn[2] == 3 && Box3Btn[3] == 1)
                                        {
                                            StartCoroutine("Box3Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "04_T1":
                                    if (!Prog_Gimmic_Box3Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box3Btn[1]++;
                                        if (Box3Btn[1] >= 7)
                                            Box3Btn[1] = 0;

                                        switch (Box3Btn[1])
                                        {
                                            case 0:
                                                Obj_00_T1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                                Obj_04_T1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                                break;

                                            case 1:
                                                Obj_00_T1.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                                                Obj_04_T1.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                                                break;

                                            case 2:
                                                Obj_00_T1.GetComponent<SpriteRenderer>().color = new Color(0, 1, 0, 1);
                                                Obj_04_T1.GetComponent<SpriteRenderer>().color = new Color(0, 1, 0, 1);
                                                break;

                                            case 3:
                                                Obj_00_T1.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
                                                Obj_04_T1.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
                                                break;

                                            case 4:
                                                Obj_00_T1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
                                                Obj_04_T1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
                                                break;

                                            case 5:
                                                Obj_00_T1.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 1);
                                                Obj_04_T1.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 1);
                                                break;

                                            case 6:
                                                Obj_00_T1.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
                                                Obj_04_T1.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
                                                break;
                                        }

                                        if (Box3Btn[0] == 0 && Box3Btn[1] == 4 && Box3Btn[2] == 3 && Box3Btn[3] == 1)
                                        {
                                            StartCoroutine("Box3Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "04_T2":
                                    if (!Prog_Gimmic_Box3Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box3Btn[2]++;
                                        if (Box3Btn[2] >= 7)
                                            Box3Btn[2] = 0;

                                        switch (Box3Btn[2])
                                        {
                                            case 0:
                                                Obj_00_T2.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                                Obj_04_T2.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                                break;

                                            case 1:
                                                Obj_00_T2.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                                                Obj_04_T2.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                                                break;

                                            case 2:
                                                Obj_00_T2.GetComponent<SpriteRenderer>().color = new Color(0, 1, 0, 1);
                                                Obj_04_T2.GetComponent<SpriteRenderer>().color = new Color(0, 1, 0, 1);
                                                break;

                                            case 3:
                                                Obj_00_T2.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
                                                Obj_04_T2.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
                                                break;

                                            case 4:
                                                Obj_00_T2.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
                                                Obj_04_T2.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
                                                break;

                                            case 5:
                                                Obj_00_T2.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 1);
                                                Obj_04_T2.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 1);
                                                break;

                                            case 6:
                                                Obj_00_T2.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
                                                Obj_04_T2.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
                                                break;
                                        }

                                        // The box opens when the tiles hold 0,4,3,1, that is
                                        // white, yellow, blue, red. Example: tiles at 0,4,2,1 and
                                        // one tap on 04_T2 make 0,4,3,1, which starts Box3Clear.
                                        if (Box3Btn[0] == 0 && Box3Btn[1] == 4 && Box3Btn[2] == 3 && Box3Btn[3] == 1)
                                        {
                                            StartCoroutine("Box3Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "04_T3":
                                    if (!Prog_Gimmic_Box3Clear_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box3Btn[3]++;
                                        if (Box3Btn[3] >= 7)
                                            Box3Btn[3] = 0;

                                        switch (Box3Btn[3])
                                        {
                                            case 0:
                                                Obj_00_T3.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                                Obj_04_T3.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                                break;

                                            case 1:
                                                Obj_00_T3.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                                                Obj_04_T3.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                                                break;

                                            case 2:
                                                Obj_00_T3.GetComponent<SpriteRenderer>().color = new Color(0, 1, 0, 1);
                                                Obj_04_T3.GetComponent<SpriteRenderer>().color = new Color(0, 1, 0, 1);
                                                break;

                                            case 3:
                                                Obj_00_T3.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
                                                Obj_04_T3.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
                                                break;

                                            case 4:
                                                Obj_00_T3.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
                                                Obj_04_T3.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
                                                break;

                                            case 5:
                                                Obj_00_T3.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 1);
                                                Obj_04_T3.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 1);
                                                break;

                                            case 6:
                                                Obj_00_T3.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
                                                Obj_04_T3.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
                                                break;
                                        }

                                        if (Box3Btn[0] == 0 && Box3Btn[1] == 4 && Box3Btn[2] == 3 && Box3Btn[3] == 1)
                                        {
                                            StartCoroutine("Box3Clear");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "10_Number_0":
                                    // A door dial turns only while the door is still shut and its
                                    // matching item has been obtained; with item 0 missing, a tap
                                    // on 10_Number_0 only clicks.
                                    if (!Prog_Gimmic_DoorOpen1_Flag && Prog_Item0_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box4Btn[0]++;
                                        // Door digits run from 0 to 7, so a tap on 7 wraps to 0.
                                        if (Box4Btn[0] >= 8)
                                            Box4Btn[0] = 0;

                                        Obj_10_Number_0.GetComponent<Roll_Number>().SetNumber(Box4Btn[0]);

                                        Debug.Log("aaaaa:" + Box4Btn[0] + Box4Btn[1] + Box4Btn[2] + Box4Btn[3] +
                                                  Box4Btn[4]);
                                        // All five digits have to be 5; each starts at 0, so every
                                        // dial needs five taps.
                                        if (Box4Btn[0] == 5 && Box4Btn[1] == 5 && Box4Btn[2] == 5 && Box4Btn[3] == 5 &&
                                            Box4Btn[4] == 5)
                                        {
                                            StartCoroutine("GameClear1");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "10_Number_1":
                                    // Dial 1 needs Prog_Item1_Flag, which Box1Clear sets.
                                    if (!Prog_Gimmic_DoorOpen1_Flag && Prog_Item1_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box4Btn[1]++;
                                        if (Box4Btn[1] >= 8)
                                            Box4Btn[1] = 0;

                                        Obj_10_Number_1.GetComponent<Roll_Number>().SetNumber(Box4Btn[1]);

                                        Debug.Log("aaaaa:" + Box4Btn[0] + Box4Btn[1] + Box4Btn[2] + Box4Btn[3] +
                                                  Box4Btn[4]);
                                        if (Box4Btn[0] == 5 && Box4Btn[1] == 5 && Box4Btn[2] == 5 && Box4Btn[3] == 5 &&
                                            Box4Btn[4] == 5)
                                        {
                                            StartCoroutine("GameClear1");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "10_Number_2":
                                    // Dial 2 needs the item that Box2Clear hands over.
                                    if (!Prog_Gimmic_DoorOpen1_Flag && Prog_Item2_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box4Btn[2]++;
                                        if (Box4Btn[2] >= 8)
                                            Box4Btn[2] = 0;

                                        Obj_10_Number_2.GetComponent<Roll_Number>().SetNumber(Box4Btn[2]);

                                        Debug.Log("aaaaa:" + Box4Btn[0] + Box4Btn[1] + Box4Btn[2] + Box4Btn[3] +
                                                  Box4Btn[4]);
                                        if (Box4Btn[0] == 5 && Box4Btn[1] == 5 && Box4Btn[2] == 5 && Box4Btn[3] == 5 &&
                                            Box4Btn[4] == 5)
                                        {
                                            StartCoroutine("GameClear1");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "10_Number_3":
                                    // Dial 3 needs the item that Box3Clear hands over.
                                    if (!Prog_Gimmic_DoorOpen1_Flag && Prog_Item3_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box4Btn[3]++;
                                        if (Box4Btn[3] >= 8)
                                            Box4Btn[3] = 0;

                                        Obj_10_Number_3.GetComponent<Roll_Number>().SetNumber(Box4Btn[3]);

                                        Debug.Log("aaaaa:" + Box4Btn[0] + Box4Btn[1] + Box4Btn[2] + Box4Btn[3] +
                                                  Box4Btn[4]);
                                        if (Box4Btn[0] == 5 && Box4Btn[1] == 5 && Box4Btn[2] == 5 && Box4Btn[3] == 5 &&
                                            Box4Btn[4] == 5)
                                        {
                                            StartCoroutine("GameClear1");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                case "10_Number_4":
                                    // Dial 4 needs item 4 from the 01_base1_2_Item4Not pickup.
                                    if (!Prog_Gimmic_DoorOpen1_Flag && Prog_Item4_Flag)
                                    {
                                        SoundManager.Instance.PlaySE(SE_SWITCHON);

                                        Box4Btn[4]++;
                                        if (Box4Btn[4] >= 8)
                                            Box4Btn[4] = 0;

                                        Obj_10_Number_4.GetComponent<Roll_Number>().SetNumber(Box4Btn[4]);

                                        Debug.Log("aaaaa:" + Box4Btn[0] + Box4Btn[1] + Box4Btn[2] + Box4Btn[3] +
                                                  Box4Btn[4]);
                                        if (Box4Btn[0] == 5 && Box4Btn[1] == 5 && Box4Btn[2] == 5 && Box4Btn[3] == 5 &&
                                            Box4Btn[4] == 5)
                                        {
                                            StartCoroutine("GameClear1");
                                        }
                                    }
                                    else
                                    {
                                        //開かない音
                                        SoundManager.Instance.PlaySE(SE_CLICK);
                                    }

                                    break;

                                default:
                                    // Any other collider name only gives a click.
                                    SoundManager.Instance.PlaySE(SE_CLICK);

                                    break;
                            }
                        }
                        else //UI反応ないとこ
                        {
                            // Taps on empty space click, except while a description is open.
                            if (!DescriptionFlag)
                            {
                                SoundManager.Instance.PlaySE(SE_CLICK);
                            }
                        }
                    }
                    else //アイテム見てるとこ
                    {
                        // Item window open: scene objects are not dispatched at all. Only item
                        // icons under the pointer matter, and anything else closes the window.
                        aTapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                        //Raycast すればいらない処理だから、あんまり使わない方が良さそうな処理

                        Collider2D[] colliderArr = Physics2D.OverlapPointAll(aTapPoint);

                        var colliderArrItemSelect = false;
                        bool colliderArrItemOut = false;
                        bool colliderArrItemNow = false;

                        var colliderArrItemSelectFlag = false;

                        if (colliderArr.Length >= 1)
                        {
                            for (int i = 0; i < colliderArr.Length; i++)
                            {
                            }

                            //拡大処理発生確率を下げる
                            if (colliderArrItemSelect == false && colliderArrItemNow == false)
                            {
                                // First pass: if the enlarged item's own icon is under the
                                // pointer, the tap only clicks and the window stays open. Example:
                                // item 2 is enlarged and a tap on itemget2 plays SE_CLICK and does
                                // nothing else.
                                for (int i = 0; i < colliderArr.Length; i++)
                                {
                                    for (int j = 0; j < ITEM_MAX; j++)
                                    {
                                        if (j == ItemSelectBig_Flag)
                                        {
                                            if (colliderArr[i].name == "itemget" + j.ToString())
                                            {
                                                colliderArrItemSelect = true;

                                                SoundManager.Instance.PlaySE(SE_CLICK);

                                                Debug.Log("なにもない:" + colliderArr[i].name + "　だびでああ:" + j.ToString());

                                                break;
                                            }
                                        }
                                    }

                                    if (colliderArrItemSelect)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (colliderArrItemSelect == false && colliderArrItemSelectFlag == false && colliderArrItemOut == false)
                            {
                                // Second pass: the first collider named itemget0 to itemget4 goes
                                // to Dis_ItemSelect, which may select that item, move the
                                // enlargement onto it, or close the window.
                                for (int i = 0; i < colliderArr.Length; i++)
                                {
                                    for (int j = 0; j < ITEM_MAX; j++)
                                    {
                                        if (colliderArr[i].name == "itemget" + j.ToString())
                                        {
                                            Dis_ItemSelect(j);

                                            colliderArrItemSelectFlag = true;
                                            break;
                                        }
                                    }

                                    if (colliderArrItemSelectFlag)
                                    {
                                        break;
                                    }
                                }
                            }

                            // No item icon was hit, so the window closes around the enlarged item,
                            // which gets its position, scale and sorting order back.
                            if (colliderArrItemSelect == false && colliderArrItemSelectFlag == false && colliderArrItemOut == false && colliderArrItemNow == false)
                            {
                                Dis_ItemWindow_Close(ItemSelectBig_Flag);
                                Debug.Log("アイテムひっこめ１" + "　ItemSelectBig_Flag:" + ItemSelectBig_Flag + "　ItemSelect_Flag" + ItemSelect_Flag);
                            }
                        }
                        else//なにもないとこ
                        {
                            // A tap on no collider at all also closes the window.
                            Dis_ItemWindow_Close(ItemSelectBig_Flag);
                            Debug.Log("アイテムひっこめ２" + "　ItemSelectBig_Flag:" + ItemSelectBig_Flag + "　ItemSelect_Flag" + ItemSelect_Flag);
                        }
                    }

                    // Cleared after the first accepted tap that follows an item gain, so later
                    // openings of the window play SE_CLICK again.
                    if (FirstItemGet_Flag)
                    {
                        FirstItemGet_Flag = false;
                    }
                }
            }
        }
    }

    //Touchを終了した際呼ばれる
    private void OnTouchEnd(object sender, CustomInputEventArgs e)
    {
    }

    private IEnumerator Box1Clear()
    {
        // Blocks taps, plays the opening sound and waits 0.65 seconds. Then it shows the open box
        // and lamp 1 in views 3 and 10, sets the solved and item flags, returns to the view the
        // player came from and hands over item 1.
        InputWait_Flag = true;
        //各ギミック演出
        SoundManager.Instance.PlaySE(11);

        yield return new WaitForSeconds(0.65f);

        Obj_00_base0_2_Box1Open.GetComponent<Renderer>().enabled = true;

        Obj_03_base3_2_Lamp1.GetComponent<Renderer>().enabled = true;

        Obj_10_zoom6_2_Lamp1.GetComponent<Renderer>().enabled = true;

        // The solved flag is set only after the wait; until then, taps are kept out by
        // InputWait_Flag rather than by this flag.
        Prog_Gimmic_Box1Clear_Flag = true;

        Prog_Item1_Flag = true;

        Change_ViewSpotInit();

        // Goes back to the view stored in ViewReturn when the player entered; the item window then
        // opens on top through Dis_ItemGet.
        ReturnView();

        Dis_ItemGet(1);

        // InputWait_Flag is cleared last, after the item window is open, so the next tap lands in
        // the item-window branch of OnTouchEV.
        InputWait_Flag = false;
    }

    private IEnumerator Box2Clear()
    {
        InputWait_Flag = true;
        // Same steps as Box1Clear with a 0.75-second wait, Box2's overlay and lamp 2, then item 2.
        SoundManager.Instance.PlaySE(SE_R2BOXOPEN);

        yield return new WaitForSeconds(0.75f);

        Obj_02_base2_2_Box2Open.GetComponent<Renderer>().enabled = true;

        Obj_03_base3_2_Lamp2.GetComponent<Renderer>().enabled = true;

        Obj_10_zoom6_2_Lamp2.GetComponent<Renderer>().enabled = true;

        Prog_Gimmic_Box2Clear_Flag = true;

        Prog_Item2_Flag = true;

        Change_ViewSpotInit();

        ReturnView();

        Dis_ItemGet(2);

        InputWait_Flag = false;
    }

    private IEnumerator Box3Clear()
    {
        InputWait_Flag = true;
        // Same steps with a 0.85-second wait: the refrigerator overlay is shown in two places and
        // lamp 3 is lit, then item 3 is handed over.
        SoundManager.Instance.PlaySE(13);

        yield return new WaitForSeconds(0.85f);

        Obj_00_base0_2_RefrigeratorOpen.GetComponent<Renderer>().enabled = true;

        Obj_03_base3_2_RefrigeratorOpen.GetComponent<Renderer>().enabled = true;

        Obj_03_base3_2_Lamp3.GetComponent<Renderer>().enabled = true;

        Obj_10_zoom6_2_Lamp3.GetComponent<Renderer>().enabled = true;

        Prog_Gimmic_Box3Clear_Flag = true;

        Prog_Item3_Flag = true;

        Change_ViewSpotInit();

        ReturnView();

        Dis_ItemGet(3);

        InputWait_Flag = false;
    }

    private IEnumerator GameClear1()
    {
        // Door opening. The solved flag is set before the first wait so further door taps only
        // click. After 1.4 s the open-door overlay shows and the view returns; 2.5 s later
        // EndingFlag1 lets Update start the ending; input is unblocked 2 s after that.
        InputWait_Flag = true;
        Prog_Gimmic_DoorOpen1_Flag = true;

        SoundManager.Instance.PlaySE(24);

        yield return new WaitForSeconds(1.4f);

        Obj_03_base3_3.GetComponent<Renderer>().enabled = true;

        Change_ViewSpotInit();

        ReturnView();

        yield return new WaitForSeconds(2.5f);

        // Update sees this flag on its next frame and, guarded by OnDisStopFlag, calls
        // PlayBGM_Fade(2) and schedules LoadEnding.
        UIObj.GetComponent<StartOptions>().EndingFlag1 = true;
        yield return new WaitForSeconds(2f);

        InputWait_Flag = false;
    }

    //ビューオブジェクトの初期化
    private void Change_ViewSpotInit()
    {
    }

    //ビューオブジェクトの表示変更
    private void Change_ViewSpot(int odd_ViewSpot)
    {
        // Deactivates all twelve views and then activates only the requested one, so exactly one
        // view is active afterwards; the index has to be 0 to 11 for the Views lookup.
        for (int i = 0; i <= VIEW_MAX; i++)
        {
            Views[i].SetActive(false);
        }

        Views[odd_ViewSpot].SetActive(true);

        //現在の視点
        ViewSpot = odd_ViewSpot;

        Debug.Log("現在の視点:" + ViewSpot);
    }

    private void Dis_ItemGet(int ItemNumber)
    {
        // Marks the item as owned, which lets Update show its icon, and makes it both the selected
        // and the enlarged item. FirstItemGet_Flag is set so that opening the window does not
        // click.
        ItemGet_Flag[ItemNumber] = 1;

        //拡大要注意
        ItemSelect_Flag = ItemNumber;

        ItemSelectBig_Flag = ItemNumber;

        FirstItemGet_Flag = true; //フラグのチェックしとらんから要注意

        // With the window closed, ItemSelect_Flag now equals ItemNumber, so Dis_ItemSelect takes
        // its already-selected branch and calls Dis_ItemWindowRun, enlarging the new item straight
        // away.
        Dis_ItemSelect(ItemNumber);//表示画像切り替え

        // SE_ITEMGET plays after the window has opened, and FirstItemGet_Flag kept the click from
        // sounding before it.
        SoundManager.Instance.PlaySE(SE_ITEMGET);
    }

    //スワイプ・フリック判定
    private void OnSwipe(object sender, CustomInputEventArgs e)
    {
        // Formats the swipe's screen position and movement, rounded to whole pixels, only while
        // input is not blocked.
        if (!InputWait_Flag && !UIObj.GetComponent<StartOptions>().InputWait_UI_Flag)
        {
            string s = string.Format("OnSwipe Pos[{0},{1}] Move[{2},{3}]",
                e.Input.ScreenPosition.x.ToString("0"),
                e.Input.ScreenPosition.y.ToString("0"),
                e.Input.DeltaPosition.x.ToString("0"),
                e.Input.DeltaPosition.y.ToString("0")
            );
        }
    }

    //フリック開始時
    private void OnFlickStart(object sender, FlickEventArgs e)
    {
    }

    //フリック結果｜ここで視点移動ってのがええんやろな
    private void OnFlickComplete(object sender, FlickEventArgs e)
    {
        // While input is allowed, logs the flick's direction, plus its speed, acceleration and
        // elapsed time to three decimals, and clears FlickFlag so that taps are taken again.
        if (!InputWait_Flag && !UIObj.GetComponent<StartOptions>().InputWait_UI_Flag)
        {
            string s = string.Format("OnFlickComplete [{0}] Speed[{1}] Accel[{2}] ElapseTime[{3}]",
                e.Direction.ToString(),
                e.Speed.ToString("0.000"),
                e.Acceleration.ToString("0.000"),
                e.ElapsedTime.ToString("0.000")
            );
            Debug.Log(s);

            FlickFlag = false;
        }
    }

    private void ViewSwitching(FlickEventArgs e)
    {
    }

    //フリック結果（仮）
    //今は、ViewRetornが-1かそうじゃないかで判定を分けている（キャラない時、ある時）

    private void ViewSwitching_Touch(string S)
    {
        // "Bottom" jumps straight to view 0 with SE_VIEWCHANGE and stores no return view.
        if (S == "Bottom")
        {
            Debug.Log("aaa");
            ViewSpot = 0;
            SoundManager.Instance.PlaySE(SE_VIEWCHANGE);

            Change_ViewSpot(ViewSpot);
        }
        else
        {
            if (ViewReturn != -1)
            {
                bool n = false;

                if (n == true)
                {
                    ReturnView();
                }
            }

            return;
        }
    }

    private void ReturnView()
    {
        //ReturnViewを２つ用意したのは視点移動後にもとの視点へ戻る処理をあえて２つに分けた。
        //用意していないと少し分かりにくくする可能性があるユーザーもいるのではないかと思ったから保険をかけた感じで２つとも用意しています

        if (ViewReturn2 != -1)
        {
            // ViewReturn2 takes priority when it is set, and whichever slot is used is reset to
            // -1, so each stored view is returned to once. Example: ViewReturn 3 and ViewReturn2
            // -1 show view 3 and leave ViewReturn at -1.
            ViewSpot = ViewReturn2;
            ViewReturn2 = -1;
        }
        else
        {
            ViewSpot = ViewReturn;
            ViewReturn = -1;
        }

        // Change_ViewSpot needs a valid index, so a return relies on a view having been stored in
        // one of the two slots.
        Change_ViewSpot(ViewSpot);
        SoundManager.Instance.PlaySE(SE_KINUZURE);
    }

    /// <summary>
    /// Works out what an icon tap means from ItemWindow_Flag, ownership and ItemSelect_Flag. Icons
    /// that are not selected are dimmed to alpha 0.37, and the selected one is drawn at full alpha.
    /// </summary>
    private void Dis_ItemSelect(int IG_Flag)
    {
        if (ItemWindow_Flag)//拡大しているとき
        {
            // Window open and the icon is owned: either make it the selected item or, if it is
            // already selected, move the enlargement onto it.
            if (ItemGet_Flag[IG_Flag] != 0)//持っているアイテム画像をタップ
            {
                if (ItemSelect_Flag != IG_Flag)//画像に表示しているアイテムではないとき
                {
                    // Picking a different item also keeps the enlarged one at full alpha, so two
                    // icons are bright. Example: item 1 is enlarged and a tap on owned item 3 sets
                    // ItemSelect_Flag to 3, leaving icons 1 and 3 bright and the others dim.
                    ItemSelect_Flag = IG_Flag;
                    SoundManager.Instance.PlaySE(SE_ITEMSELECT);
                    Debug.Log("アイテム拡大中の選択アイテム:" + ItemSelect_Flag);
                    for (var i = 0; i < ITEM_MAX; i++)
                    {
                        ItemGets[i].GetComponent<SpriteRenderer>().color =
                           new Color(1f, 1f, 1f, 0.37f);
                    }
                    ItemGets[IG_Flag].GetComponent<SpriteRenderer>().color =
                           new Color(1f, 1f, 1f, 1f);
                    ItemGets[ItemSelectBig_Flag].GetComponent<SpriteRenderer>().color =
                           new Color(1f, 1f, 1f, 1f);
                }
                else
                {
                    //元の処理のままだと、拡大を引っ込める音が先に鳴るから
                    ItemSelectBigSENot_Flag = true;
                    // Dis_ItemWindow_Close overwrites ItemSelect_Flag with the enlarged index, so
                    // the selection is saved and restored around the call. ItemSelectBigSENot_Flag
                    // stops the close click, leaving only the one from Dis_ItemWindowRun.
                    var ItemSelect_Flag_Odd = ItemSelect_Flag;
                    Dis_ItemWindow_Close(ItemSelectBig_Flag);//閉じた後に表示画像変更

                    ItemSelect_Flag = ItemSelect_Flag_Odd;

                    Dis_ItemWindowRun(IG_Flag);
                    Debug.Log("別アイテム拡大　ItemSelect_Flag:" + ItemSelect_Flag + "ItemSelectBig_Flag" + ItemSelectBig_Flag);
                }
            }
            else
            {
                Debug.Log(ItemSelect_Flag + "アイテムゲットしてないと拡大画面を引っ込める:" + ItemGet_Flag[IG_Flag] + " IG:" + IG_Flag);
                // Tapping an icon that is not owned while the window is open only closes the
                // window.
                Dis_ItemWindow_Close(ItemSelectBig_Flag);
            }
        }
        else
        {
            // Window closed: a tap on the selected item opens the window, a tap on another owned
            // item selects it, and a tap on an item that is not owned does nothing.
            if (ItemSelect_Flag == IG_Flag)//拡大してないとき
            {
                Debug.Log("ろろろろ");
                Dis_ItemWindowRun(IG_Flag);
            }
            else
            {

                if (ItemGet_Flag[IG_Flag] != 0)
                {
                    ItemSelect_Flag = IG_Flag;
                    SoundManager.Instance.PlaySE(SE_ITEMSELECT);
                    Debug.Log("選択アイテム:" + ItemSelect_Flag);
                    for (var i = 0; i < ITEM_MAX; i++)
                    {
                        ItemGets[i].GetComponent<SpriteRenderer>().color =
                            new Color(1f, 1f, 1f, 0.37f);
                    }

                    ItemGets[IG_Flag].GetComponent<SpriteRenderer>().color =
                        new Color(1f, 1f, 1f, 1f);
                }
            }
        }
    }

    private void Dis_ItemWindowRun(int IG_Flag)
    {
        // The click sound is skipped when the window is opened by an item pickup.
        if (!FirstItemGet_Flag)
        {
            SoundManager.Instance.PlaySE(SE_CLICK);
        }

        for (var i = 0; i < ITEM_MAX; i++)
        {
            ItemGets[i].GetComponent<SpriteRenderer>().color =
                new Color(1f, 1f, 1f, 0.37f);
        }

        ItemGets[IG_Flag].GetComponent<SpriteRenderer>().color =
            new Color(1f, 1f, 1f, 1f);

        // ItemWindow_Flag switches OnTouchEV into its item-window branch until
        // Dis_ItemWindow_Close clears it.
        ItemWindow_Flag = true;

        ItemSelectBig_Flag = IG_Flag;

        // The window panel is shown and hidden only through CanvasRenderer alpha; the object stays
        // active, so GameObject.Find can locate it on every call.
        GameObject.Find("ItemWindow").GetComponent<CanvasRenderer>().SetAlpha(255f);
        Debug.Log("アイテム拡大：" + ItemSelectBig_Flag);

        // The icon's position and scale are saved before it is moved to (0, 1, 0) at scale 1 and
        // drawn at sorting order 18; Dis_ItemWindow_Close puts the saved values back.
        Odd_ItemGets_Pos = ItemGets[IG_Flag].GetComponent<Transform>().position;
        Odd_ItemGets_Scale = ItemGets[IG_Flag].GetComponent<Transform>().localScale;

        ItemGets[IG_Flag].GetComponent<Transform>().position =
            new Vector3(0, 1, 0);
        ItemGets[IG_Flag].GetComponent<Transform>().localScale =
            new Vector3(1, 1, 1);

        ItemGets[IG_Flag].GetComponent<Renderer>().sortingOrder = 18;
    }

    private void Dis_ItemWindow_Close(int IG_Flag)
    {
        // On closing, ItemSelect_Flag is pointed at the item that was enlarged, so that item stays
        // selected after the window shuts.
        ItemWindow_Flag = false;

        if (ItemSelect_Flag != ItemSelectBig_Flag)
        {
            ItemSelect_Flag = ItemSelectBig_Flag;
        }

        // The sound suppression lasts for one close only, because the flag is reset right after it
        // is read.
        if (ItemSelectBigSENot_Flag == false)
        {
            SoundManager.Instance.PlaySE(SE_CLICK);
        }

        ItemSelectBigSENot_Flag = false;
        // ItemSelectBig_Flag is cleared before the icon is restored, but the restore uses the
        // IG_Flag argument, so callers pass in the enlarged index they read before this call.
        ItemSelectBig_Flag = -1;

        GameObject.Find("ItemWindow").GetComponent<CanvasRenderer>().SetAlpha(0f);

        ItemGets[IG_Flag].GetComponent<Transform>().position = Odd_ItemGets_Pos;
        ItemGets[IG_Flag].GetComponent<Transform>().localScale = Odd_ItemGets_Scale;
        // Sorting order 40 is set on the restored icon, whatever order it had before it was
        // enlarged.
        ItemGets[IG_Flag].GetComponent<Renderer>().sortingOrder = 40;

        // Every icon is dimmed except the one that was enlarged, which stays bright as the
        // selection.
        for (var i = 0; i < ITEM_MAX; i++)
        {
            ItemGets[i].GetComponent<SpriteRenderer>().color =
                new Color(1f, 1f, 1f, 0.37f);
        }

        ItemGets[IG_Flag].GetComponent<SpriteRenderer>().color =
            new Color(1f, 1f, 1f, 1f);

        Debug.Log("アイテム拡大を引っ込める処理実行");
    }
}
