// The host's scenes and prefabs, built in code as the Unity scenes would hold them: the objects, child
// names, components, Inspector values and button wiring that the game's scripts look up, and no game
// logic. Animator states stand for the scenes' animation clips; where a clip keys a field or calls an
// animation event at its end, the state's end does the same.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Registers a builder for each scene name and a factory for each prefab path, which the host calls
/// when the game loads them. Boot creates the persistent managers, "Loading" builds the menu, and
/// every level ID read from the two level files builds a level, special for those from
/// LevelConfigure.json. Builders create objects through Node, Label and Press, so the names and
/// active flags match the child lookups the scripts make. They then assign components to the
/// scripts' fields. Animator states carry durations, and some carry a callback for their end.
/// Common must run before a scene's UI, which depends on the camera it tags.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program loads this name first.
    /// </summary>
    public const string Boot = "Boot";

    public static void Register()
    {
        Host.RegisterScene(Boot, BuildBoot);
        Host.RegisterScene("Loading", BuildMenu);
        // The closures ignore the level, so every level ID builds the same layout and differs only
        // in the special flag.
        foreach (LevelData level in ReadLevels("LevelLoadData.json")) Host.RegisterScene(level.Level_ID, () => BuildLevel(false));
        foreach (LevelData level in ReadLevels("LevelConfigure.json")) Host.RegisterScene(level.Level_ID, () => BuildLevel(true));
        Host.RegisterPrefab("Preafab/GetCoinNumber", () => Label("GetCoinNumber", null).gameObject);
        Host.RegisterPrefab("Preafab/连杀弹窗", () =>
        {
            // ui is true so the popup root gets a RectTransform even without a parent.
            GameObject popup = Node("连杀弹窗", null, true, true);
            Transform background = Node("背景图", popup.transform).transform;
            Label("CountContent_Text", background);
            Label("KillContent_Text", background);
            return popup;
        });
        foreach (string path in new[] { "CollisionParticle/boom", "CollisionParticle/piguboom", "CollisionParticle/piguboom1",
                                        "shanshan/prafab/EatGoldCoin_00", "shanshan/prafab/EatGoldCoin_01", "shanshan/prafab/EatGoldCoin_02" })
            Host.RegisterPrefab(path, () => Node(path.Substring(path.LastIndexOf('/') + 1)));
    }

    /// <summary>The level list, or the special levels, from the files the game reads.</summary>
    static LevelData[] ReadLevels(string file)
    {
        string text = Json.ReadFile(file, Application.streamingAssetsPath);
        // LevelConfigure.json wraps its levels in a list, and only the first entry's Levels are
        // read; the other file holds Levels at its top level.
        return file == "LevelConfigure.json"
            ? JsonUtility.FromJson<LevelConfigure>(text).gLevelConfigure[0].Levels.ToArray()
            : JsonUtility.FromJson<LevelConfigureData>(text).Levels.ToArray();
    }

    static GameObject Node(string name, Transform parent = null, bool active = true, bool ui = false)
    {
        // UI nodes, and any node placed under a RectTransform, get a RectTransform; for example,
        // Node("Stars", t) under the UIManager canvas gets one.
        GameObject go = ui || parent is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // Passing false keeps the new node's local position, rotation and scale rather than its
        // world ones.
        if (parent != null) go.transform.SetParent(parent, false);
        // Inactive nodes are the hidden panels and templates that the scripts show or clone later.
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, bool active = true)
    {
        return Node(name, parent, active, true).AddComponent<Text>();
    }

    static Button Press(string name, Transform parent, UnityAction onClick = null, bool active = true)
    {
        Button button = Node(name, parent, active, true).AddComponent<Button>();
        // With no onClick, no listener is added here.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static Material Mask()
    {
        Material mask = new Material(Shader.Find("UI/Mask"));
        mask.SetFloat("_MaskValue", 1f);
        return mask;
    }

    /// <summary>A character: tagged, with child 0 "mesh" whose renderer has the inner face, body, outer face and face slots.</summary>
    static GameObject Model(string name, Transform parent, string tag, bool active = true)
    {
        GameObject model = Node(name, parent, active);
        model.tag = tag;
        // Slot order is inner face, body, outer face, face, which matches the slots 0, 1 and 2
        // used by ColorSelectAreaManager.RandomColor.
        Node("mesh", model.transform).AddComponent<Renderer>().sharedMaterials =
            new[] { "FaceIn", "Body", "FaceOut", "Face" }.Select(m => new Material(Shader.Find(m))).ToArray();
        return model;
    }

    static void Common(bool level)
    {
        GameObject camera = Node("Main Camera");
        camera.tag = "MainCamera";
        // Levels get EnableCameraDepthInForward and the menu gets a plain Camera; both objects are
        // tagged MainCamera.
        if (level) camera.AddComponent<EnableCameraDepthInForward>();
        else camera.AddComponent<Camera>();
        GameObject looks = Node("ReadMaterial");
        looks.AddComponent<ReadMaterial>();
        looks.AddComponent<ReplacementSkin>();
        // Every EffectSoundType except None gets a one-sample, one-channel 44100 Hz clip named
        // after it, so a lookup by type always finds an entry.
        Node("EffectSoundManager").AddComponent<EffectSoundManager>().EffectAudios = Enum.GetValues(typeof(EffectSoundType)).Cast<EffectSoundType>()
            .Where(t => t != EffectSoundType.None)
            .Select(t => new EffectAudioStuct { ClipType = t, audioClip = AudioClip.Create(t.ToString(), 1, 1, 44100, false) }).ToArray();
    }

    /// <summary>The "ad failed" panel: it stays up for one run of its clip.</summary>
    static GameObject DelayPanel(Transform parent, out Text tip)
    {
        // It starts hidden, and the caller keeps the tip label through the out parameter.
        GameObject panel = Node("ADSLoadingDelayPanle", parent, false);
        panel.AddComponent<Animator>().AddState("Show", 1.5f);
        tip = Label("AdLoadTipText1", panel.transform);
        return panel;
    }

    static void BuildBoot()
    {
        GameObject strut = Node("InitPlayerAttributesStrut");
        InitPlayerAttributesStrut init = strut.AddComponent<InitPlayerAttributesStrut>();
        // The end of Splash sets is_AnimEnd, which Program waits for with its opening 2.5 seconds.
        strut.AddComponent<Animator>().AddState("Splash", 2f, () => init.is_AnimEnd = true);
        Node("ReadPlayerAttributes").AddComponent<ReadPlayerAttributes>();
        Node("DataManger").AddComponent<DataManger>();
        Node("UmengManager").AddComponent<UmengManager>();
        GameObject sdk = Node("SDK");
        sdk.AddComponent<SDKobj>();
        sdk.AddComponent<UFacebookAds>();
        Node("GameManager").AddComponent<GameManager>();
        Node("ReadAchievementData").AddComponent<ReadAchievementData>();
        Node("ReaLevelConfigure").AddComponent<ReaLevelConfigure>();
    }

    static void BuildMenu()
    {
        Common(false);
        LTLocMain locMain = Node("LTLocMain").AddComponent<LTLocMain>();
        LTGameText texts = Node("LTGameText").AddComponent<LTGameText>();
        // The menu model is handed to UI_RoleControl both as the transform to turn and as the
        // object whose colours change.
        GameObject model = Model("Player", null, "Player");

        GameObject ui = Node("UIManager", null, true, true);
        Transform t = ui.transform;
        ui.AddComponent<Canvas>();
        UIManager menu = ui.AddComponent<UIManager>();
        Animator animator = ui.AddComponent<Animator>();
        UI_RoleControl role = ui.AddComponent<UI_RoleControl>();
        role.Player = model.transform;
        role.Player_ColorObj = model;
        // Idle has zero length; each Reverse state below hides its panel at its end, and the
        // forward states have no callback.
        animator.AddState("Idle", 0f);
        animator.AddState("CustomColor", 0.5f);
        animator.AddState("CustomColorReverse", 0.5f, () => menu.CustomColorPlane.SetActive(false));
        animator.AddState("Setting", 0.5f);
        animator.AddState("SettingReverse", 0.5f, () => menu.SetUpPlane.SetActive(false));
        animator.AddState("5GoldCoin", 0.5f);
        animator.AddState("5GoldCoinReverse", 0.5f, () => menu.CoinDoublePanel.SetActive(false));

        // Program's drag command looks for this name.
        EventTrigger touch = Node("RoleTouchArea", t).AddComponent<EventTrigger>();
        foreach (EventTriggerType type in new[] { EventTriggerType.PointerEnter, EventTriggerType.PointerExit })
        {
            EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
            // Each entry captures its own type, so enter calls PointerEnter and exit calls
            // PointerExit.
            entry.callback.AddListener(_ => { if (type == EventTriggerType.PointerEnter) role.PointerEnter(); else role.PointerExit(); });
            touch.triggers.Add(entry);
        }
        Node("Diadema", t).AddComponent<DiademaAnimation>();
        menu.CoinText = Label("CoinText", t);
        menu.FragText = Label("FragText", t);
        menu.LevelText = Label("LevelText", t);
        menu.Start_Parent = Node("Stars", t).transform;
        // This is an inactive template with an Icon child.
        menu.Start1 = Node("Star", t, false);
        menu.Start1.AddComponent<Image>();
        Node("Icon", menu.Start1.transform).AddComponent<Image>();
        // InputName is the field the type command targets.
        menu.InputName = Node("InputName", t).AddComponent<InputField>();
        menu.BeginButton = Press("BeginButton", t);
        texts.PlayText = Label("PlayText", menu.BeginButton.transform);
        texts.KillText = Label("KillText", t);
        texts.UpText = Label("UpText", t);
        menu.StartPlayMask = Node("StartPlayMask", t, false).AddComponent<Image>();
        menu.StartPlayMask.material = Mask();
        menu.RankButton_O = Press("RankButton_O", t);

        GameObject upgrades = Node("Upgrades", t);
        upgrades.AddComponent<ButtonControl>();
        // These names are the children that ButtonControl.Gradedisplay finds, and each gets the
        // Level_Text and Coin_Text labels it writes.
        foreach (string stat in new[] { "Aggressivity", "Defenses", "Speed", "DropCoin" })
        {
            Button button = Press(stat, upgrades.transform);
            UpgradeTrigger trigger = button.gameObject.AddComponent<UpgradeTrigger>();
            // The trigger learns its stat before its Upgrade is wired to the click.
            trigger.ReceiveMessenge(stat);
            button.onClick.AddListener(trigger.Upgrade);
            Label("Level_Text", button.transform);
            Label("Coin_Text", button.transform);
        }
        menu.UPEffect = Node("UPEffect", t, false);
        menu.UPEffect.AddComponent<Image>().material = new Material(Shader.Find("UI/UpgradeEffect"));
        menu.UPEffect_Parent = Node("UPEffect_Parent", t).transform;

        menu.CustomColorButton_O = Press("CustomColorButton_O", t);
        menu.CustomColorPlane = Node("CustomColorPlane", t, false);
        Transform c = menu.CustomColorPlane.transform;
        ColorButtonControl colorButtons = menu.CustomColorPlane.AddComponent<ColorButtonControl>();
        menu.CustomColorPlane.AddComponent<ColorSelectAreaManager>();
        texts.ColorText = Label("ColorText", c);
        // Only Face_In starts active, so one colour area shows when the panel opens.
        menu.Face_In = ColorArea("Face_In", c, true, out texts.HueText_FI, out texts.SaturationText_FI, out texts.BrightnessStr_FI);
        menu.Face_Out = ColorArea("Face_Out", c, false, out texts.HueText_FO, out texts.SaturationText_FO, out texts.BrightnessStr_FO);
        menu.Body = ColorArea("Body", c, false, out texts.HueText_B, out texts.SaturationText_B, out texts.BrightnessStr_B);
        // Each button passes its own area name, such as "Body" from BodyButton.
        foreach (string area in new[] { "Face_In", "Face_Out", "Body" }) Press(area + "Button", c, () => colorButtons.ReceiveColorChangeButton(area));
        menu.RandomColorButton = Press("RandomColorButton", c);
        menu.CustomColorButton_T = Press("CustomColorButton_T", c);
        texts.ConfirmText = Label("ConfirmText", menu.CustomColorButton_T.transform);

        menu.Setup_O = Press("Setup_O", t);
        menu.SetUpPlane = Node("SetUpPlane", t, false);
        Transform s = menu.SetUpPlane.transform;
        menu.Setup_C = Press("Setup_C", s);
        texts.Music = Label("Music", s);
        texts.Sound = Label("Sound", s);
        texts.NoAdsText = Label("NoAdsText", s);
        texts.NoAdsNotesText = Label("NoAdsNotesText", s);
        texts.RestoreText = Label("RestoreText", s);
        texts.GlodTimesText = Label("GlodTimesText", s);
        menu.CommentButton = Press("CommentButton", s);
        texts.CommentText = Label("CommentText", menu.CommentButton.transform);
        // After switching language, UpdateLocData rewrites the labels in the new language.
        Press("LanguageButton", s, () => { locMain.ChangeLanguage(-1); texts.UpdateLocData(); });

        menu.CoinDoubleButton_O = Press("CoinDoubleButton_O", t);
        menu.CoinDoublePanel = Node("CoinDoublePanel", t, false);
        Transform d = menu.CoinDoublePanel.transform;
        menu.CoinDoubleButton = Press("CoinDoubleButton", d);
        menu.CoinDoubleButton_C = Press("CoinDoubleButton_C", d);
        texts.ExplainText1 = Label("ExplainText1", d);
        texts.ExplainText2 = Label("ExplainText2", d);
        Text countDown = Label("ADSCountDown", t);
        // The countdown component sits on its own label and writes its time there.
        countDown.gameObject.AddComponent<ADSCountDown>().CountDownText = countDown;
        menu.ADSLoadingPanle = Node("ADSLoadingPanle", t, false);
        texts.AdLoadTipText2 = Label("AdLoadTipText2", menu.ADSLoadingPanle.transform);
        menu.ADSLoadingDelayPanle = DelayPanel(t, out texts.AdLoadTipText1);
    }

    /// <summary>A colour area of the colour panel, holding the ColorStruct of its part.</summary>
    static GameObject ColorArea(string name, Transform parent, bool active, out Text hue, out Text saturation, out Text brightness)
    {
        GameObject area = Node(name, parent, active);
        area.AddComponent<ColorStruct>();
        hue = Label("Hue", area.transform);
        saturation = Label("Saturation", area.transform);
        brightness = Label("Brightness", area.transform);
        return area;
    }

    static void BuildLevel(bool special)
    {
        Common(true);
        GameObject stage = Node("Stage");
        Node("ParticleManager").AddComponent<ParticleManager>();
        LTGameText texts = Node("LTGameText").AddComponent<LTGameText>();

        GameObject canvas = Node("UI_Main", null, true, true);
        Transform c = canvas.transform;
        UI_Main main = canvas.AddComponent<UI_Main>();
        main.uiCanvas = canvas.AddComponent<Canvas>();
        // Common(true) has already tagged the MainCamera object that Camera.main finds.
        main.uiCanvas.worldCamera = Camera.main;
        main.HeadInfoRoot = (RectTransform)Node("HeadInfoRoot", c).transform;
        main.CoinNumberRoot = (RectTransform)Node("CoinNumberRoot", c).transform;
        main.EvenKillRoot = (RectTransform)Node("EvenKillRoot", c).transform;
        LevelConfigures config = Node("LevelConfigures").AddComponent<LevelConfigures>();
        // Special levels get 1 and normal levels get 0.
        config.SpecialMode = special ? 1 : 0;
        config.CanvasAnimator = canvas.AddComponent<Animator>();
        // The end of Start enables player movement, but the animator starts disabled, so the state
        // does not run from load.
        config.CanvasAnimator.AddState("Start", 1f, () => config.PlayerMoveControl = true);
        config.CanvasAnimator.enabled = false;
        // Program's stick command finds the joystick by this name.
        GameObject rocker = Node("New Joystick", c);
        ETCJoystick joystick = rocker.AddComponent<ETCJoystick>();

        GameObject player = Model("Player", null, "Player");
        player.AddComponent<Rigidbody>().drag = 2f;
        player.AddComponent<Collider>();
        PlayerControll control = player.AddComponent<PlayerControll>();
        // The control's joystick is assigned by field name through Host.SetField.
        Host.SetField(control, "joystick", joystick);
        control.Kill_Parent = main.EvenKillRoot;
        DropDetection drop = player.AddComponent<DropDetection>();
        drop.StageCenter = stage.transform;
        // The stage sits at the origin, so a player resting at (7, 0, 0) is 7 units out, more than
        // 6, and counts as dropped.
        drop.StageRadius = 6f;
        player.AddComponent<BoomRotate>();

        GameObject ai = Node("AI");
        // This inactive template, with its flag sprite and TextMesh children, is given to each
        // enemy's CloneEnemyName.
        GameObject nameTemplate = Node("EnemyName", null, false);
        Node("国旗", nameTemplate.transform).AddComponent<SpriteRenderer>();
        Node("EnemyNameText", nameTemplate.transform).AddComponent<TextMesh>();
        // All three spawn points are 2 units from the centre, well inside the radius of 6.
        Vector3[] places = { new Vector3(0, 0, 2), new Vector3(2, 0, 0), new Vector3(0, 0, -2) };
        for (int i = 0; i < places.Length; i++)
        {
            // This yields Enemy1 to Enemy3 under AI, each tagged Enemy.
            GameObject enemy = Model("Enemy" + (i + 1), ai.transform, "Enemy");
            enemy.transform.localPosition = places[i];
            enemy.AddComponent<Collider>();
            enemy.AddComponent<BoomRotate>();
            CloneEnemyName label = enemy.AddComponent<CloneEnemyName>();
            label.name = nameTemplate;
            label.name_parent = main.HeadInfoRoot;
            label.Trage = enemy.transform;
        }

        GameObject results = Node("ScenceUIControl", c);
        Transform r = results.transform;
        Node("转场紫色遮罩", r, false).AddComponent<Image>().material = Mask();
        ScenceUIControl scene = results.AddComponent<ScenceUIControl>();
        Animator animator = results.AddComponent<Animator>();
        // Idle has zero length and the other results states last one second.
        foreach (string state in new[] { "Idle", "Failed", "Victory", "Update", "Gift", "Double" }) animator.AddState(state, state == "Idle" ? 0f : 1f);
        // OnContinueOver reaches the AnimtionEevent on the same object, which loads "Loading", the
        // menu scene.
        animator.AddState("Continue", 1f, () => results.SendMessage("OnContinueOver"));
        results.AddComponent<AudioSource>();
        results.AddComponent<AnimtionEevent>().Dobule = AudioClip.Create("Dobule", 1, 1, 44100, false);

        scene.Player = player;
        scene.All_AI = ai;
        scene.Rocker = rocker;
        scene.CoinPlane = Node("CoinPlane", c);
        scene.AllCoin = Label("AllCoin", scene.CoinPlane.transform);
        scene.FragPlane = Node("FragPlane", c);
        scene.NowFrag = Label("NowFrag", scene.FragPlane.transform);
        texts.MoveTipsText = Label("MoveTips", c);
        scene.StartGrowthPanel = Node("StartGrowthPanel", c);
        Transform g = scene.StartGrowthPanel.transform;
        texts.FreeEnhance1Text = Label("FreeEnhance1", g);
        texts.FreeEnhance2Text = Label("FreeEnhance2", g);
        scene.StartGrowthButton_T = Press("StartGrowthButton_T", g);
        texts.FreeEnhanceButtonText = Label("Text", scene.StartGrowthButton_T.transform);
        scene.StartGrowthButton_C = Press("StartGrowthButton_C", g);
        scene.ADSLoadingPanle = Node("ADSLoadingPanle", c, false);
        texts.AdLoadTipText2 = Label("AdLoadTipText2", scene.ADSLoadingPanle.transform);
        scene.ADSLoadingDelayPanle = DelayPanel(c, out texts.AdLoadTipText1);
        scene.Camera = Node("ResultCamera", r, false);
        scene.Camera.AddComponent<Camera>();
        // The results model is inactive and Untagged, unlike the Player model.
        scene.Player_Model = Model("ResultModel", r, "Untagged", false);
        scene.Player_Image = Node("Player_Image", r, false);
        scene.Player_Image.AddComponent<Image>();
        scene.JumpMask = Node("JumpMask", r, false);
        scene.GameOverMask = Node("GameOverMask", r, false);
        scene.UpEffect = Node("UpEffect", r, false);

        scene.Defeated_Plane = Node("Defeated_Plane", r, false);
        Transform f = scene.Defeated_Plane.transform;
        Node("云纹", Node("结算底图", f).transform).AddComponent<Image>();
        // Tally returns the kill label and passes the bonus label back through out.
        texts.KillText_G_F = Tally(f, out texts.BonusText_F);
        Transform offers = Node("广告随机按钮", f).transform;
        // Each pair holds a child name and the word that scene.Upgrade receives.
        string[][] rewards = { new[] { "攻击力", "Aggressivity" }, new[] { "防御力", "Defenses" }, new[] { "移动速度", "Speed" },
                               new[] { "掉落金币等级", "Coin" }, new[] { "失败金币礼包", "FailedCoin" } };
        foreach (string[] reward in rewards)
        {
            // The offers start hidden, and each captures its own reward word.
            Button offer = Press(reward[0], offers, () => scene.Upgrade(reward[1]), false);
            offer.gameObject.AddComponent<Image>();
            Label("按钮描述_Text", offer.transform);
            Label("功能描述_Text", offer.transform);
        }
        // Its label is stored only for special levels, below.
        Text restartFailed = Label("Text", Press("再来一局", offers, null, false).transform);
        texts.ContinueText_F = Label("Text", Press("继续按钮", f, scene.ContinueButton).transform);
        Label("文字", Node("等级提升表现", f, false).transform);
        Node("底图", f, false).AddComponent<Image>();
        Label("失败金币礼包得到后特果", Node("礼包", f, false).transform);

        scene.Victory_Plane = Node("Victory_Plane", r, false);
        Transform v = scene.Victory_Plane.transform;
        Node("结算底图", v);
        texts.KillText_G_V = Tally(v, out texts.BonusText_V);
        // This needs Tally above to have created the coin child; before it, Find would return null
        // and the node would sit at the root.
        GameObject doubled = Node("双倍金币UI", v.Find("金币数量显示"), false);
        texts.DobuleText = Label("双倍_Text", doubled.transform);
        scene.DoubleCointext = Label("双倍金币数量_Text", doubled.transform);
        // The outline is added disabled.
        scene.DoubleCointext.gameObject.AddComponent<Outline>().enabled = false;
        Transform prize = Node("广告按钮", v).transform;
        // Special levels get a restart button under the prize node, and normal levels get a
        // double-coin offer calling Upgrade("DoubleCoin").
        if (special)
        {
            texts.RestartText_F = restartFailed;
            texts.RestartText_V = Label("Text", Press("再来一局", prize, null, false).transform);
        }
        else
        {
            Button doubleCoin = Press("双倍金币礼包", prize, () => scene.Upgrade("DoubleCoin"), false);
            doubleCoin.gameObject.AddComponent<Image>();
            texts.DobuleBonusText = Label("Text", doubleCoin.transform);
        }
        texts.ContinueText_V = Label("Text", Press("继续按钮", v, scene.ContinueButton).transform);
    }

    /// <summary>Children 1 and 2 of a results panel: the kill count and the coins of the round, with their labels.</summary>
    static Text Tally(Transform panel, out Text bonus)
    {
        Transform kills = Node("杀人数显示", panel).transform;
        Label("杀人数量显示_Text", kills);
        Transform coins = Node("金币数量显示", panel).transform;
        Label("金币数量显示_Text", coins);
        // The multiplier label starts hidden.
        Label("倍数显示", Node("底图", coins).transform, false);
        bonus = Label("奖励_Text", coins);
        // The kill count label is created last, after the label beside it.
        return Label("杀人数_Text", kills);
    }
}
