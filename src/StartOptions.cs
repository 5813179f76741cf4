using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Settings and flags shared through the "UI" object, which comes from the title scene and is kept
/// across scenes. GameMain and Pause read and write them.
/// </summary>
public class StartOptions : MonoBehaviour
{
    //広告までの猶予時間（起動からの秒数）
    public float AdWaitTime_Base;

    //このアプリのバンドルID（新作ダイアログの判定用）
    public string BundleID;

    //エンディング処理を１回だけ実行させる
    public bool OnDisStopFlag;

    public bool EndingFlag1;
    public bool EndingFlag2;

    //タイトルからデータロードで始めたか
    public bool LoadGameFlag;

    //UI表示中の入力待ち
    public bool InputWait_UI_Flag;

    //ポーズ要求（Pause.Updateで１回だけ処理）
    public bool UIPauseFlag;

    public bool inMainMenu;

    //ストア評価画面を出すフラグ
    public bool ReviewAskFlag;

    //フェード
    public AnimationClip fadeColorAnimationClip;
    public Animator animColorFade;

    //Advertisement1のリンク先
    public string Options_Advertisement1_AURL;
    public string Options_Advertisement1_iURL_JP;
    public string Options_Advertisement1_iURL_US;

    /// <summary>
    /// GameMain invokes this by name once the fade has run half its length.
    /// </summary>
    public void LoadEnding()
    {
        SceneManager.LoadScene("Ending");
    }
}
