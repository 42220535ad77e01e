/*
 * Keeps the most recently woken FoodMaker in a static Instance. Each MakeFood call places one copy
 * of foodPrefab under the object named FoodHolder, on a 30-unit grid bounded by massage.Instance's
 * limits.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 食物生成器：在游戏区域的随机位置生成一个与当前卡片不同的食物
/// </summary>
public class FoodMaker : MonoBehaviour
{
    private static FoodMaker _instance;
    public static FoodMaker Instance
    {
        get
        {
            return _instance;
        }
    }
    public Sprite[] foodSprites;
    public GameObject foodPrefab;
    public int x_food_count;
    public int y_food_count;
    /// <summary>
    /// 当前卡片的序号，由 massage 设置
    /// </summary>
    public int j;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 生成一个食物：图片取自 foodSprites 但不是 foodSprites[j]，位置在 30 单位的网格上
    /// </summary>
    public void MakeFood()
    {
        // Draws from 0 to Length-2, then shifts draws at or above j up by one, so every index
        // except j is equally likely. With 17 sprites and j = 5, a draw of 5 gives 6 and a draw of
        // 15 gives 16.
        int index = Random.Range(0, foodSprites.Length - 1);
        if (index >= j)
        {
            index++;
        }
        GameObject food = Instantiate(foodPrefab);
        food.GetComponent<Image>().sprite = foodSprites[index];
        food.transform.SetParent(GameObject.Find("FoodHolder").transform, false);
        // The maximum is exclusive. With xlimit 10 and xoffset 2, x runs from -8 to 9, which gives
        // positions from -240 to 270.
        int x = Random.Range(-massage.Instance.xlimit + massage.Instance.xoffset, massage.Instance.xlimit);
        int y = Random.Range(-massage.Instance.ylimit, massage.Instance.ylimit);
        food.transform.localPosition = new Vector3(x * 30, y * 30, 0);
    }
}
