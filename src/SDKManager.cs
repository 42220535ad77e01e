/*
 * Connects four buttons to ShareSDK share actions and reports each outcome in a Text field and the
 * console. Start takes the ShareSDK component from the object named "Main Camera" and registers
 * ShareResultHandler as its result callback, then attaches the click listeners. Three buttons open
 * the platform list limited to one platform, and the fourth shares straight to SMS. All four send
 * the same content from GetShareInfo, which differs only in the title suffix.
 */
using UnityEngine;
using System.Collections;
using cn.sharesdk.unity3d;
using UnityEngine.UI;

public class SDKManager : MonoBehaviour {

    public Button smsBtn;
    public Button weChatBtn;
    public Button emailBtn;
    public Button smsContentBtn;
    public Text infoText;

    private ShareSDK ssdk;

    // Use this for initialization
    void Start ()
    {
        // Init has to run first so that ssdk is set before any listener can use it.
        Init();
        InitBtns();
    }

    void Init()
    {
        // GameObject.Find returns null when no object has exactly this name, and the GetComponent
        // call then throws.
        ssdk = GameObject.Find("Main Camera").GetComponent<ShareSDK>();
        ssdk.shareHandler = ShareResultHandler;
    }

    void InitBtns()
    {
        smsBtn.onClick.AddListener(OnClickTestMsgBtn);
        weChatBtn.onClick.AddListener(OnClickWeChatBtn);
        emailBtn.onClick.AddListener(OnClickEmailBtn);
        smsContentBtn.onClick.AddListener(OnClickShowContentBtn);
    }

    void PrintInfo(string info)
    {
        infoText.text = info;
    }

    void OnClickTestMsgBtn()
    {
        PrintInfo("OnClickTestMsgBtn");
        ssdk.ShowPlatformList(new PlatformType[] { PlatformType.SMS }, GetShareInfo(" SMS "), 100, 100);
    }

    void OnClickWeChatBtn()
    {
        PrintInfo("OnClickWeChatBtn");
        ssdk.ShowPlatformList(new PlatformType[] { PlatformType.WeChat }, GetShareInfo("we chat"), 100, 100);
    }

    void OnClickEmailBtn()
    {
        PrintInfo("OnClickEmailBtn");
        ssdk.ShowPlatformList(new PlatformType[] { PlatformType.Mail }, GetShareInfo("mail"), 100, 100);
    }

    void OnClickShowContentBtn()
    {
        PrintInfo("OnClickShowContentBtn");
        // Shares directly to SMS without showing a platform list.
        ssdk.ShareContent(PlatformType.SMS, GetShareInfo("SMS"));
    }

    /// <summary>
    /// The label only changes the title, so "mail" gives "test title:mail". The content is sent
    /// with the webpage share type.
    /// </summary>
    ShareContent GetShareInfo(string platformType)
    {

        ShareContent content = new ShareContent();
        content.SetText("this is a test string.");
        content.SetImageUrl("https://f1.webshare.mob.com/code/demo/img/1.jpg");
        content.SetTitle("test title:" + platformType);
        content.SetTitleUrl("http://www.mob.com");
        content.SetSite("Mob-ShareSDK");
        content.SetSiteUrl("http://www.mob.com");
        content.SetUrl("http://www.mob.com");
        content.SetComment("test description");
        content.SetMusicUrl("http://mp3.mwap8.com/destdir/Music/2009/20090601/ZuiXuanMinZuFeng20090601119.mp3");
        content.SetShareType((int)ContentType.Webpage);
        return content;
    }

    /// <summary>
    /// ShareSDK invokes this for every share request. A state other than Success, Fail or Cancel
    /// produces no output.
    /// </summary>
    void ShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            PrintInfo("Success" + MiniJSON.jsonEncode(result));
            print("share result :");
            print(MiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Fail)
        {
            PrintInfo("Fail" + MiniJSON.jsonEncode(result));
            // This second call replaces the text set just above, so infoText ends up showing only
            // the JSON.
            PrintInfo(MiniJSON.jsonEncode(result));
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            PrintInfo("cancel !");
            print("cancel !");
        }
    }




}
