/*
 * Build-time settings shared by the game. They cover feature switches, default mode numbers, score
 * values for each object type, ad and store settings, and the PlayerPrefs key strings under which
 * progress and options are saved.
 */
using UnityEngine;

public static class Const
{
    public const int MaxWorldMaterials = 4;

    /// <summary>
    /// These are compile-time constants, so branches on them are fixed when the game is built and
    /// changing one needs a rebuild.
    /// </summary>
    public const bool ReleaseMode = true;
    public const float DefaultSpeed = 24f;
    public const bool DisableSceneButton = true;
    public const bool DisableGroundButton = true;
    public const bool DisableCarButton = false;
    /// <summary>
    /// Default mode numbers for the scene, ground and car settings, used when nothing has been
    /// saved.
    /// </summary>
    public const int TagSceneModeDefault = 4;    // シーン
    public const int TagGroundModeDefault = 1;    // 地面
    public const int TagCarModeDefault = 2;    // 車
    public const bool DisableDevButton = false;
    public const bool EnableAd = true;
    public const bool EnableAdMovie = false;     //動画広告の設置をやめた
    public const bool EnableDebugStageOpen = true;

    /// <summary>
    /// Score values named by object type; fences and people are worth one tenth of trees, vehicles
    /// and buildings.
    /// </summary>
    public const int FencePoint = 10;
    public const int PersonPoint = 10;
    public const int TreePoint = 100;
    public const int VehiclePoint = 100;
    public const int BuildingPoint = 100;

    public const string TenjinApiKey = "YOUR_TENJIN_API_KEY";
    public const string IronSourceAppKey = "YOUR_IRONSOURCE_APP_KEY";
    public const int AdInterstitialNotShowStartTime = 60;  // 広告を表示しない時間
    public const string IronSourceInterstitialPlacementName = "DefaultInterstitial";
    public const string IronSourceRewardedVideoPlacementName = "DefaultRewardedVideo";

    // -- Other Setteings. --
    public const int FreeHintMax = 1; // ヒント広告の上限回数.1日ごと.

    // -- Android player pref tags. --
    public const string TagPlayer = "player";

    /// <summary>
    /// PlayerPrefs key strings: changing one leaves any value already saved under the old key
    /// unread.
    /// </summary>
    public const string PlayerMaterialTag = "PlayerMaterialTag";
    public const string StartDayTag = "StartDayTag";

    public const string StageCurrentStageTag = "StageCurrentStageTag";
    public const string StageCurrentSectionTag = "StageCurrentSectionTag";

    public const string ReviewDoneTag = "ReviewDoneTag";

    public const string HintCounterTag = "hint_counter_tag";

    public const string WorldMaterialTag = "WorldMaterialTag";
    public const string StageLoopCountTag = "StageLoopCountTag";
    public const string StageCountTag = "stage_count_tag";
    public const string CameraCountTag = "camera_count_tag";

    public const string TutorialTag = "TutorialTag";

    public const string VibrateTag = "vibrateTag";
    public const string SoundTag = "soundTag";

    // 次のステージへ強制的に飛ばす
    public const string RestartFlagTag = "restartFlagTag";

    // ステージナンバー
    public const string StageNumberTag = "stageNumberTag";
    // 発見数
    public const string PointTag = "pointTag";


    // 画面調整
    public const string FrameYTag = "FrameYTag";

    #region タイトル画面
    //タイトルシーンのステージ状態
    public const string StageStatusTag = "StageTag";

    /// <summary>
    /// Upper bound on the stage number used on the title screen.
    /// </summary>
    public const int MaxStageNumber = 4;

    // InfoシーンのURL
    public const string InfoUrl = "https://info.example/pages/2910041/page_201602191746";

    //シェアメッセージ
    public const string ShareMessage = "これから始まる日常を前ページに置いといたんだよ。";

    //Twitter用ShortLinkURL
    public const string ShortLinkUrl = "https://apple.co/2VCS1L3";

    //AppStoreのId
    public const string appleId = "YOUR_APPLE_APP_ID";

    //レビューURL
    public static string ReviewUrl()
    {
        // appleId is concatenated into the store's write-review link, so that constant alone
        // decides which app page opens.
        return "itms-apps://itunes.apple.com/jp/app/id" + appleId + "?mt=8&action=write-review";
    }
    #endregion
    
}
