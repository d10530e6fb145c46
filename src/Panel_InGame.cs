/*
 * The in-game HUD. Its buttons forward to action fields, the setters write the score, coins and
 * new-skin count, and Update runs the countdown before play resumes. Showing TimeDown starts a
 * count from m_TimeDownLength in real time; at zero the countdown hides itself and sets timeScale
 * back to 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏中界面：分数、金币、新皮肤提示、暂停和商店按钮，以及继续游戏前的倒计时
/// </summary>
public class Panel_InGame : PanelView
{
    public Action InGame_OnClickPause;
    public Action InGame_OpenShopPanel;

    /// <summary>
    /// 继续游戏前的倒计时，显示后开始
    /// </summary>
    public Text TimeDown;

    [SerializeField] private Button m_PauseBtn;
    [SerializeField] private Button m_ShopBtn;
    [SerializeField] private Text m_Score;
    [SerializeField] private Text m_Coin;
    [SerializeField] private Text m_NewSkinNumber;
    [SerializeField] private Text m_Mode;

    /// <summary>
    /// 倒计时的秒数
    /// </summary>
    [SerializeField] private float m_TimeDownLength = 3f;
    /// <summary>
    /// Seconds left on the countdown; refilled to the full length whenever TimeDown is hidden.
    /// </summary>
    private float m_TimeLeft;

    public int Score { set { m_Score.text = value.ToString(); } }

    public int Coin { set { m_Coin.text = value.ToString(); } }

    public int NewSkinNumber
    {
        set
        {
            m_NewSkinNumber.text = value.ToString();
            // A count of zero or less hides the badge.
            m_NewSkinNumber.gameObject.SetActive(value > 0);
        }
    }

    /// <summary>
    /// 无尽模式或挑战关卡
    /// </summary>
    public void IsUnlimit(bool isUnlimit)
    {
        m_Mode.text = isUnlimit ? "无尽模式" : "挑战模式";
    }

    public override void OnAwake()
    {
        m_PauseBtn.onClick.AddListener(() => InGame_OnClickPause());
        m_ShopBtn.onClick.AddListener(() => InGame_OpenShopPanel());
        // The countdown starts hidden, so Update keeps refilling it until something shows it.
        TimeDown.gameObject.SetActive(false);
    }

    private void Update()
    {
        // Pausing again stops the countdown; continuing shows it anew.
        if (GameManager.gameState == GameState.Pause)
        {
            TimeDown.gameObject.SetActive(false);
        }
        if (!TimeDown.gameObject.activeSelf)
        {
            // Refilling here makes the next show start from the full length.
            m_TimeLeft = m_TimeDownLength;
            return;
        }
        // 暂停时 timeScale 为 0，所以按真实时间倒数，结束后游戏时间恢复
        m_TimeLeft -= Time.unscaledDeltaTime;
        // Whole seconds, rounded up: 2.3 seconds left shows 3, and 0.4 shows 1.
        TimeDown.text = Mathf.CeilToInt(m_TimeLeft).ToString();
        // The frame that crosses zero hides the countdown, so the text never shows 0 for more than
        // that frame.
        if (m_TimeLeft <= 0f)
        {
            TimeDown.gameObject.SetActive(false);
            Time.timeScale = 1f;
        }
    }
}
