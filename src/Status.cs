/*
 * Flat settings object filled by Newtonsoft from one status entry of the configuration JSON;
 * RemoteData holds two of these, under status and status_android. Each property is a public
 * get/set bound to the snake_case key in its JsonProperty, so C# names can change without touching
 * the JSON, while a key absent from the JSON leaves 0 for numbers and null for strings. The type
 * holds data only and runs no logic.
 */
using Newtonsoft.Json;

public class Status
{
    [JsonProperty("isReview")]
    public long isReview { get; set; }

    [JsonProperty("version")]
    public string version { get; set; }

    [JsonProperty("share_link")]
    public string ShareLink { get; set; }

    [JsonProperty("share_msg_top")]
    public string ShareMsgTop { get; set; }

    [JsonProperty("share_msg_result")]
    public string ShareMsgResult { get; set; }

    [JsonProperty("dialog_review_auto")]
    public string DialogReviewAuto { get; set; }

    [JsonProperty("review_url")]
    public string ReviewUrl { get; set; }

    [JsonProperty("trap_count")]
    public long TrapCount { get; set; }

    [JsonProperty("interstitial_count")]
    public long InterstitialCount { get; set; }

    [JsonProperty("camera_interstitial_count")]
    public long CameraInterstitialCount { get; set; }

    [JsonProperty("review_count")]
    public long ReviewCount { get; set; }

    [JsonProperty("daily_popup_count")]
    public long DailyPopupCount { get; set; }

    /// <summary>
    /// The one value RemoteDataManager.SaveMsgData logs right after parsing, taken from the general
    /// status entry, not the Android one.
    /// </summary>
    [JsonProperty("cpe_stage_id")]
    public long CpeStageId { get; set; }

    [JsonProperty("cpe_section_id")]
    public long CpeSectionId { get; set; }

    [JsonProperty("qa_trap_count")]
    public long QaTrapCount { get; set; }

    [JsonProperty("question_num")]
    public long QuestionNum { get; set; }

    /// <summary>
    /// Timing values are double, so fractional numbers from the JSON are kept, whereas the long
    /// properties take whole numbers.
    /// </summary>
    [JsonProperty("trap_time")]
    public double TrapTime { get; set; }

    [JsonProperty("qa_trap_time")]
    public double QaTrapTime { get; set; }

    /// <summary>
    /// These switches are long, not bool, so code reading them compares numbers rather than testing
    /// true or false.
    /// </summary>
    [JsonProperty("trap_on")]
    public long TrapOn { get; set; }

    [JsonProperty("interstitial_on")]
    public long InterstitialOn { get; set; }

    [JsonProperty("rectangle_on")]
    public long RectangleOn { get; set; }

    [JsonProperty("use_other_rectangle_id")]
    public long UseOtherRectangleId { get; set; }

    [JsonProperty("answer_key")]
    public string AnswerKey { get; set; }

    [JsonProperty("use_line_at")]
    public long UseLineAt { get; set; }

    [JsonProperty("use_rakuten")]
    public long UseRakuten { get; set; }

    [JsonProperty("admob_ratio")]
    public long AdmobRatio { get; set; }

    [JsonProperty("five_ratio")]
    public long FiveRatio { get; set; }

    [JsonProperty("adg_ratio")]
    public long AdgRatio { get; set; }

    [JsonProperty("trap_admob_ratio")]
    public long TrapAdmobRatio { get; set; }

    [JsonProperty("trap_five_ratio")]
    public long TrapFiveRatio { get; set; }

    [JsonProperty("trap_adg_ratio")]
    public long TrapAdgRatio { get; set; }

    [JsonProperty("use_hint_movie_reward")]
    public long UseHintMovieReward { get; set; }

    [JsonProperty("push_short_msg")]
    public string PushShortMsg { get; set; }

    [JsonProperty("push_long_msg")]
    public string PushLongMsg { get; set; }

    [JsonProperty("privacy_url")]
    public string PrivacyUrl { get; set; }

    [JsonProperty("game_over_timer")]
    public long GameOverTimer { get; set; }
    
    [JsonProperty("tutorial_msg")]
    public string TutorialMsg { get; set; }
    /// <summary>
    /// Each delay is its own property filled from its own key, independent of the message string
    /// above it.
    /// </summary>
    [JsonProperty("tutorial_msg_delay_sec")]
    public double TutorialMsgDelaySec { get; set; }

    [JsonProperty("emergency_msg")]
    public string EmergencyMsg { get; set; }
    [JsonProperty("emergency_msg_delay_sec")]
    public double EmergencyMsgDelaySec { get; set; }

    [JsonProperty("title_screen_duration_sec")]
    public double TitleScreenDurationSec { get; set; }
    [JsonProperty("effect_duration_sec")]
    public double EffectDurationSec { get; set; }
    [JsonProperty("show_msg_until_stage_id")]
    public long ShowMsgUntilStageId { get; set; }
    [JsonProperty("review_msg")]
    public string ReviewMsg { get; set; }
    [JsonProperty("hint_review_msg")]
    public string HintReviewMsg { get; set; }
    
}
