/*
 * Keeps the player's saved progress and settings in memory as ObscuredTypes values and writes each
 * one to ObscuredPrefs under a fixed key. These cover gold, scores, skins, particle choice, sound
 * and vibration switches, ad removal and several play counters. OnAwake must run before anything
 * is read: it loads every value, creates the unlock and shop data managers, updates login-day
 * counts and daily counters, and on the first launch grants the starting skins. Each Change method
 * updates its field, writes its key and saves at once, mostly skipping the write when the value is
 * unchanged. Date tracking uses both ObscuredPrefs keys and plain PlayerPrefs keys such as First,
 * day, one and date.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// 管理所有数据文件储存在游戏内的类
/// </summary>
public class SaveManager : MonoBehaviour, IManager
{
    /// <summary>
    /// 金钱ID
    /// </summary>
    private readonly string m_ID_Gold = "Save_ID_Gold";
	
    /// <summary>
    /// 粒子种类ID
    /// </summary>
    private readonly string m_ID_ParticleType = "Save_ID_ParticleType";
	
    /// <summary>
    /// 粒子颜色ID
    /// </summary>
    private readonly string m_ID_ParticleColor = "Save_ID_ParticleColor";
	
    /// <summary>
    /// 粒子名称ID
    /// </summary>
    private readonly string m_ID_Particle = "Save_ID_Particle";
	
    /// <summary>
    /// 静音开关ID
    /// </summary>
    private readonly string m_ID_IsMute = "Save_ID_IsMute";

    /// <summary>
    /// 震动开关ID
    /// </summary>
    private readonly string m_ID_IsShake = "Save_ID_IsShake";
	
    /// <summary>
    /// ScoreTopID
    /// </summary>
    private readonly string m_ID_ScoreTop = "Save_ID_ScoreTop";
	
    /// <summary>
    /// ScoreLastID
    /// </summary>
    private readonly string m_ID_ScoreLast = "Save_ID_ScoreLast";
	
    /// <summary>
    /// 玩家皮肤ID
    /// </summary>
    private readonly string m_ID_PlayerSkin = "Save_ID_PlayerSkin";
	
    /// <summary>
    /// 光环皮肤ID
    /// </summary>
    private readonly string m_ID_RingSkin = "Save_ID_RingSkin";
	
    /// <summary>
    /// 上次登录时间ID
    /// </summary>
    private readonly string m_ID_LastLoginTimes = "Save_ID_LastLoginTimes";

    /// <summary>
    /// 去除广告ID
    /// </summary>
    private readonly string m_ID_NoAds = "Save_ID_NoAds";
	
    /// <summary>
    /// 皮肤计数ID
    /// </summary>
    private readonly string m_ID_SkinCount = "Save_ID_SkinCount";
	
    /// <summary>
    /// 获得二次机会计数ID
    /// </summary>
    private readonly string m_ID_SecondChance = "Save_ID_SecondChance";
	
    /// <summary>
    /// 游戏次数
    /// </summary>
    private readonly string m_ID_PlayTimes = "Save_ID_PlayTimes";

    /// <summary>
    /// 上次游玩天数
    /// </summary>
    private readonly string m_ID_LastPlayDay = "Save_ID_LastPlayDay";
	
    /// <summary>
    /// 第几天第一次玩
    /// </summary>
    private readonly string m_ID_IsNewDay = "Save_ID_IsNewDay";
	
    /// <summary>
    /// 新的一天游玩次数
    /// </summary>
    private readonly string m_ID_NewDayPlayTime = "Save_ID_NewDayPlayTime";
	
    /// <summary>
    /// 是否超时
    /// </summary>
    private readonly string m_ID_IsOverTime = "Save_ID_IsOverTime ";

    /// <summary>
    /// 金钱的数值
    /// </summary>
    private ObscuredInt m_Gold = 0;
	
    /// <summary>
    /// 粒子种类
    /// </summary>
    private ObscuredString m_ParticleType;

    /// <summary>
    /// 粒子颜色
    /// </summary>
    private ObscuredString m_ParticleColor;
	
    /// <summary>
    /// 粒子种类
    /// </summary>
    private ObscuredString m_Particle;

    /// <summary>
    /// ScoreTop
    /// </summary>
    private ObscuredInt m_ScoreTop;
	
    /// <summary>
    /// ScoreLast
    /// </summary>
    private ObscuredInt m_ScoreLast;

    /// <summary>
    /// 玩家皮肤
    /// </summary>
    private ObscuredString m_PlayerSkin;
	
    /// <summary>
    /// 光环皮肤
    /// </summary>
    private ObscuredString m_RingSkin;
	
    /// <summary>
    /// 解锁管理器
    /// </summary>
    private UnlockDataManager m_UnlockDataManager;
	
    /// <summary>
    /// 皮肤管理器
    /// </summary>
    private ShopDataManager m_ShopDataManager;
	
    /// <summary>
    /// 上次登录时间
    /// </summary>
    private System.DateTime m_LastLoginTime;

    /// <summary>
    /// 登陆天数
    /// </summary>
    private ObscuredInt m_LoginDays;
	
    /// <summary>
    /// 不间断登陆天数
    /// </summary>
    private ObscuredInt m_UninterruptedLoginDays;
	
    /// <summary>
    /// 是否去除广告
    /// </summary>
    private ObscuredBool m_NoAds;

    /// <summary>
    /// 皮肤的数量
    /// </summary>
    private ObscuredInt m_SkinCount;
	
    /// <summary>
    /// 获得的二次机会计数
    /// </summary>
    private ObscuredInt m_SecondChance;
	
    /// <summary>
    /// 游玩次数
    /// </summary>
    private ObscuredInt m_PlayTimes;
	
    /// <summary>
    /// Counter raised by ChangeNewDayPlayTime and set back to 0 by IsNewDay when the stored play
    /// day is at least one calendar day old.
    /// </summary>
    private ObscuredInt m_NewDay;
	
    /// <summary>
    /// Counter raised by ChangePlayTime and set back to 0 by CheckDays on a new calendar day.
    /// </summary>
    private ObscuredInt m_NewDayPlayTime;
	
    /// <summary>
    /// Counter raised by OverTime and set back to 0 by CheckDays together with m_NewDayPlayTime.
    /// </summary>
    private ObscuredInt m_IsOverTime;
	
    /// <summary>
    /// 是否静音
    /// </summary>
    private bool m_IsMute;

    /// <summary>
    /// 是否震动
    /// </summary>
    private bool m_IsShake;
	
    /// <summary>
    /// Working values for CheckDays only: the running day count read from the plain PlayerPrefs key
    /// "day", and today's short date string.
    /// </summary>
    private int days;
    private string today;

    // ================== //
    //    公有的属性和方法   //
    // ================== //

    #region 公有的属性
    /// <summary>
    /// 金钱的数量，为只读属性
    /// </summary>
    public int gold
    {
        // The ObscuredInt field converts implicitly to a plain int on return; the other getters
        // below do the same for their obscured types.
        get
        {
            return m_Gold;
        }
    }
	
    /// <summary>
    /// 粒子的种类
    /// </summary>
    public string particleType { get { return m_ParticleType; } }

    /// <summary>
    /// 粒子的颜色
    /// </summary>
    public string particleColor { get { return m_ParticleColor; } }
	
    /// <summary>
    /// 粒子的种类
    /// </summary>
    public string particle { get { return m_Particle; } }
	
    /// <summary>
    /// 是否静音
    /// </summary>
    public bool isMute
    {
        get
        {
            return m_IsMute;
        }
    }

    /// <summary>
    /// 是否震动
    /// </summary>
    public bool isShake
    {
        get
        {
            return m_IsShake;
        }	
    }
	
    /// <summary>
    /// 是否去除广告
    /// </summary>
    public bool isNoAds
    {
        get
        {
            return m_NoAds;
        }
    }
	
    /// <summary>
    /// ScoreTop
    /// </summary>
    public int scoreTop
    {
        get
        {
            return m_ScoreTop;
        }
    }
	
    /// <summary>
    /// ScoreLast
    /// </summary>
    public int scoreLast
    {
        get
        {
            return m_ScoreLast;
        }
    }

    /// <summary>
    /// 玩家的颜色
    /// </summary>
    public string playerSkin
    {
        get
        {
            return m_PlayerSkin;
        }
    }
	
    /// <summary>
    /// 光环的颜色
    /// </summary>
    public string ringSkin
    {
        get
        {
            return m_RingSkin;
        }
    }
	
    /// <summary>
    ///购买表
    /// </summary>
    public ShopDataManager shopDataManager { get { return m_ShopDataManager; } }
	
    /// <summary>
    /// 解锁表
    /// </summary>
    public UnlockDataManager unlockDataManager { get { return m_UnlockDataManager; } }
	
    /// <summary>
    /// 皮肤的数量
    /// </summary>
    public int skinCount { get { return m_SkinCount; } }
	
    /// <summary>
    /// 二次机会的数量
    /// </summary>
    public int SecondChanceCount { get { return m_SecondChance; } }
	
    /// <summary>
    /// 获取游戏次数
    /// </summary>
    public int PlayTimes { get { return m_PlayTimes; } }

    /// <summary>
    /// Exposes m_NewDay, which is raised by ChangeNewDayPlayTime rather than by a method named
    /// after it.
    /// </summary>
    public int NewDay { get { return m_NewDay; } }
	
    public int NewDayPlayTime { get { return m_NewDayPlayTime; } }
	
    public int IsOverTime { get { return m_IsOverTime; } } 
	
    #endregion

    /// <summary>
    /// Callers must run this before using any property, because until then the fields hold defaults
    /// and both data managers are null.
    /// </summary>
    public void OnAwake()
    {
        // 读取记录好的数据，放到内存里
        m_ParticleType = ObscuredPrefs.GetString(m_ID_ParticleType, string.Empty);
        // Empty type and color mean no particle style; ChangeParticle clears both together when
        // either one is empty or null.
        m_ParticleColor = ObscuredPrefs.GetString(m_ID_ParticleColor, string.Empty);
		m_Particle = ObscuredPrefs.GetString(m_ID_Particle, "0");
        m_Gold = ObscuredPrefs.GetInt(m_ID_Gold, 0);

        m_IsMute = ObscuredPrefs.GetBool(m_ID_IsMute, false);
        // Vibration defaults to on and sound to not muted when no value has been saved yet.
        m_IsShake = ObscuredPrefs.GetBool(m_ID_IsShake, true);
        m_ScoreTop = ObscuredPrefs.GetInt(m_ID_ScoreTop, 0);
        m_ScoreLast = ObscuredPrefs.GetInt(m_ID_ScoreLast, 0);
        m_PlayerSkin = ObscuredPrefs.GetString(m_ID_PlayerSkin, "0");
        m_RingSkin = ObscuredPrefs.GetString(m_ID_RingSkin, "0");
        m_NoAds = ObscuredPrefs.GetBool(m_ID_NoAds, false);
        m_SkinCount = ObscuredPrefs.GetInt(m_ID_SkinCount, 0);
        m_SecondChance = ObscuredPrefs.GetInt(m_ID_SecondChance, 0);
        m_PlayTimes = ObscuredPrefs.GetInt(m_ID_PlayTimes, 0);
        // These three daily counters are loaded here and may be reset just below by IsNewDay and
        // CheckDays.
        m_NewDay = ObscuredPrefs.GetInt(m_ID_IsNewDay, 0);
        m_NewDayPlayTime = ObscuredPrefs.GetInt(m_ID_NewDayPlayTime, 0);
        m_IsOverTime = ObscuredPrefs.GetInt(m_ID_IsOverTime, 0);

        //添加类
        m_UnlockDataManager = new UnlockDataManager();
        // The unlock manager has to exist before LoadLoginTime, because SaveLoginTime passes the
        // login counts to it.
        m_UnlockDataManager.OnAwake();
        m_ShopDataManager = new ShopDataManager();
        m_ShopDataManager.OnAwake();

        // The order is login tracking, then the m_NewDay reset, then the reset of the play-time
        // and overtime counters. All three compare today's date with dates stored earlier.
        LoadLoginTime();
        IsNewDay();
        CheckDays();

        // GetInt returns 0 when "First" has never been set, so this block runs once per install.
        // Setting it to 1 at the end stops it from running again.
        if (PlayerPrefs.GetInt("First") == 0)
        {
            // Grants skins 1, 31 and 45. Each BuySkin is followed by ChangeSkinCount, so a fresh
            // save's skin count goes from 0 to 3.
            shopDataManager.SetChecked(1);
            shopDataManager.SetChecked(31);
            shopDataManager.BuySkin(1);
            ChangeSkinCount();
            shopDataManager.BuySkin(31);
            ChangeSkinCount();
            shopDataManager.BuySkin(45);
            ChangeSkinCount();
            shopDataManager.CheckIsUnlock(1);
            shopDataManager.CheckIsUnlock(31);
            // m_Particle starts as "0", so "45" is a change: it is stored and ChangeParticle
            // records the Acid type and Green color.
            ChangePlayerParticle("45", "Acid", "Green");
            ChangePlayerSkin("1");
            ChangeRingSkin("31");
            PlayerPrefs.SetInt("First",1);
            PlayerPrefs.Save();
        }
    }

    public void OnStart()
    {
    }

    /// <summary>
    /// Raises m_NewDay under the IsNewDay key and saves it straight away.
    /// </summary>
    public void ChangeNewDayPlayTime()
    {
        m_NewDay++;
        ObscuredPrefs.SetInt(m_ID_IsNewDay, m_NewDay);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// Raises m_NewDayPlayTime, the counter that CheckDays clears on a new calendar day.
    /// </summary>
    public void ChangePlayTime()
    {
        m_NewDayPlayTime++;
        ObscuredPrefs.SetInt(m_ID_NewDayPlayTime, m_NewDayPlayTime);
        ObscuredPrefs.Save();
    }

    public void OverTime()
    {
        m_IsOverTime++;
        ObscuredPrefs.SetInt(m_ID_IsOverTime, m_IsOverTime);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// Resets m_NewDay when the stored play day is a calendar day or more before today. The stored
    /// date is a short date string, so it is written and parsed with the current culture.
    /// </summary>
    public void IsNewDay()
    {
        string date = ObscuredPrefs.GetString(m_ID_LastPlayDay, string.Empty);

        if (date != string.Empty)
        {
            // For example, a stored date of yesterday gives ts.Days of 1, so the counter is reset
            // and today's date replaces the stored one.
            System.TimeSpan ts = System.DateTime.Now.Date - System.Convert.ToDateTime(date);

            if (ts.Days >= 1)
            {
                m_NewDay = 0;
                ObscuredPrefs.SetInt(m_ID_IsNewDay, m_NewDay);
                ObscuredPrefs.SetString(m_ID_LastPlayDay, System.DateTime.Now.ToShortDateString());
            }

        }
        else
        {
            // The last play day is written on the first run and again whenever a new day is
            // found, so m_NewDay is reset once per calendar day.
            date = System.DateTime.Now.ToShortDateString();
            ObscuredPrefs.SetString(m_ID_LastPlayDay, date);
        }
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// 读取登录时间并检查登陆和不间断登录的天数
    /// </summary>
    public void LoadLoginTime()
    {
        // The stored value has the form "time,loginDays,streak", as built by SaveLoginTime.
        string lastTime = ObscuredPrefs.GetString(m_ID_LastLoginTimes, string.Empty);

        if (lastTime != string.Empty)
        {

            // Index 0 is the last login time, index 1 the total login days and index 2 the
            // uninterrupted streak.
            string[] loginData = lastTime.Split(',');
            this.m_LastLoginTime = System.DateTime.Parse(loginData[0]);
            this.m_LoginDays = int.Parse(loginData[1]);
            this.m_UninterruptedLoginDays = int.Parse(loginData[2]);

            // Compares calendar dates, as IsNewDay and CheckDays do, so the first launch on a
            // later date counts as a new login day however few hours have passed.
            System.TimeSpan ts = System.DateTime.Now.Date - m_LastLoginTime.Date;

            if (ts.Days >= 1)
            {
                m_LastLoginTime = System.DateTime.Now;
                m_LoginDays++;
                m_UninterruptedLoginDays++;
                // A missed calendar day breaks the streak: e.g. ts.Days of 2 bumps the streak,
                // then this sets it back to 1, while total login days still rise by one.
                if (ts.Days > 1)
                {
                    m_UninterruptedLoginDays = 1;
                }
                // Only saved when the date has changed, so the stored time stays at the first
                // login of each calendar day.
                SaveLoginTime();
            }

        }
        else
        {
            // First run: both the total and the streak start at 1 and are saved at once.
            m_LastLoginTime = System.DateTime.Now;
            m_LoginDays = 1;
            m_UninterruptedLoginDays = 1;
            SaveLoginTime();
        }

    }

    /// <summary>
    /// Joins the time and both counts with commas, for example "…,5,3" for five login days with a
    /// three-day streak. It then lets the unlock manager check login-based unlocks against these
    /// counts.
    /// </summary>
    private void SaveLoginTime()
    {
        // DateTime.ToString uses the current culture, which is the same one DateTime.Parse in
        // LoadLoginTime reads it back with.
        string saveTimes = m_LastLoginTime.ToString() + ',' + m_LoginDays + ',' + m_UninterruptedLoginDays;
        ObscuredPrefs.SetString(m_ID_LastLoginTimes, saveTimes);
        ObscuredPrefs.Save();

        m_UnlockDataManager.CheckTotalLoginTimes();
        m_UnlockDataManager.CheckUninterruptedLoginDays(m_UninterruptedLoginDays);
    }

    /// <summary>
    /// 改变获得的皮肤数量
    /// </summary>
    public void ChangeSkinCount()
    {
        m_SkinCount++;
        ObscuredPrefs.SetInt(m_ID_SkinCount, m_SkinCount);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// 改变获得的二次机会数量
    /// </summary>
    public void ChangeSecondChance()
    {
        m_SecondChance++;
        ObscuredPrefs.SetInt(m_ID_SecondChance, m_SecondChance);
        ObscuredPrefs.Save();
    }
	
    /// <summary>
    /// 游戏次数改变
    /// </summary>
    public void ChangePlayTimes() 
    {
        m_PlayTimes++;
        ObscuredPrefs.SetInt(m_ID_PlayTimes, m_PlayTimes);
        ObscuredPrefs.Save();
    } 
	
    /// <summary>
    /// 改变上局分数
    /// </summary>
    public void ChangeScoreLast(int changeValue)
    {
        // An unchanged score skips the write. A negative score is stored as 0.
        if (changeValue == m_ScoreLast)
            return;
        m_ScoreLast = changeValue;
        m_ScoreLast = Mathf.Max(m_ScoreLast, 0);
        ObscuredPrefs.SetInt(m_ID_ScoreLast, m_ScoreLast);
        ObscuredPrefs.Save();
    }
	
    /// <summary>
    /// 改变最高分
    /// </summary>
    public void ChangeScoreTop(int changeValue)
    {
        // Only a new best counts: with a top of 120, a value of 150 is stored, while 100, 120 or 0
        // are ignored.
        if (changeValue == 0)
            return ;
        if (changeValue <= m_ScoreTop)
            return;
        m_ScoreTop = changeValue;
        m_ScoreTop = Mathf.Max(m_ScoreTop, 0);
        ObscuredPrefs.SetInt(m_ID_ScoreTop, m_ScoreTop);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// 改变光环的颜色
    /// </summary>
    public void ChangeRingSkin(string skin)
    {
        // The incoming string is cast to ObscuredString so it can be compared with the stored
        // obscured value. ChangePlayerSkin and ChangePlayerParticle do the same.
        if ((ObscuredString)skin == m_RingSkin)
            return;
        m_RingSkin = skin;
        ObscuredPrefs.SetString(m_ID_RingSkin, m_RingSkin);
        ObscuredPrefs.Save();
    }
	
    /// <summary>
    /// 改变眼睛的颜色
    /// </summary>
    public void ChangePlayerSkin(string skin)
    {
        if ((ObscuredString)skin == m_PlayerSkin)
            return;
        m_PlayerSkin = skin;
        ObscuredPrefs.SetString(m_ID_PlayerSkin, m_PlayerSkin);
        ObscuredPrefs.Save();
    }
	
    /// <summary>
    /// 改变眼睛的粒子
    /// </summary>
    public void ChangePlayerParticle(string particle,string particleType="Acid",string particleColor="Green")
    {
        // When the particle id is unchanged this returns early, so new type and color arguments
        // are not applied either.
        if ((ObscuredString)particle == m_Particle)
            return;
        m_Particle = particle;
        ObscuredPrefs.SetString(m_ID_Particle, m_Particle);
        ObscuredPrefs.Save();
        // Type and color are saved through ChangeParticle, which skips its own write when both
        // already match.
        ChangeParticle(particleType, particleColor);
    }
	
    /// <summary>
    /// 改变震动开关
    /// </summary>
    public void ChangeShake(bool isShake)
    {
        if (m_IsShake == isShake)
            return;
        m_IsShake = isShake;
        ObscuredPrefs.SetBool(m_ID_IsShake, m_IsShake);
        ObscuredPrefs.Save();
    }
	
    /// <summary>
    /// 改变静音开关
    /// </summary>
    public void ChangeMute(bool isMute)
    {
        if (m_IsMute == isMute)
            return;
        m_IsMute = isMute;
        ObscuredPrefs.SetBool(m_ID_IsMute, m_IsMute);
        ObscuredPrefs.Save();
    }
	
    /// <summary>
    /// 改变粒子
    /// </summary>
    public void ChangeParticle(string particleType,string particleColor)
    {
        // Type and color are kept as a pair: if either is empty or null, both are cleared;
        // otherwise both are replaced.
        if(particleType == string.Empty || particleColor ==string.Empty || particleType == null || particleColor == null)
        {
            // Nothing is written when the stored pair is already empty.
            if (m_ParticleType == (ObscuredString)string.Empty && m_ParticleColor == (ObscuredString)string.Empty)
                return;
            else
            {
                m_ParticleType = string.Empty;
                m_ParticleColor = string.Empty;
            }
        }
        else
        {
            if (m_ParticleType == (ObscuredString)particleType && m_ParticleColor == (ObscuredString)particleColor)
                return;
            else
            {
                m_ParticleType = particleType;
                m_ParticleColor = particleColor;
            }
        }
        // This write is reached only when the pair actually changed.
        ObscuredPrefs.SetString(m_ID_ParticleType, m_ParticleType);
        ObscuredPrefs.SetString(m_ID_ParticleColor, m_ParticleColor);
        ObscuredPrefs.Save();
    }
	
    /// <summary>
    /// 改变金钱的数值
    /// </summary>
    public void ChangeGold(int changeValue)
    {
        // changeValue can be negative for spending. For example, a gold of 30 with a change of -50
        // gives -20, which is then clamped to 0.
        if (changeValue == 0)
            return;

        m_Gold += changeValue;
        m_Gold = Mathf.Max(m_Gold, 0);
        ObscuredPrefs.SetInt(m_ID_Gold, m_Gold);
        ObscuredPrefs.Save();
	}

    /// <summary>
    /// 改变是否去除广告
    /// </summary>
    public void ChangeNoAds(bool isNoAds)
    {
        if (m_NoAds == isNoAds)
            return;

        m_NoAds = isNoAds;
        ObscuredPrefs.SetBool(m_ID_NoAds, m_NoAds);
        ObscuredPrefs.Save();
	}

    /// <summary>
    /// Tracks calendar days in plain PlayerPrefs under the keys "day", "one" and "date". On each
    /// new day it clears the new-day play-time and overtime counters.
    /// </summary>
    private void CheckDays()
    {
        today = System.DateTime.Now.ToShortDateString();
        days = PlayerPrefs.GetInt("day");
        // Before the "one" flag is set, today's date is stored as "date". The first launch then
        // finds a difference of 0 days, so nothing is reset.
        if (PlayerPrefs.GetInt("one") == 0)
        {
            PlayerPrefs.SetString("date", today);
            PlayerPrefs.SetInt("one", 1);
        }    
        // "date" is a short date string, so Convert.ToDateTime reads it with the current culture.
        if ((System.DateTime.Now.Date - System.Convert.ToDateTime(PlayerPrefs.GetString("date"))).Days >= 1)
        {
            days++;
            PlayerPrefs.SetString("date", today);
            PlayerPrefs.SetInt("day", days);
            if (days >= 1)
            {
                // Both counters are cleared in memory and in ObscuredPrefs, which overwrites the
                // values OnAwake loaded earlier.
                m_NewDayPlayTime = 0;
                m_IsOverTime = 0;
                ObscuredPrefs.SetInt(m_ID_NewDayPlayTime, m_NewDayPlayTime);
                ObscuredPrefs.SetInt(m_ID_IsOverTime, m_IsOverTime);
            }
        }
    }
}
