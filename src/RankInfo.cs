using UnityEngine;

/// <summary>
/// 排行榜数据结构体
/// </summary>
public class RankInfo
{
    public string UserName; //用户名
    public int Score; //分数 int类型

    /// <summary>
    /// Keeps the name and score exactly as given.
    /// </summary>
    public RankInfo(string name, int score)
    {
        UserName = name;
        Score = score;
    }

    /// <summary>
    /// Parameterless constructor, so serializers can create an empty instance and fill the fields.
    /// </summary>
    public RankInfo()
    {
    }

}
