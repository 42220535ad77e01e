/*
 * Runs the main game screen UI through a singleton set in Awake. Each frame it maps an index read
 * from massage.Instance to a Chinese and English color or shape name. It also keeps score and
 * length counters updated by UpdateUI, and pauses or resumes by setting Time.timeScale. Home loads
 * scene 1 and sends a positive score to RequestManager. Start restores normal time and hides the
 * background's border images when the saved "border" preference is 0.
 */
using QuataBex.NetWork;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//主游戏画面、查看名字/颜色/形状、UI显示、暂停和退出按钮、退出重来游戏
public class MainUIController : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so the most recently awakened instance wins; Instance is null
    /// until one has awakened.
    /// </summary>
    private static MainUIController _instance;

    public static MainUIController Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
    }

    public bool isPause;   //是否暂停

    public int score;      //积分
    public int length;     //长度

    public Text msgText;
    public Text msg2Text;
    public Text scoreText;
    public Text lengthText;
    public Image pauseImage;
    public Sprite[] pauseSprites;
    public Image bgImage;

    //中文 英文
    public Text Colorch;
    public Text ColorEng;

    public int test;

    // Start is called before the first frame update
    void Start()
    {
        //Time.timeScale 控制时间进度 暂停和恢复使用
        Time.timeScale = 1;
        // The default of 1 keeps the border visible when the preference was never saved.
        if (PlayerPrefs.GetInt("border", 1) == 0)
        {
            hasBorder = false;
            // Only the direct children of bgImage are visited, and each one is expected to carry
            // an Image component.
            foreach (Transform item in bgImage.gameObject.transform)
            {
                item.gameObject.GetComponent<Image>().enabled = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Indexes 0 to 9 are plain colors and 10 to 16 are blue shapes or objects; any other value
        // leaves both texts as they were on the previous frame.
        switch (massage.Instance.indexs)
        {
            case 0:
                msgText.text = "黑色";
                msg2Text.text = "Black";
                break;
            case 1:
                msgText.text = "棕色";
                msg2Text.text = "Brown";
                break;
            case 2:
                msgText.text = "蓝色";
                msg2Text.text = "Blue";
                break;
            case 3:
                msgText.text = "绿色";
                msg2Text.text = "Green";
                break;
            case 4:
                msgText.text = "青色";
                msg2Text.text = "Cyan";
                break;
            case 5:
                msgText.text = "粉色";
                msg2Text.text = "Pink";
                break;
            case 6:
                msgText.text = "灰色";
                msg2Text.text = "Gray";
                break;
            case 7:
                msgText.text = "紫色";
                msg2Text.text = "Purple";
                break;
            case 8:
                msgText.text = "红色";
                msg2Text.text = "Red";
                break;
            case 9:
                msgText.text = "白色";
                msg2Text.text = "White";
                break;
            case 10:
                msgText.text = "蓝色圆形";
                msg2Text.text = "Blue Circular";
                break;
            case 11:
                msgText.text = "蓝色方形";
                msg2Text.text = "Blue Square";
                break;
            case 12:
                msgText.text = "蓝色三角形";
                msg2Text.text = "Blue Triangle";
                break;
            case 13:
                msgText.text = "蓝色星星";
                msg2Text.text = "Blue Star";
                break;
            case 14:
                msgText.text = "蓝色菱形";
                msg2Text.text = "Blue Diamond";
                break;
            case 15:
                msgText.text = "蓝色汽车";
                msg2Text.text = "Blue Car";
                break;
            case 16:
                msgText.text = "蓝色飞机";
                msg2Text.text = "Blue Plane";
                break;
            default:
                break;
        }
    }

    //更新UI显示
    public void UpdateUI(int s = 5, int l = 1)
    {
        // With the defaults, a score of 10 and a length of 3 become 15 and 4; negative arguments
        // lower them.
        score += s;
        length += l;
        scoreText.text = "得分:" + score;
        lengthText.text = "长度:" + length;
    }

    //测试代码
    public void chanage(){

        // Cycles test through 0 to 11: at 11 the next call sets it back to 0.
        if(test < 11){
            test = test + 1;
        }else{
            test = 0;
        }
        

    }


    //调用暂停和恢复
    //暂停后，对应方法不执行了，所以也把时间停了

    public bool hasBorder = true;

    public void Pause()
    {
        // Each call flips the state, so paired calls pause and then resume. A timeScale of 0 stops
        // deltaTime-driven movement and FixedUpdate, but Update still runs.
        isPause = !isPause;
        if (isPause)
        {
            Time.timeScale = 0;
        }
        else
        {//还原了本身的状态
            Time.timeScale = 1;
        }
    }


    //退出按钮：退出当前游戏，重新回到开始界面
    public void Home()
    {
        //切换到其他场景
        SceneManager.LoadScene(1);
        // LoadScene takes effect after the current frame, so this object and its score are still
        // available for the upload that follows.
        if(score > 0)
        {
            //上传成绩
            MonoSingleton<RequestManager>.Instance.UpdateRankList(MainUIController.Instance.score.ToString());
        }
    }
}
