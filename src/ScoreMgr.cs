using UnityEngine;

/// <summary>
/// 分数管理器
/// </summary>
public class ScoreMgr 
{
    static string Key_HistoryMaxScore = "KeyHistoryMaxScore";
    private static ScoreMgr _instance;
    /// <summary>
    /// 玩家得分
    /// </summary>
    private int playerScore = 0;

    /// <summary>
    /// 获取实例
    /// </summary>
    /// <returns>分数管理器实例</returns>
    public static ScoreMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ScoreMgr();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 得分
    /// </summary>
    public int HistoryScore { get; set; }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Uses 0 when no best score is stored.
        HistoryScore = PlayerPrefs.GetInt(Key_HistoryMaxScore, 0);
    }

    /// <summary>
    /// 玩家分数
    /// </summary>
    public int PlayerScore
    {
        get
        {
            return playerScore;
        }
        set
        {
            this.playerScore = value;
        }
    }
    /// <summary>
    /// 添加分数
    /// </summary>
    /// <param name="score">增加的分数</param>
    public void AddScore(int score)
    {
        // No cap or overflow check; a negative value lowers the score.
        playerScore += score;
    }

    /// <summary>
    /// 保存玩家历史最高得分
    /// </summary>
    public void SaveHistoryScore()
    {
        // Rereads the stored best so the comparison does not use a stale HistoryScore.
        HistoryScore = GetHistoryScore();
        if (playerScore > HistoryScore)
        {
            HistoryScore = playerScore;
            PlayerPrefs.SetInt(Key_HistoryMaxScore, HistoryScore);
        }
        // Cleared whether or not a new best was set, so read PlayerScore before calling this.
        PlayerScore = 0;
    }

    /// <summary>
    /// 获得玩家历史最高得分
    /// </summary>
    /// <return>new HistoryScore 返回更新的玩家历史最高得分</return>
    public int GetHistoryScore()
    {
        return PlayerPrefs.GetInt(Key_HistoryMaxScore);
    }
}
