/*
 * Shows the leaderboard as a pooled list of rows. Start registers Initbutton on the button and
 * also runs it once. Initbutton clears the local rank key, saves each entry from
 * RequestManager.GetRankList through RankManager, and calls Init. Init hides every pooled row,
 * reads RankManager's list back, and fills one reused or new row per entry, in list order.
 */
using QuataBex.NetWork;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挂载在场景1：主界面 -> Panel_排行榜上的代码
/// </summary>
public class RankListPanel : MonoBehaviour
{
    #region 单例

    public static RankListPanel _instance = null;

    public static RankListPanel Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RankListPanel();

            }

            return _instance;
        }
    }


    #endregion

    public Button openButton;//“排行”按钮
    public List<RankInfo> allRankInfoList; //所有的用户列表信息
    public RankItem rankItemTemplete;//RankItem模板
    public Transform rankParent;//rankItem挂载的父物体

    /// <summary>
    /// Pool of every row created so far. Rows are hidden instead of destroyed and are reactivated
    /// by GetARankItem.
    /// </summary>
    private List<RankItem> rankitemList;

    private void Start()
    {
        rankitemList = new List<RankItem>();

        //给“排行榜”按钮添加点击事件
        openButton.onClick.AddListener(Initbutton);
        // Running the handler once at Start fills the list before the button is ever pressed.
        Initbutton();
    }

    public void Initbutton()
    {
        //每次加载时都重置本地
        PlayerPrefs.DeleteKey("zhuiguang_RankInfo");

        // Each entry carries its score as a string, and int.Parse below throws FormatException if
        // that string is not an integer.
        List<UserData> rankList = RequestManager.Instance.GetRankList();

        foreach (var item in rankList)
        {
            Debug.Log(item.Score);

            RankManager.Instance.SaveRankInfo(item.UserName, int.Parse(item.Score));

        }

        Init();
    }

    /// <summary>
    /// 生成排行榜上每一项的信息
    /// </summary>
    public void Init()
    {
        //我们延用之前的RankItem对象，重新对里面的参数进行赋值
        //没用完的RankItem先隐藏
        if (rankitemList.Count > 0)
        {
            // Every row is hidden first, so GetARankItem hands the rows back in pool order. Any
            // row not refilled stays hidden.
            foreach (var item in rankitemList)
            {
                item.gameObject.SetActive(false);
            }
        }

        allRankInfoList = RankManager.Instance.GetRankInfo();

        // An empty list returns here, leaving all rows hidden.
        if (allRankInfoList.Count <= 0)
        {
            return;
        }
        else
        {
            for (int i = 0; i < allRankInfoList.Count; i++)
            {
                RankItem rankItem = GetARankItem();

                // The position in the list becomes the displayed rank, starting at 1.
                rankItem.Init(i + 1,allRankInfoList[i].UserName, allRankInfoList[i].Score);

            }
        }

    }

    /// <summary>
    ///  当没有可用的RankItem时，创建新的RankItem
    /// </summary>
    /// <returns></returns>
    private RankItem CreatANewRankItem()
    {
        RankItem rankItem = Instantiate(rankItemTemplete.gameObject).GetComponent<RankItem>();

        rankItem.transform.SetParent(rankParent);

        // SetParent without a second argument keeps the world transform, which can change
        // localScale, so the scale is reset to one afterwards.
        rankItem.transform.localScale = Vector3.one;

        rankitemList.Add(rankItem);

        return rankItem;

    }

    /// <summary>
    /// 返回rankItem
    /// </summary>
    /// <returns></returns>
    private RankItem GetARankItem()
    {
        for (int i = 0; i < rankitemList.Count; i++)
        {
            // Returns the first inactive row in the pool. A new row is created only when every row
            // in the pool is already active.
            if (!rankitemList[i].gameObject.activeInHierarchy)
            {
                rankitemList[i].gameObject.SetActive(true);

                return rankitemList[i];

            }
        }

        return CreatANewRankItem();
    }
}
