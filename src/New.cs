/*
 * Runs a ten-color flashcard screen from one index, test, which runs from 0 to 9. Start finds
 * FoodHolder and calls getColor, which spawns the color image from colorper and keeps that copy in
 * color. chanage and Bechanage move test forward or back with wraparound, swap the sprite and set
 * read. The next Update then speaks the color once through PlayClipAtPoint and clears read, and it
 * also rewrites the Chinese and English labels on every frame. Audios replays the current clip on
 * demand, and Homew loads scene index 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;
public class New : MonoBehaviour
{
    /// <summary>
    /// One-shot flag for speech. While it is true, the next Update plays the clip for test and then
    /// sets it to false. It starts true, so the first color is spoken on the first frame.
    /// </summary>
    public bool read = true;
    private static New _instance;
    public static New Instance
    {
        get
        {
            return _instance;
        }
    }
    /// <summary>
    /// Rewritten on every frame from test, together with ColorEng. If test is outside 0 to 9, the
    /// last text stays as it was.
    /// </summary>
    public Text Colorch;
    public Text ColorEng;
    /// <summary>
    /// Selects the entry in ColorSprites, the clip among Listen1 to Listen10, and the label pair.
    /// chanage and Bechanage keep it between 0 and 9, so ColorSprites needs at least ten entries or
    /// they throw IndexOutOfRangeException.
    /// </summary>
    public int test;
    public GameObject color;
    public GameObject colorper;
    private Transform foodHolder;
    public Sprite[] ColorSprites;
    public AudioClip Listen1;
    public AudioClip Listen2;
    public AudioClip Listen3;
    public AudioClip Listen4;
    public AudioClip Listen5;
    public AudioClip Listen6;
    public AudioClip Listen7;
    public AudioClip Listen8;
    public AudioClip Listen9;
    public AudioClip Listen10;
    #region Unity
    void Start()
    {
        // Must run before getColor, because the spawned image is parented under foodHolder.
        // GameObject.Find returns null when no object has that name, and .transform then throws.
        foodHolder = GameObject.Find("FoodHolder").transform;
        getColor();
    }

    // Update is called once per frame
    void Update()
    {
        // Each clip plays once per re-arm. chanage and Bechanage set read back to true, and Update
        // clears it inside the matching case.
        if (read == true)
        {
            switch (test)
            {
                case 0:
                    AudioSource.PlayClipAtPoint(Listen1, Vector3.zero);
                    // read is known to be true here, so the toggle always clears it.
                    read = !read;
                    break;
                case 1:
                    AudioSource.PlayClipAtPoint(Listen2, Vector3.zero);
                    read = !read;
                    break;
                case 2:
                    AudioSource.PlayClipAtPoint(Listen3, Vector3.zero);
                    read = !read;
                    break;
                case 3:
                    AudioSource.PlayClipAtPoint(Listen4, Vector3.zero);
                    read = !read;
                    break;
                case 4:
                    AudioSource.PlayClipAtPoint(Listen5, Vector3.zero);
                    read = !read;
                    break;
                case 5:
                    AudioSource.PlayClipAtPoint(Listen6, Vector3.zero);
                    read = !read;
                    break;
                case 6:
                    AudioSource.PlayClipAtPoint(Listen7, Vector3.zero);
                    read = !read;
                    break;
                case 7:
                    AudioSource.PlayClipAtPoint(Listen8, Vector3.zero);
                    read = !read;
                    break;
                case 8:
                    AudioSource.PlayClipAtPoint(Listen9, Vector3.zero);
                    read = !read;
                    break;
                case 9:
                    AudioSource.PlayClipAtPoint(Listen10, Vector3.zero);
                    read = !read;
                    break;
                default:
                    break;
            }
        }
        // Runs every frame whether or not read is set, so a change to test shows in the labels on
        // the next frame.
        switch (test)
        {
            case 0:
                Colorch.text = "黑色";
                ColorEng.text = "Black";
                break;
            case 1:
                Colorch.text = "棕色";
                ColorEng.text = "Brown";
                break;
            case 2:
                Colorch.text = "蓝色";
                ColorEng.text = "Blue";
                break;
            case 3:
                Colorch.text = "绿色";
                ColorEng.text = "Green";
                break;
            case 4:
                Colorch.text = "青色";
                ColorEng.text = "Cyan";
                break;
            case 5:
                Colorch.text = "粉色";
                ColorEng.text = "Pink";
                break;
            case 6:
                Colorch.text = "灰色";
                ColorEng.text = "Gray";
                break;
            case 7:
                Colorch.text = "紫色";
                ColorEng.text = "Purple";
                break;
            case 8:
                Colorch.text = "红色";
                ColorEng.text = "Red";
                break;
            case 9:
                Colorch.text = "白色";
                ColorEng.text = "White";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Steps forward and wraps from 9 back to 0; re-arms read so the new color is spoken, and shows
    /// its sprite.
    /// </summary>
    public void chanage()
    {
        if (test < 9)
        {
            test++;
            read = true;
        }
        else
        {
            test = 0; 
            read = true;
        }
        // The sprite changes at once, while the sound and labels follow on the next Update. For
        // example, with test at 9 a call sets test to 0 and shows ColorSprites[0].
        color.GetComponent<Image>().sprite = ColorSprites[test];


    }
    /// <summary>
    /// Mirror of chanage that steps back instead of forward. From 0 it wraps to 9, re-arms read and
    /// shows ColorSprites[9].
    /// </summary>
    public void Bechanage()
    {
        if (test > 0)
        {
            test--;
            read = true;
        }
        else
        {
            test = 9; 
            read = true;
        }
        color.GetComponent<Image>().sprite = ColorSprites[test];

    }
    /// <summary>
    /// Plays the clip for the current test immediately and leaves read untouched, so it does not
    /// interfere with the one-shot speech in Update. A test outside 0 to 9 matches no case and
    /// plays nothing.
    /// </summary>
    public void Audios()
    {
        switch (test)
        {
            case 0:
                AudioSource.PlayClipAtPoint(Listen1, Vector3.zero);
                break;
            case 1:
                AudioSource.PlayClipAtPoint(Listen2, Vector3.zero);
                break;
            case 2:
                AudioSource.PlayClipAtPoint(Listen3, Vector3.zero);
                break;
            case 3:
                AudioSource.PlayClipAtPoint(Listen4, Vector3.zero);
                break;
            case 4:
                AudioSource.PlayClipAtPoint(Listen5, Vector3.zero);
                break;
            case 5:
                AudioSource.PlayClipAtPoint(Listen6, Vector3.zero);
                break;
            case 6:
                AudioSource.PlayClipAtPoint(Listen7, Vector3.zero);
                break;
            case 7:
                AudioSource.PlayClipAtPoint(Listen8, Vector3.zero);
                break;
            case 8:
                AudioSource.PlayClipAtPoint(Listen9, Vector3.zero);
                break;
            case 9:
                AudioSource.PlayClipAtPoint(Listen10, Vector3.zero);
                break;

        }
    }
    #endregion
    /// <summary>
    /// Called once from Start: shows ColorSprites[test]; chanage and Bechanage change the sprite
    /// after that.
    /// </summary>
    public void getColor()
    {
        // The color field is overwritten with the new instance, so chanage and Bechanage change
        // the spawned copy and not the prefab.
        color = Instantiate(colorper);
        color.GetComponent<Image>().sprite = ColorSprites[test];
        color.transform.SetParent(foodHolder, false);
        // The position is set in foodHolder's local space after parenting. 45 * 30 and 20 * 30 put
        // the image at (1350, 600, 0).
        int x = 45;
        int y = 20;
        color.transform.localPosition = new Vector3(x * 30, y * 30, 0);
    }
    public void Homew()
    {
        // Build index 3 in the scene list.
        SceneManager.LoadScene(3);
    }
    
}
