/// <summary>
/// Counters sent with the analytics events: how often each button or ad path ran.
/// </summary>
public class AnalyticsManager : SingletonMonoBehaviour<AnalyticsManager>
{
    public int AnTitle_BackAd;
    public int AnHint_Ad;
    public int AnOptions_SaveAd;
    public int AnOptions_SaveAdAdMob;
    public int AnOptions_UnityAds_InitAd;
    public int AnOptions_UnityAds;
    public int AnOptions_Advertisement1;
    public int AnGameMain_BackGo;
    public int AnGameMain_BackRetrun;
    public int AnGameMain_BackRetrunAd;
    public int AnGameMain_Options;
    public int AnGameMain_MovieAD;
    public int AnAdmob_NotInput;

    //ストア評価画面の表示回数
    public int Review_Display;
}
