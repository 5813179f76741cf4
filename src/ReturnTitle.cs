/*
 * Leaves the game for the title scene. On mobile it shows an interstitial and sends a counter,
 * then hides the pause panel and options tint, resumes time through Pause, destroys itself and the
 * UI object, loads Title and stops the music.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class ReturnTitle : MonoBehaviour
{
    public void TitleBack()
    {
		//広告実行

        if (Application.platform == RuntimePlatform.Android)
        {
			// The Android and iPhone branches are identical; every other platform only logs.
			GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();

			SingletonMonoBehaviour<AnalyticsManager>.Instance.AnTitle_BackAd++;    //タイトルに戻るボタン Analyticsリクエス用
			Analytics.CustomEvent("Title", new Dictionary<string, object>
			{
				{ "AnTitle_BackAd", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnTitle_BackAd }
			});
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>().displayInterstitial();

			SingletonMonoBehaviour<AnalyticsManager>.Instance.AnTitle_BackAd++;    //タイトルに戻るボタン Analyticsリクエス用
			Analytics.CustomEvent("Title", new Dictionary<string, object>
			{
				{ "AnTitle_BackAd", SingletonMonoBehaviour<AnalyticsManager>.Instance.AnTitle_BackAd }
			});
        }
        else
        {
            Debug.Log("TitleBack インタースティシャル広告実行タイミング");
        }

        //PausePanelを非表示にする
        if (GameObject.Find("PausePanel") != null)
        {
            // GameObject.Find returns only active objects, so each panel is deactivated here only
            // when it is currently active.
            GameObject.Find("PausePanel").SetActive(false);
        }

        //OptionsTintを非表示にする
        if (GameObject.Find("OptionsTint") != null)
        {
            GameObject.Find("OptionsTint").SetActive(false);
        }

        //ポーズ画面を閉じる→遷移
        GameObject.Find("UI").GetComponent<Pause>().UnPause();

        //タイトルシーンを読み込む、おかないとタイトルもう1回見れない
        Debug.Log("Now scene is " + Application.loadedLevelName);
        //シーンをタイトル画面に戻す

        Destroy(gameObject);
        // UnPause has already run, so the UI object's StartOptions is still there for it and
        // timeScale is back to 1 before Title loads. Destroy takes effect at the end of the frame.
        Destroy(GameObject.Find("UI"));
        // Loading by name requires a scene called Title in the build settings.
        SceneManager.LoadScene("Title");
        // Runs after LoadScene is requested, within the same frame, so the music stops while the
        // old scene is still being replaced.
        SoundManager.Instance.StopBGM();
    }
}
