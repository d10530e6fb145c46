/*
 * Main menu panel: each of its nine buttons forwards its click to a matching Action field that
 * other code assigns. Write-only properties push scores, sound and vibration states, the skin face
 * and the new-skin count into the texts and image at once, so the panel keeps no state of its own
 * beyond what is on screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面：开始、挑战、商店、礼物、排行榜、分享、去广告、音乐和震动
/// </summary>
public class Panel_Open : PanelView
{
    public Action Open_MusicControl;
    public Action Open_OnClickLeaderboard;
    public Action Open_OnClickGift;
    public Action Open_OnClickNoAds;
    public Action Open_Share;
    public Action Open_ShowChallengePanel;
    public Action Open_ShowSkinPanel;
    public Action Open_StartGame;
    public Action Open_VibrationControl;

    /// <summary>
    /// 礼物按钮和它的倒计时
    /// </summary>
    public Button m_giftBtn;
    public Text m_Time;

    [SerializeField] private Button m_StartBtn;
    [SerializeField] private Button m_ChallengeBtn;
    [SerializeField] private Button m_SkinBtn;
    [SerializeField] private Button m_LeaderboardBtn;
    [SerializeField] private Button m_ShareBtn;
    [SerializeField] private Button m_NoAdsBtn;
    [SerializeField] private Button m_MusicBtn;
    [SerializeField] private Button m_VibrationBtn;
    [SerializeField] private Image m_FaceSkin;
    [SerializeField] private Text m_BestScores;
    [SerializeField] private Text m_LastScores;
    [SerializeField] private Text m_Music;
    [SerializeField] private Text m_Vibration;
    [SerializeField] private Text m_NewSkinNumber;

    /// <summary>
    /// 当前皮肤的头像
    /// </summary>
    public Sprite FaceSkin { set { m_FaceSkin.sprite = value; } }

    public int bestScores { set { m_BestScores.text = value.ToString(); } }

    public int lastScores { set { m_LastScores.text = value.ToString(); } }

    /// <summary>
    /// Muted (true) shows "关" and false shows "开", so the label names the music's state rather than
    /// the mute flag's.
    /// </summary>
    public bool isMute { set { m_Music.text = value ? "关" : "开"; } }

    /// <summary>
    /// Reversed from isMute because this flag means the feature is on: true shows "开".
    /// </summary>
    public bool isShakeMobile { set { m_Vibration.text = value ? "开" : "关"; } }

    /// <summary>
    /// 新皮肤的数量，为 0 时不显示
    /// </summary>
    public int NewSkinNumber
    {
        set
        {
            m_NewSkinNumber.text = value.ToString();
            // The number is written either way, but only a count above 0 shows the badge: 3 shows
            // "3", while 0 or a negative count hides it.
            m_NewSkinNumber.gameObject.SetActive(value > 0);
        }
    }

    public override void OnAwake()
    {
        // Each lambda reads its Action when clicked, so handlers may be assigned after OnAwake;
        // one still null at click time throws NullReferenceException.
        m_MusicBtn.onClick.AddListener(() => Open_MusicControl());
        m_LeaderboardBtn.onClick.AddListener(() => Open_OnClickLeaderboard());
        m_giftBtn.onClick.AddListener(() => Open_OnClickGift());
        m_NoAdsBtn.onClick.AddListener(() => Open_OnClickNoAds());
        m_ShareBtn.onClick.AddListener(() => Open_Share());
        m_ChallengeBtn.onClick.AddListener(() => Open_ShowChallengePanel());
        m_SkinBtn.onClick.AddListener(() => Open_ShowSkinPanel());
        m_StartBtn.onClick.AddListener(() => Open_StartGame());
        m_VibrationBtn.onClick.AddListener(() => Open_VibrationControl());
    }
}
