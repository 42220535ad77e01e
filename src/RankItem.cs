/*
 * Fills one leaderboard row. Init looks up three child Text components by name and writes the
 * rank, name and score into them.
 */
using UnityEngine.UI;
using UnityEngine;
/// <summary>
/// 挂在排行榜Item预制体上的代码，用来初始化数据
/// </summary>
public class RankItem : MonoBehaviour
{
    public Text text_rank;
    public Text text_name;
    public Text text_score;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void Init(int rank, string name, int score)
    {
        text_rank = transform.Find("排名").GetComponent<Text>();
        text_name = transform.Find("昵称").GetComponent<Text>();
        text_score = transform.Find("分数").GetComponent<Text>();

        text_rank.gameObject.SetActive(true);

        // For example, rank 3 produces 第3名. The children are looked up again on every call.
        text_rank.text = "第" + rank + "名";
        text_name.text = name;
        text_score.text = score.ToString();


    }

}
