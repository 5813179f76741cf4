/*
 * Runs the in-game pause and options menu. Update watches the Cancel button and a pause-request
 * flag on the StartOptions component of the object named UI, and DoPause and UnPause switch
 * Time.timeScale, the pause panel and that component's input-wait flag together. At Start, when
 * the device reports a connection, a coroutine posts to a server and parses the JSON reply into
 * GetServerDatas. Dis_NewReleaseDialog later reads that reply to show a localized dialog that
 * opens a store link. The hint, save, more-apps and advertisement handlers show dialogs,
 * interstitial ads or links, and raise counters on AnalyticsManager before sending each new total
 * as an analytics event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
//解析用ライブラリ
using UnityEngine.Analytics; 

public class Pause : MonoBehaviour
{
	/// <summary>
	/// Holds name, sex, age, weight and birthday. No code in this class creates or reads it.
	/// </summary>
	[System.Serializable]
	public class Item
	{
		//↑は本来publicは書かなくても良いが、JsonUtility.FromJson<T>内でpublicでないと参照できないのでこのように記載する。
		public string name;
		public string sex;
		public int age;
		public int weight;
		public string birthday;
	}

	/// <summary>
	/// Target shape for the server JSON. JsonUtility fills fields whose names match keys in the
	/// reply, and any field without a matching key stays null. The language suffixes are ja, en,
	/// ko, zh_CN, zh_TW, th, ru and pt_BR, and each suffix has a title, a content, a Yes label and
	/// a No label.
	/// </summary>
	[System.Serializable]
	public class GetServerData
	{
		/// <summary>
		/// Only the exact string OK lets Dis_NewReleaseDialog show the dialog. Null skips the whole
		/// check, and any other value skips the dialog but still reaches the log line.
		/// </summary>
		public string GetData_Flag;

		//ニューリリースダイアログボックス用
		public string SetDiaL_NewReleaseBundle;
		public string SetDiaL_iOS_NewReleaseURL;
		public string SetDiaL_Android_NewReleaseURL;
		public string SetDiaL_NewReleaseSelectWordTitle_ja;
		public string SetDiaL_NewReleaseSelectWordContent_ja;
		public string SetDiaL_NewReleaseSelectWordYes_ja;
		public string SetDiaL_NewReleaseSelectWordNo_ja;

		public string SetDiaL_NewReleaseSelectWordTitle_en;
		public string SetDiaL_NewReleaseSelectWordContent_en;
		public string SetDiaL_NewReleaseSelectWordYes_en;
		public string SetDiaL_NewReleaseSelectWordNo_en;

		public string SetDiaL_NewReleaseSelectWordTitle_ko;
		public string SetDiaL_NewReleaseSelectWordContent_ko;
		public string SetDiaL_NewReleaseSelectWordYes_ko;
		public string SetDiaL_NewReleaseSelectWordNo_ko;

		public string SetDiaL_NewReleaseSelectWordTitle_zh_CN;
		public string SetDiaL_NewReleaseSelectWordContent_zh_CN;
		public string SetDiaL_NewReleaseSelectWordYes_zh_CN;
		public string SetDiaL_NewReleaseSelectWordNo_zh_CN;

		public string SetDiaL_NewReleaseSelectWordTitle_zh_TW;
        public string SetDiaL_NewReleaseSelectWordContent_zh_TW;
        public string SetDiaL_NewReleaseSelectWordYes_zh_TW;
        public string SetDiaL_NewReleaseSelectWordNo_zh_TW;

		public string SetDiaL_NewReleaseSelectWordTitle_th;
        public string SetDiaL_NewReleaseSelectWordContent_th;
        public string SetDiaL_NewReleaseSelectWordYes_th;
        public string SetDiaL_NewReleaseSelectWordNo_th;

		public string SetDiaL_NewReleaseSelectWordTitle_ru;
        public string SetDiaL_NewReleaseSelectWordContent_ru;
        public string SetDiaL_NewReleaseSelectWordYes_ru;
        public string SetDiaL_NewReleaseSelectWordNo_ru;

		public string SetDiaL_NewReleaseSelectWordTitle_pt_BR;
        public string SetDiaL_NewReleaseSelectWordContent_pt_BR;
        public string SetDiaL_NewReleaseSelectWordYes_pt_BR;
        public string SetDiaL_NewReleaseSelectWordNo_pt_BR;
	
	}

	/// <summary>
	/// Taken from this same GameObject in Awake. DoPause and UnPause show and hide the pause panel
	/// through it.
	/// </summary>
	private ShowPanels showPanels;
	/// <summary>
	/// True from DoPause until UnPause. Update reads it to decide whether Cancel pauses or resumes.
	/// </summary>
	private bool isPaused;          //ポーズ画面
	/// <summary>
	/// StartOptions on this GameObject. Its inMainMenu value blocks the Cancel toggle while the
	/// main menu is open.
	/// </summary>
	private StartOptions startScript;   //タイトル画面かどうかの判定
	/// <summary>
	/// Copied from AdWaitTime_Base in Start. OptionsMoreApps compares it with realtimeSinceStartup,
	/// so it is a count of seconds since the app started.
	/// </summary>
	private float AdWaitTime;           //UnityAdsリクスエス猶予時間
    /// <summary>
    /// Found by name once, in Awake. Start, Update, DoPause and UnPause all reach StartOptions
    /// through this reference, not through startScript.
    /// </summary>
    private GameObject UIObj;           //UIオブジェクト挿入用
    /// <summary>
    /// Shared by Hint01 to Hint04. The first submit in any of them shows an ad and sets this flag,
    /// so later submits in any hint skip the ad for the life of this component.
    /// </summary>
    private bool HintAd_Flag;           //１回だけ実行させる
    public GetServerData GetServerDatas;

    /// <summary>
    /// Awake runs before any Start, so UIObj is already set when Start reads AdWaitTime_Base
    /// through it.
    /// </summary>
    void Awake()
    {
        showPanels = GetComponent<ShowPanels>();
        startScript = GetComponent<StartOptions>();

        UIObj = GameObject.Find("UI");
    }

	/// <summary>
	/// Starts the fetch only when reachability is not NotReachable. When offline, no request is
	/// made and no retry is scheduled here, so GetServerDatas keeps whatever value it already had.
	/// </summary>
	void Start()
	{
		AdWaitTime = UIObj.GetComponent<StartOptions>().AdWaitTime_Base;

		//通信状態がオフラインではない場合
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			//ServerGetDataを取得
			StartCoroutine(Dis_GetServerData());
		}
	}

    //=====================================================================================
    //データを取得、保存
    //=====================================================================================
    //====================================================
    //ServerGetData
    //====================================================
	private IEnumerator Dis_GetServerData()
    {
        //通信先のURL
		string url = "https://game-server.example/_esc/GetServerData.php?KeyWords=get_server_data";

        //送信データを格納するフォーム
        WWWForm wwwForm = new WWWForm();

        //フォームに格納するデータを用意
        wwwForm.AddField("keyword", "get_server_data");

        //通信開始
        WWW resultWWW = new WWW(url, wwwForm);
        // Suspends the coroutine until the WWW request has finished, whether it succeeded or
        // failed.
        yield return resultWWW;

        // A failed request has no data to read; GetServerDatas keeps its prior value.
        if (!string.IsNullOrEmpty(resultWWW.error))
        {
            Debug.LogError(resultWWW.error);
            resultWWW.Dispose();
            yield break;
        }

        Debug.Log(resultWWW.text);
		// Escape sequences in the Json data are decoded by JsonUtility itself.
		string decoded_text = resultWWW.text;
		// The body is held in a local string before Dispose, so every step below reads that string
		// and not the disposed request.
		resultWWW.Dispose();

		Debug.Log("decoded_text:" + decoded_text);
		//デコードしたデータをJsonUtilityが解釈できるように整形しているだけです。整形しない場合引数nullのエラーが発生致します。
		//サーバー上に.phpから出力したjsonファイルをunityに解析させる処理
		string GetDataJson = decoded_text.Replace("\uFEFF{", "{");
		// If the request never returns, parsing fails or the data is null, GetServerDatas keeps its
		// prior value, so GameMain and Dis_NewReleaseDialog can read it without a null check.
		GetServerDatas = JsonUtility.FromJson<GetServerData>(GetDataJson) ?? GetServerDatas;
    }

    /// <summary>
    /// Public coroutine that this class never starts itself. It waits 6.5 seconds of scaled time,
    /// so the wait does not advance while DoPause holds timeScale at 0. It then reads
    /// GetServerDatas once: if the fetch finishes later than that, the values present at that
    /// moment are used. Next it picks a URL by platform and texts by system language, and shows a
    /// Yes/No dialog.
    /// </summary>
    public IEnumerator Dis_NewReleaseDialog()
    {
        // Each of these keeps the literal text null when no branch below replaces it. On the
        // Windows player the URL keeps it, and for a system language not listed below the title,
        // content and Yes/No labels keep it, which is the text the dialog then shows.
        string NewReleaseURL = "null";
		string NewReleaseSelectWordTitle = "null";
		string NewReleaseSelectWordContent = "null";
		string NewReleaseSelectWordYes = "null";
		string NewReleaseSelectWordNo = "null";

		yield return new WaitForSeconds(6.5f);

		//通信状態がオフラインではない場合
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
			// A null flag skips everything below, including the log line.
			if (GetServerDatas.GetData_Flag != null)
			{
				//フラグがOKの場合に実行ッ！
				if (GetServerDatas.GetData_Flag == "OK")
				{

					//ニューリリースチェック--------
					if (Application.platform == RuntimePlatform.Android)
					{
						NewReleaseURL = GetServerDatas.SetDiaL_Android_NewReleaseURL;
					}
					else if (Application.platform == RuntimePlatform.IPhonePlayer)
					{
						NewReleaseURL = GetServerDatas.SetDiaL_iOS_NewReleaseURL;
					}
					else if (Application.platform == RuntimePlatform.WindowsPlayer)
					{
						
					}
					else
					{
						// Every platform other than Android, iPhone and the Windows player, for
						// example the editor, gets this fixed string as the URL.
						NewReleaseURL = "Hogegege"; //どんなOSかよッ!
					}
					//---------------------------

					//ダイアログ記述言語チェック--------
					if (Application.systemLanguage == SystemLanguage.Japanese)
					{
						NewReleaseSelectWordTitle = GetServerDatas.SetDiaL_NewReleaseSelectWordTitle_ja;
						NewReleaseSelectWordContent = GetServerDatas.SetDiaL_NewReleaseSelectWordContent_ja;
						NewReleaseSelectWordYes = GetServerDatas.SetDiaL_NewReleaseSelectWordYes_ja;
						NewReleaseSelectWordNo = GetServerDatas.SetDiaL_NewReleaseSelectWordNo_ja;
					}
					//言語が英語の場合
					else if (Application.systemLanguage == SystemLanguage.English)
					{
						NewReleaseSelectWordTitle = GetServerDatas.SetDiaL_NewReleaseSelectWordTitle_en;
						NewReleaseSelectWordContent = GetServerDatas.SetDiaL_NewReleaseSelectWordContent_en;
						NewReleaseSelectWordYes = GetServerDatas.SetDiaL_NewReleaseSelectWordYes_en;
						NewReleaseSelectWordNo = GetServerDatas.SetDiaL_NewReleaseSelectWordNo_en;
					}
					//言語が韓国語の場合
					else if (Application.systemLanguage == SystemLanguage.Korean)
					{
						NewReleaseSelectWordTitle = GetServerDatas.SetDiaL_NewReleaseSelectWordTitle_ko;
						NewReleaseSelectWordContent = GetServerDatas.SetDiaL_NewReleaseSelectWordContent_ko;
						NewReleaseSelectWordYes = GetServerDatas.SetDiaL_NewReleaseSelectWordYes_ko;
						NewReleaseSelectWordNo = GetServerDatas.SetDiaL_NewReleaseSelectWordNo_ko;
					}
					//言語が中国語の場合
					else if (Application.systemLanguage == SystemLanguage.Chinese)
					{
						// Generic Chinese and ChineseSimplified both read the zh_CN texts. Only
						// ChineseTraditional reads the zh_TW texts.
						NewReleaseSelectWordTitle = GetServerDatas.SetDiaL_NewReleaseSelectWordTitle_zh_CN;
						NewReleaseSelectWordContent = GetServerDatas.SetDiaL_NewReleaseSelectWordContent_zh_CN;
						NewReleaseSelectWordYes = GetServerDatas.SetDiaL_NewReleaseSelectWordYes_zh_CN;
						NewReleaseSelectWordNo = GetServerDatas.SetDiaL_NewReleaseSelectWordNo_zh_CN;
					}
					//言語が簡体字の場合
					else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
					{
						NewReleaseSelectWordTitle = GetServerDatas.SetDiaL_NewReleaseSelectWordTitle_zh_CN;
						NewReleaseSelectWordContent = GetServerDatas.SetDiaL_NewReleaseSelectWordContent_zh_CN;
						NewReleaseSelectWordYes = GetServerDatas.SetDiaL_NewReleaseSelectWordYes_zh_CN;
						NewReleaseSelectWordNo = GetServerDatas.SetDiaL_NewReleaseSelectWordNo_zh_CN;
					}
					//言語が繁体字の場合
					else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
					{
						NewReleaseSelectWordTitle = GetServerDatas.SetDiaL_NewReleaseSelectWordTitle_zh_TW;
						NewReleaseSelectWordContent = GetServerDatas.SetDiaL_NewReleaseSelectWordContent_zh_TW;
						NewReleaseSelectWordYes = GetServerDatas.SetDiaL_NewReleaseSelectWordYes_zh_TW;
						NewReleaseSelectWordNo = GetServerDatas.SetDiaL_NewReleaseSelectWordNo_zh_TW;
					}
					//言語がタイ語の場合
					else if (Application.systemLanguage == SystemLanguage.Thai)
					{
						NewReleaseSelectWordTitle = GetServerDatas.SetDiaL_NewReleaseSelectWordTitle_th;
						NewReleaseSelectWordContent = GetServerDatas.SetDiaL_NewReleaseSelectWordContent_th;
						NewReleaseSelectWordYes = GetServerDatas.SetDiaL_NewReleaseSelectWordYes_th;
						NewReleaseSelectWordNo = GetServerDatas.SetDiaL_NewReleaseSelectWordNo_th;
					}
					//言語がロシア語の場合
					else if (Application.systemLanguage == SystemLanguage.Russian)
					{
						NewReleaseSelectWordTitle = GetServerDatas.SetDiaL_NewReleaseSelectWordTitle_ru;
						NewReleaseSelectWordContent = GetServerDatas.SetDiaL_NewReleaseSelectWordContent_ru;
						NewReleaseSelectWordYes = GetServerDatas.SetDiaL_NewReleaseSelectWordYes_ru;
						NewReleaseSelectWordNo = GetServerDatas.SetDiaL_NewReleaseSelectWordNo_ru;
					}
					//言語がポルトガル語の場合
					else if (Application.systemLanguage == SystemLanguage.Portuguese)
					{
						// Every Portuguese system language maps to the pt_BR texts.
						NewReleaseSelectWordTitle = GetServerDatas.SetDiaL_NewReleaseSelectWordTitle_pt_BR;
						NewReleaseSelectWordContent = GetServerDatas.SetDiaL_NewReleaseSelectWordContent_pt_BR;
						NewReleaseSelectWordYes = GetServerDatas.SetDiaL_NewReleaseSelectWordYes_pt_BR;
						NewReleaseSelectWordNo = GetServerDatas.SetDiaL_NewReleaseSelectWordNo_pt_BR;
					}

					// The Yes and No labels come from the server for the chosen language. The
					// third label is always the fixed word Close.
					DialogManager.Instance.SetLabel(NewReleaseSelectWordYes, NewReleaseSelectWordNo, "Close"); //ダイアログの文字列を変更

					//選択式ダイアログを出す場合
					//選択肢はYes, No
					DialogManager.Instance.ShowSelectDialog(NewReleaseSelectWordTitle, NewReleaseSelectWordContent, result =>
					{
						//"Yes"ボタンが押されたら
						if (result == true)
						{
							//AppStoreのページに飛ばす
							Application.OpenURL(NewReleaseURL);
							// Reached only after a Yes result; the callback does nothing on No.
							// NewReleaseURL is captured by the lambda, so the URL picked above is
							// the one opened.
							Debug.Log("result:" + result);
						}
					});
				}
                // Logged whenever the flag is non-null, even when it is not OK and no dialog was
                // shown.
                Debug.Log("最新作ページに飛ぶダイアログ表示");
			}
        }
    }	

    //=====================================================================
    //Hint
    //ダイアログ内にHint表示
    //=====================================================================
    public void Hint01()
    {
        //Ｔシャツ ヒント
        DialogManager.Instance.SetLabel("Yes", "No", "Close"); //ダイアログの文字列を変更
        // The callback runs when the dialog is submitted. It shows an interstitial and sends one
        // AnHint_Ad event only if HintAd_Flag is still false, then sets the flag.
        DialogManager.Instance.ShowSubmitDialog("Hint01", "しゃもじ以外はイラストに注目してみよう。", result =>
        {
            Debug.Log("submited!");

            if (HintAd_Flag == false)
            {
                // The ad manager is found by the object name AdMobManager(Clone) on every call,
                // not cached.
                GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();

                // The counter is raised first and the new total is sent. For example, a count of 2
                // becomes 3 and the event carries 3.
                SingletonMonoBehaviour<AnalyticsManager>.Instance.AnHint_Ad++;    //Hint広告 (アナリティクスリクスエス用)
                Analytics.CustomEvent("GameMain", new Dictionary<string, object>
                {
                    { "AnHint_Ad", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnHint_Ad }
                });

                HintAd_Flag = true;
            }
        });
    }

    public void Hint02()
    {
        //テーブル ヒント
        DialogManager.Instance.SetLabel("Yes", "No", "Close"); //ダイアログの文字列を変更
        // Same flow as Hint01 with a different text. Because HintAd_Flag is shared, an ad already
        // shown from another hint suppresses this one.
        DialogManager.Instance.ShowSubmitDialog("Hint02", "テーブルの下を注目。黒線を消すと……？", result =>
        {
            Debug.Log("submited!");

            if (HintAd_Flag == false)
            {
                GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();

                SingletonMonoBehaviour<AnalyticsManager>.Instance.AnHint_Ad++;    //Hint広告 (アナリティクスリクスエス用)
                Analytics.CustomEvent("GameMain", new Dictionary<string, object>
                {
                    { "AnHint_Ad", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnHint_Ad }
                });

                HintAd_Flag = true;
            }
        });
    }

    public void Hint03()
    {
        //TShirt ヒント
        DialogManager.Instance.SetLabel("Yes", "No", "Close"); //ダイアログの文字列を変更
        // Same flow as Hint01, with this hint's title and text.
        DialogManager.Instance.ShowSubmitDialog("Hint03", "Ｚ＝奥行き。Ｔに近い色付きのものは？", result =>
        {
            Debug.Log("submited!");

            if (HintAd_Flag == false)
            {
                GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();

                SingletonMonoBehaviour<AnalyticsManager>.Instance.AnHint_Ad++;    //Hint広告 (アナリティクスリクスエス用)
                Analytics.CustomEvent("GameMain", new Dictionary<string, object>
                {
                    { "AnHint_Ad", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnHint_Ad }
                });

                HintAd_Flag = true;
            }
        });

    }

    public void Hint04()
    {
        //refrigerator ヒント
        DialogManager.Instance.SetLabel("Yes", "No", "Close"); //ダイアログの文字列を変更
        // Same flow as Hint01. Once any hint has set HintAd_Flag, this submit only logs.
        DialogManager.Instance.ShowSubmitDialog("Hint04", "各アイテムには数字が隠れている。注目してみよう。", result =>
        {
            Debug.Log("submited!");

            if (HintAd_Flag == false)
            {
                GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();

                SingletonMonoBehaviour<AnalyticsManager>.Instance.AnHint_Ad++;    //Hint広告 (アナリティクスリクスエス用)
                Analytics.CustomEvent("GameMain", new Dictionary<string, object>
                {
                    { "AnHint_Ad", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnHint_Ad }
                });

                HintAd_Flag = true;
            }
        });
    }

    /// <summary>
    /// Hint05 to Hint08 have empty bodies, so calling them does nothing.
    /// </summary>
    public void Hint05()
    {

    }

    public void Hint06()
    {

    }

    public void Hint07()
    {

    }

    public void Hint08()
    {

    }

	/// <summary>
	/// Polls every frame. A UIPauseFlag raised on StartOptions pauses the game and is cleared in
	/// the same frame, so each request pauses only once.
	/// </summary>
	public void Update()
    {
        if(UIObj.GetComponent<StartOptions>().UIPauseFlag == true)
        {
            DoPause();
            UIObj.GetComponent<StartOptions>().UIPauseFlag = false;
        }


	    // Cancel pauses when not paused and resumes when paused, but only outside the main menu.
	    // Update keeps running while timeScale is 0, so Cancel can still resume. If UIPauseFlag
	    // and Cancel land in the same frame, DoPause runs first and sets isPaused to true, and the
	    // Cancel branch below then calls UnPause.
	    if (Input.GetButtonDown("Cancel") && isPaused == false && startScript.inMainMenu == false)
	    {
            DoPause();
	    }
	    else if(Input.GetButtonDown("Cancel") && isPaused == true && startScript.inMainMenu == false)
        {
            UnPause();
        }
	}

	/// <summary>
	/// Raises the input-wait flag, marks the game paused, stops scaled time and shows the panel.
	/// UnPause reverses each of these steps.
	/// </summary>
	public void DoPause()
	{
		//入力待ち
		UIObj.GetComponent<StartOptions>().InputWait_UI_Flag = true;
	    isPaused = true;
        Time.timeScale = 0f;
	    showPanels.ShowPausePanel();
	}

	/// <summary>
	/// Sets timeScale to exactly 1; any earlier value is not restored.
	/// </summary>
	public void UnPause()
	{
		//continue play

		//入力許可
		UIObj.GetComponent<StartOptions>().InputWait_UI_Flag = false;

		isPaused = false;

		Time.timeScale = 1f;
	    showPanels.HidePausePanel();
	}

	/// <summary>
	/// Saves through GameMain when an object with that name exists. It then counts the tap and
	/// either shows an interstitial, or raises the review flag and resumes play.
	/// </summary>
	public void OptionsSave()
	{
		GameObject UI = GameObject.Find("UI");

		//GameMainオブジェクトが有る場合実行する
		if (GameObject.Find("GameMain") != null)
		{
			if (GameObject.Find("SoundManager") != null)
			{
				// The sound plays only when an object named SoundManager exists.
				SoundManager.Instance.PlaySE(4);
			}

			GameObject.Find("GameMain").GetComponent<GameMain>().DateSave();
		}

		//=====================================================================================
		//Analytic(解析)
		//=====================================================================================
		//How many tapped...?
		SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_SaveAd++;
		Analytics.CustomEvent("Options", new Dictionary<string, object>
		{
			{ "AnOptions_SaveAd", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_SaveAd }
		});

		int AdFadeInt;

		// Random.Range with int arguments excludes the maximum, so Range(0, 1) returns 0.
		// AdFadeInt becomes 1 only through the Review_Display check below.
		AdFadeInt = UnityEngine.Random.Range(0, 1);
		Debug.Log("Rand:" + AdFadeInt);

		// When Review_Display is 1 or more, the ad branch is taken instead of the review branch.
		if (SingletonMonoBehaviour<AnalyticsManager>.Instance.Review_Display >= 1)
		{
			AdFadeInt = 1;
		}

		// In this branch the game stays paused; only the review branch calls UnPause.
		if (AdFadeInt == 1)
		{
			SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_SaveAdAdMob++;    //How many saved to use AdMob(save data->"Really?"->Show Ad)/(Analyticsリクエス用)
			Analytics.CustomEvent("Options", new Dictionary<string, object>
			{
				{ "AnOptions_SaveAdAdMob", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_SaveAdAdMob }
			});

			if (Application.platform == RuntimePlatform.Android)
			{
				GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();
			}
			else
			{
				// Off Android and iPhone no ad is shown, only this log line, though the AdMob
				// counter above has already been raised and sent.
				Debug.Log("インタースティシャル広告実行タイミング");
			}
		}
		else if (AdFadeInt == 0)
		{
			//ストア評価画面を出すフラグを立てる
			UI.GetComponent<StartOptions>().ReviewAskFlag = true;

			//ポーズ解除
			UnPause();
		}
	}  

	/// <summary>
	/// Plays a sound, then branches on time since start. At or after AdWaitTime it only logs and
	/// sends two counters. Before AdWaitTime, on Android or iPhone, it shows an interstitial and
	/// sends one counter. For example, with AdWaitTime at 30, a tap at 12 seconds shows the
	/// interstitial and a tap at 45 seconds does not. realtimeSinceStartup keeps running while
	/// timeScale is 0, so time spent paused counts toward this check.
	/// </summary>
	public void OptionsMoreApps()
	{
		SoundManager.Instance.PlaySE(0);

		if (UnityEngine.Time.realtimeSinceStartup >= AdWaitTime)
		{
			SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_UnityAds_InitAd++;    //Options_MoreAppsボタン(UnityAds用アナリティクス)
			Analytics.CustomEvent("Options", new Dictionary<string, object>
				{
					{ "AnOptions_UnityAds_InitAd", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_UnityAds_InitAd }
				});

			Debug.Log("UnityAds実行タイミング");
 
			SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_UnityAds++;    //Options_MoreAppsボタン(UnityAds用アナリティクス)
			// The event key is AnOption_UnityAds, which is not the counter's field name. Reports
			// file this value under that key string, so changing the key changes where the data
			// appears.
			Analytics.CustomEvent("Options", new Dictionary<string, object>
										{
											{ "AnOption_UnityAds", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_UnityAds }
										});

		}
		else
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();

				//Analytic UnityAds_Init
				SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_UnityAds_InitAd++;    //Options_MoreAppsボタン(UnityAds用アナリティクス)
				Analytics.CustomEvent("Options", new Dictionary<string, object>
				{
					{ "AnOptions_UnityAds_InitAd", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_UnityAds_InitAd }
				});

			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();

				//Analytic UnityAds_Init
				SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_UnityAds_InitAd++;    //Options_MoreAppsボタン(UnityAds用アナリティクス)
				Analytics.CustomEvent("Options", new Dictionary<string, object>
				{
					{ "AnOptions_UnityAds_InitAd", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_UnityAds_InitAd }
				});
			}
			else
			{
				Debug.Log("インタースティシャル広告実行タイミング");
			}
		}
	}
	/// <summary>
	/// Counts the tap, then opens a link stored on StartOptions. Android opens the Android link.
	/// iPhone opens the JP link when the system language is Japanese and the US link otherwise.
	/// Other platforms open nothing.
	/// </summary>
	public void OptionsAdvertisement1()
	{
		GameObject UI = GameObject.Find("UI");

		Debug.Log("Advertisement1");

		SoundManager.Instance.PlaySE(0);

		//=====================================================================================
		//Analytic(解析)
		//=====================================================================================
		//How many tapped...?
		SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_Advertisement1++;
		Analytics.CustomEvent("Options", new Dictionary<string, object>
		{
			{ "AnOptions_Advertisement1", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnOptions_Advertisement1 }
		});

		if (Application.platform == RuntimePlatform.Android)
		{
			// When no object named UI exists no link is opened, though the tap has already been
			// counted.
			if (UI != null)
			{
				Application.OpenURL(UI.GetComponent<StartOptions>().Options_Advertisement1_AURL);
			}
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (UI != null)
			{
				// The enum's name is compared as a string, which matches only
				// SystemLanguage.Japanese.
				string SystemLanguages = Application.systemLanguage.ToString();

				if (SystemLanguages == "Japanese")
				{
					Application.OpenURL(UI.GetComponent<StartOptions>().Options_Advertisement1_iURL_JP);
				}
				else
				{
					Application.OpenURL(UI.GetComponent<StartOptions>().Options_Advertisement1_iURL_US);
				}
			}
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
		}
	}
}
