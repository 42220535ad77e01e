/*
 * Each public method builds one screen's objects with Make, fills the scripts' public fields as a
 * scene would, and only then sends Start, so Start finds its references set. Awake has already run
 * inside AddComponent, before any field was assigned. Objects made without a parent sit at the
 * root, where GameObject.Find and FindObjectOfType can reach them. Sprites and Clips fill sprite
 * arrays and AudioClip fields with blank objects that carry only a name.
 */
using System.Linq;
using System.Reflection;
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for each screen: creates the objects that its scene holds, sets the
/// fields that the Inspector sets (blank sprites and clips with names as placeholders), then
/// wakes the scripts and sends Start, as Unity does when the scene loads.
/// </summary>
public static class Scenes
{
    public static UIControlScript Login()
    {
        UIControlScript ui = Make<UIControlScript>("Canvas");
        // RequestTest sits on the same object as UIControlScript, so Program finds it with
        // login.GetComponent<RequestTest>().
        ui.gameObject.AddComponent<RequestTest>();
        ui.Panel_Login = new GameObject("Panel_Login");
        ui.Panel_Register = new GameObject("Panel_Register");
        ui.Panel_ErrorHint = new GameObject("Panel_ErrorHint");
        ui.Login_InputUser = Make<InputField>("Login_InputUser");
        ui.Login_InputPwd = Make<InputField>("Login_InputPwd");
        ui.Register_InputUser = Make<InputField>("Register_InputUser");
        ui.Register_InputPwd = Make<InputField>("Register_InputPwd");
        ui.Register_InputRPwd = Make<InputField>("Register_InputRPwd");
        ui.Error_TextHint = Make<Text>("Error_TextHint");
        // Sent last, after every field above is set.
        ui.gameObject.SendMessage("Start");
        return ui;
    }

    public static GameObject Game()
    {
        GameObject game = new GameObject("GameManager");
        Transform canvas = new GameObject("Canvas").transform;
        // FoodHolder is a child of the canvas, looked up by name at run time rather than held in a
        // field. Make<Transform> returns the object's existing RectTransform instead of adding a
        // second transform.
        Make<Transform>("FoodHolder", canvas);
        Make<Transform>("ControlPanel", canvas);
        // All four scripts share GameManager, so one SendMessage("Start") reaches each of them in
        // the order they were added.
        MainUIController ui = game.AddComponent<MainUIController>();
        FoodMaker foodMaker = game.AddComponent<FoodMaker>();
        massage round = game.AddComponent<massage>();
        HealthBar healthBar = game.AddComponent<HealthBar>();
        ui.msgText = Make<Text>("msgText", canvas);
        ui.msgText.transform.localPosition = new Vector3(-300, 400, 0);
        ui.msg2Text = Make<Text>("msg2Text", canvas);
        ui.scoreText = Make<Text>("scoreText", canvas);
        ui.lengthText = Make<Text>("lengthText", canvas);
        ui.pauseImage = Make<Image>("pauseImage", canvas);
        // Sprites("pause", 2) yields sprites named pause0 and pause1.
        ui.pauseSprites = Sprites("pause", 2);
        ui.bgImage = Make<Image>("bgImage", canvas);
        foreach (string border in new[] { "Up", "Down", "Left", "Right" })
            Make<Image>(border, ui.bgImage.transform);
        ui.Colorch = Make<Text>("Colorch", canvas);
        ui.ColorEng = Make<Text>("ColorEng", canvas);
        // Holds 17 food sprites, the same count as the card sprites below, so every card index
        // also names a food sprite.
        foodMaker.foodSprites = Sprites("food", 17);
        // The prefab is itself an active root object named Food. Instantiate copies of it are
        // named Food(Clone).
        foodMaker.foodPrefab = Make<Image>("Food").gameObject;
        round.massageSprites = Sprites("card", 17);
        round.massagePrefab = Make<Image>("Card").gameObject;
        round.turefoodPrefab = Make<Image>("TrueFood").gameObject;
        // Fills every public AudioClip field of massage.
        Clips(round);
        healthBar.healthText = Make<Text>("healthText", canvas);
        healthBar.healthBar1 = Make<Image>("healthBar1", canvas);
        healthBar.healthBar2 = Make<Image>("healthBar2", canvas);
        healthBar.healthBar3 = Make<Image>("healthBar3", canvas);
        healthBar.healthBar4 = Make<Image>("healthBar4", canvas);
        healthBar.healthBar5 = Make<Image>("healthBar5", canvas);
        game.SendMessage("Start");
        return game;
    }

    public static New ColourViewer()
    {
        // Another root FoodHolder is made for this screen. GameObject.Find returns the newest live
        // match, so it finds this one ahead of the game's.
        Make<Transform>("FoodHolder");
        New viewer = Make<New>("ColourViewer");
        viewer.Colorch = Make<Text>("Colorch");
        viewer.ColorEng = Make<Text>("ColorEng");
        viewer.colorper = Make<Image>("Colour").gameObject;
        viewer.ColorSprites = Sprites("colour", 10);
        Clips(viewer);
        viewer.gameObject.SendMessage("Start");
        return viewer;
    }

    public static RankListPanel Leaderboard()
    {
        // Resolution is added before the Camera, so its Awake runs while the object has no Camera
        // yet. Its Start comes later, after the Camera exists.
        GameObject camera = Make<Resolution>("Main Camera").gameObject;
        camera.AddComponent<Camera>();
        RankListPanel panel = Make<RankListPanel>("Panel_排行榜");
        panel.openButton = Make<Button>("openButton");
        panel.rankParent = Make<Rank_Position>("Content", panel.transform).transform;
        // The Text children are added after RankItem, so RankItem's Awake runs before they exist.
        panel.rankItemTemplete = Make<RankItem>("RankItem");
        foreach (string child in new[] { "排名", "昵称", "分数" })
            Make<Text>(child, panel.rankItemTemplete.transform);
        // Start goes to the camera first, then the Content holder, then the panel.
        foreach (GameObject gameObject in new[] { camera, panel.rankParent.gameObject, panel.gameObject })
            gameObject.SendMessage("Start");
        return panel;
    }

    public static SDKManager Share()
    {
        Make<ShareSDK>("Main Camera");
        SDKManager manager = Make<SDKManager>("SDKManager");
        manager.smsBtn = Make<Button>("smsBtn");
        manager.weChatBtn = Make<Button>("weChatBtn");
        manager.emailBtn = Make<Button>("emailBtn");
        manager.smsContentBtn = Make<Button>("smsContentBtn");
        manager.infoText = Make<Text>("infoText");
        manager.gameObject.SendMessage("Start");
        return manager;
    }

    private static T Make<T>(string name, Transform parent = null) where T : Component
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent, false);
        // Every GameObject already starts with a RectTransform, so asking for Transform or
        // RectTransform returns that one and adds nothing.
        return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
    }

    private static Sprite[] Sprites(string name, int count)
    {
        // Names are the prefix plus an index from 0, for example card0 to card16 for a count of
        // 17.
        return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
    }

    /// <summary>Fills each AudioClip field with a blank clip named after the field.</summary>
    private static void Clips(MonoBehaviour script)
    {
        // GetFields() sees only public instance fields whose type is exactly AudioClip. Private
        // fields and arrays of clips stay null.
        foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(script, new AudioClip { name = field.Name });
    }
}
