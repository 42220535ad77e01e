/*
 * Keeps a leaderboard of names and scores in a single PlayerPrefs string. Every save or read first
 * reparses that string into allRankInfoList, sorted by score from high to low. SaveRankInfo then
 * adds the new entry, sorts again, trims the list to max and writes the whole list back under the
 * same key.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RankManager {

    static RankManager _instance;
    public static RankManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RankManager();
            }
            return _instance;
        }
    }
    /// <summary>
    /// A new list is built by each parseRankInfo call, so a list returned earlier is a snapshot
    /// that later saves do not change.
    /// </summary>
    List<RankInfo> allRankInfoList;
    int max=50;//最多可以显示50条记录
    public void SaveRankInfo(string name, int score)
    {

        parseRankInfo();

        RankInfo rankInfo = new RankInfo();
        rankInfo.UserName = name;
        rankInfo.Score = score;
        allRankInfoList.Add(rankInfo);


        allRankInfoList.Sort(CompareScoreArray);


        // Removing one entry is enough because the saved list already held at most max and one was
        // added. With 50 saved, the lowest of the 51 is dropped, and that can be the new entry.
        if (allRankInfoList.Count > max)
        {
            allRankInfoList.RemoveAt(allRankInfoList.Count - 1);
        }

        // Stored as "name+score" joined by "|", e.g. "a+90|b+70"; '%', '+' and '|' in names are
        // escaped.
        string rankStr = "";
        for (int i = 0; i < allRankInfoList.Count; i++)
        {
            string oneInfo = "";
            oneInfo += allRankInfoList[i].UserName.Replace("%", "%25").Replace("+", "%2B").Replace("|", "%7C");
            oneInfo += "+";
            oneInfo += allRankInfoList[i].Score;

            if (i != allRankInfoList.Count - 1)
            {
                oneInfo += "|";
            }
            rankStr += oneInfo;
        }

        PlayerPrefs.SetString("zhuiguang_RankInfo", rankStr);
    }

    //排行榜读取排行信息
    public List<RankInfo> GetRankInfo()
    {
        parseRankInfo();
        return allRankInfoList;
    }


    private void parseRankInfo()
    {
        allRankInfoList = new List<RankInfo>();
        string RankStr = PlayerPrefs.GetString("zhuiguang_RankInfo");
        if (!string.IsNullOrEmpty(RankStr))
        {
            string[] strArray = RankStr.Split('|');
            for (int i = 0; i < strArray.Length; i++)
            {
                // Splitting on '+' works because '+' inside a name was escaped when saved;
                // UnescapeDataString then turns "a%2Bb+90" back into name "a+b" with score 90.
                string[] singleRankInfoArray = strArray[i].Split('+');
                RankInfo rankInfo = new RankInfo();
                rankInfo.UserName = Uri.UnescapeDataString(singleRankInfoArray[0]);
                // int.Parse throws if the stored score text is not a whole number.
                rankInfo.Score = int.Parse(singleRankInfoArray[1]);
                allRankInfoList.Add(rankInfo);
            }
        }


        if (allRankInfoList.Count > 0)
        {
            allRankInfoList.Sort(CompareScoreArray);
        }
    }

    /// <summary>
    /// Orders by descending score: for 90 against 70 it returns -1, so 90 comes first. Ties return
    /// 0, and List.Sort is not stable, so equal scores have no fixed order.
    /// </summary>
    public int CompareScoreArray(RankInfo rank1, RankInfo rank2)
    {
        if (rank1.Score == rank2.Score)
        {
            return 0;
        }
        else if (rank1.Score > rank2.Score)
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }
}
