// The scenes, built in code: they do the part that the editor's scene files do in the engine. Each holds
// the objects that the scripts find by name, with the components and fields the scripts use, set as the
// editor would set them, and the buttons wired to the methods they call. Art is a blank sprite with a name.
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Each builder only creates and wires objects. Engine runs it with loading set, so no Awake or
/// OnEnable fires until the whole scene exists, and every field set here after AddComponent is in
/// place when the scripts wake.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Being static, one mixer serves all scenes and loads, so a level set in the menu is still in
    /// it in the game scene.
    /// </summary>
    public static readonly AudioMixer mixer = new AudioMixer { name = "MainMixer" };
    /// <summary>
    /// Name suffixes for the two UI languages, "CH" marking the Chinese texts as Game shows; every
    /// per-language object and field name gets one, e.g. "PauseMenu" and "PauseMenuCH".
    /// </summary>
    static readonly string[] languages = { "", "CH" };

    /// <summary>
    /// Must run before Engine.Launch; the keys are the scene numbers that Launch and
    /// SceneManager.LoadScene look up.
    /// </summary>
    public static void Register()
    {
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Game;
        Engine.scenes[2] = Demo;
    }

    static void Menu()
    {
        var music = Obj("BG Music");
        music.AddComponent<BGSoundScript>().audioSource = music.AddComponent<AudioSource>();

        var ads = Obj("ADManager");
        var adManager = ads.AddComponent<ADManager>();
        // Press makes each button a named child of ADManager, so "press Banner" finds it while
        // ADManager is active.
        Press(ads, "Banner", adManager.BannerAd);
        Press(ads, "Interstitial", adManager.InterstitialAd);
        Press(ads, "Video", adManager.VideoAd);
        Press(ads, "Exit", adManager.ExitButton);

        var language = Obj("Language").AddComponent<ChTranS>();
        // Hidden deactivates these after wiring, so GameObject.Find and the press command can't
        // reach them until something activates them.
        language.Eng = Hidden(Press(language.gameObject, "Eng", language.SetEng));
        language.Chn = Hidden(Press(language.gameObject, "Chn", language.SetChn));
        // Both menus are built inactive, each with its own suffix; neither is visible until a
        // script turns one on.
        language.MainMenuE = MainMenu("");
        language.MainMenuC = MainMenu("CH");
    }

    static GameObject MainMenu(string l)
    {
        var main = Obj("MainMenu" + l, null, false);
        main.AddComponent<AudioSource>();
        var buttons = main.AddComponent<MenuButtonController>();
        var controls = main.AddComponent<Menucontrols>();
        controls.MainMenu = main;
        var options = controls.OptionsMenu = Obj("OptionsMenu" + l, null, false);
        controls.CreditsMenu = Obj("CreditsMenu" + l, null, false);
        // The menu's help holder has no suffix, so both languages get an object named HELPMenu;
        // Find returns the active one, as each sits under its own menu. Menu help has 7 pages.
        var help = Help(Obj("HELPMenu", main), l, 7, "Menu");
        help.MenuPanel = main;
        var icon = Obj("MuteIcon" + l, main).AddComponent<ONMUTE>();
        icon.gameObject.AddComponent<Image>();
        (icon.ON, icon.OFF) = (Art("Muted"), Art("Sound"));

        // Each pair is a button name and the call it ends in; every button gets its own Animator
        // and an AnimatorFunctions pointing at the menu's single MenuButtonController.
        foreach (var (name, call) in new (string, UnityAction)[] { ("Start", controls.ButtonStart),
            ("Options", controls.ButtonOptions), ("Credits", controls.ButtonCredits), ("Help", help.Help), ("Quit", controls.ButtonQuit) })
        {
            var b = Obj(name + l, main);
            b.AddComponent<Animator>();
            b.AddComponent<AnimatorFunctions>().menuButtonController = buttons;
            // The button's press animation fires its event, then the click reaches the menu.
            Wire(b, () => b.SendMessage("HereClickmeplzz"), call);
        }
        Press(options, "OptionsBack" + l, controls.ButtonBack);
        Press(controls.CreditsMenu, "CreditsBack" + l, controls.ButtonBackC);

        var volume = options.AddComponent<SetVolume>();
        (volume.mixer, volume.DishyKEY) = (mixer, "Menu");
        // Slide sets 1 before adding SetLevel, so building calls nothing, and a later slide to 1
        // also calls nothing because the value doesn't change.
        volume.slider = Slide(options, "Volume" + l, volume.SetLevel);

        var mute = Obj("Mute" + l, options);
        mute.AddComponent<Image>();
        mute.AddComponent<AudioSource>();
        var toggle = mute.AddComponent<MINETOGGLE>();
        (toggle.ON, toggle.OFF) = (Art("MuteOn"), Art("MuteOff"));
        // Mute is itself the button, with no child, so pressing "Mute" calls Toggle directly.
        Wire(mute, toggle.Toggle);

        var difficulty = Obj("Difficulty" + l, options);
        difficulty.AddComponent<Image>();
        difficulty.AddComponent<AudioSource>();
        var diff = difficulty.AddComponent<DIFFBU>();
        (diff.Easy, diff.Normal, diff.Hard, diff.NON) = (Art("Easy"), Art("Normal"), Art("Hard"), Art("None"));
        var mode = difficulty.AddComponent<MnMenDIFF>();
        // Listeners run in the order added, so each difficulty button calls the DIFFBU method
        // before the MnMenDIFF one.
        Press(options, "Easy" + l, diff.EASYD, mode.easyM);
        Press(options, "Normal" + l, diff.NORMALD, mode.normalM);
        Press(options, "Hard" + l, diff.HARDD, mode.hardM);
        return main;
    }

    static void Game()
    {
        var camera = Obj("Main Camera");
        camera.AddComponent<Camera>();
        // The blur starts disabled, and Engine's frames skip disabled behaviours until something
        // enables it.
        camera.AddComponent<BlurOptimized>().enabled = false;
        var ui = Obj("UI");
        var pause = ui.AddComponent<PauseMenu>();

        var manager = Obj("GameManager");
        // All these scripts share the GameManager object, so GetComponent from any of them finds
        // the others.
        var game = manager.AddComponent<GameManager>();
        manager.AddComponent<SetDiff>();
        manager.AddComponent<MovesTrack>();
        manager.AddComponent<AudioSource>();
        manager.AddComponent<audio>();
        var controls = manager.AddComponent<Menucontrols>();
        var volume = manager.AddComponent<SetVolume>();
        (volume.mixer, volume.DishyKEY) = (mixer, "Game");

        var timer = Label(ui, "UItimer", "");
        timer.gameObject.AddComponent<Timer>().timerUI = timer;
        // Six extra sources on the timer object; GetComponents returns them in this add order.
        for (int i = 0; i < 6; i++) timer.gameObject.AddComponent<AudioSource>();
        var onetim = Obj("ONETIM");
        onetim.AddComponent<AudioSource>();
        onetim.AddComponent<onetimer>();
        var score = Label(ui, "scoretrackerUI", "0");
        score.gameObject.AddComponent<Scorescript>();
        var moves = Label(ui, "movestrackerUI", "0");
        moves.gameObject.AddComponent<Movesscript>().MOVESGA = moves.gameObject;
        (game.timerUI, game.scoretrackerUI, game.movestrackerUI) = (timer, score, moves);
        var pauseButton = Press(ui, "PauseButton", pause.PauseButt);

        // Each shaken object gets its own Animator, assigned in tuple order: camera, UI, score,
        // moves, pause button and the two bounds.
        var shake = Obj("Shake Manager").AddComponent<Shake>();
        var bounds = Obj("Bounds");
        var bounds2 = Obj("Bounds2");
        (shake.camAnim, shake.UIAnim, shake.sake4scoreAnim, shake.sake4movesAnim, shake.sake4paubAnim, shake.BOUNAnim, shake.BOUN2Anim) =
            (camera.AddComponent<Animator>(), ui.AddComponent<Animator>(), score.gameObject.AddComponent<Animator>(),
             moves.gameObject.AddComponent<Animator>(), pauseButton.AddComponent<Animator>(), bounds.AddComponent<Animator>(), bounds2.AddComponent<Animator>());
        // The walls enclose x from -8 to 8 and y from -5 to 5, normals pointing inward. A ball at
        // x = -8.1 moving left is behind WallLeft ((-0.1,0,0)·(1,0,0) < 0) and heading into it, so
        // Physics sends OnCollisionEnter2D with that normal.
        Wall(bounds, "WallLeft", new Vector3(-8, 0, 0), new Vector3(1, 0, 0));
        Wall(bounds, "WallRight", new Vector3(8, 0, 0), new Vector3(-1, 0, 0));
        Wall(bounds2, "WallTop", new Vector3(0, 5, 0), new Vector3(0, -1, 0));
        Wall(bounds2, "WallBottom", new Vector3(0, -5, 0), new Vector3(0, 1, 0));

        (game.PLUS1, game.PLUS2, game.PLUS1S, game.MINS1, game.Effects) =
            (Popup("PLUS1", "+1"), Popup("PLUS2", "+2"), Popup("PLUS1S", "+1"), Popup("MINS1", "-1"), Engine.Prefab("Effects"));
        var colours = new[] { "PI", "PU", "YE", "GR", "BL" };
        var effects = new[] { "DeadEffectPINK", "DeadEffectPURP", "DeadEffectYELL", "DeadEffectGREEN", "DeadEffectBLUE" };
        game.Balls = Obj("Balls");
        // Fifteen balls in a 5 by 3 grid. For i = 7 the colour is YE (7 % 5 = 2), the name YE2 and
        // the position (0, 0, 0). The velocity is (-4, -3, 0), since 7 is odd and 7 % 3 is not 0.
        for (int i = 0; i < 15; i++)
        {
            var b = Obj(colours[i % 5] + (i / 5 + 1), game.Balls);
            b.transform.position = new Vector3(i % 5 * 3 - 6, i / 5 * 3 - 3, 0);
            b.AddComponent<Rigidbody2D>();
            // Set finds the field by name, public or not. A misspelled name yields no field, and
            // calling SetValue on it throws out of the builder.
            Set(b.AddComponent<BallBouncer>(), "initialVelocity", new Vector3(i % 2 == 0 ? 4 : -4, i % 3 == 0 ? 3 : -3, 0));
            var ball = b.AddComponent<ball>();
            ball.COLORKEY = colours[i % 5];
            // Every ball receives all five dead-effect prefabs, whatever its own colour.
            foreach (var effect in effects) Set(ball, effect, Engine.Prefab(effect));
        }

        // Pause menus, options, help, end texts and end buttons are built once per suffix and put
        // into suffixed fields by name.
        foreach (var l in languages)
        {
            var panel = Obj("PauseMenu" + l, ui, false);
            var buttons = Obj("PauseButtons" + l, panel);
            var options = Obj("PauseOptions" + l, panel, false);
            Set(pause, "PauseMenuPanel" + l, panel);
            Set(pause, "Pausebutt" + l, buttons);
            Set(pause, "OptionsMenu" + l, options);
            Press(buttons, "Resume" + l, pause.Resume);
            Press(buttons, "Options" + l, pause.OptionsButton);
            Press(buttons, "Help" + l, pause.Help);
            Press(buttons, "Menu" + l, pause.ButtonMenu);
            Press(buttons, "AdMenu" + l, pause.InterstitialAdMenu);
            Press(buttons, "Quit" + l, pause.ButtonQuit);
            Press(options, "Back" + l, pause.BackButt);
            // Both languages' sliders feed the one SetVolume on GameManager, keyed "Game" against
            // the menu's "Menu".
            Set(volume, "slider" + l, Slide(options, "Volume" + l, volume.SetLevel));
            Help(Obj("HELPMenu" + l, ui), l, 6, "Game").PausePanel = panel;

            var chinese = l == "CH";
            // End-of-game texts and buttons start hidden; Hidden runs after Press, so their
            // listeners are wired while they are out of reach.
            Set(game, "winText" + l, Hidden(Label(ui, "WinText" + l, chinese ? "你赢了！" : "YOU WIN!").gameObject));
            Set(game, "loseText" + l, Hidden(Label(ui, "LoseText" + l, chinese ? "你输了！" : "YOU LOSE!").gameObject));
            Set(game, "RestButton" + l, Hidden(Press(ui, "Restart" + l, controls.VideoAdPlay)));
            Set(game, "TryagainButton" + l, Hidden(Press(ui, "TryAgain" + l, controls.PlayRan)));
            Set(game, "AdsButton" + l, Hidden(Press(ui, "Ads" + l, game.VideoAdRevive)));
        }
    }

    /// <summary>
    /// Scene 2 holds both ad test panels at once; the AD2 prefix keeps their button names apart.
    /// </summary>
    static void Demo()
    {
        var root = Obj("SDKDemo");
        var demo = root.AddComponent<ApptuttiSDKDemo>();
        demo.goldText = Label(root, "Golds", "");
        demo.productIdField = Obj("ProductId", root).AddComponent<InputField>();
        Press(root, "Buy100", demo.BuyOneGold);
        Press(root, "Buy", demo.Buy);
        // For these four buttons, the demo keeps the Button components rather than the objects.
        demo.bannerAdButton = Press(root, "Banner", demo.BannerAd).GetComponent<Button>();
        demo.interstitialAdButton = Press(root, "Interstitial", demo.InterstitialAd).GetComponent<Button>();
        demo.videoAdButton = Press(root, "Video", demo.VideoAd).GetComponent<Button>();
        demo.moreGameButton = Press(root, "MoreGames", demo.ShowMoreGame).GetComponent<Button>();
        Press(root, "Initialize", demo.InitializeButton);
        Press(root, "Exit", demo.ExitButton);

        var two = Obj("ADManager2");
        var manager = two.AddComponent<ADManager2>();
        Press(two, "AD2Initialize", manager.InitializeButton);
        Press(two, "AD2Banner", manager.BannerAd);
        Press(two, "AD2Interstitial", manager.InterstitialAd);
        Press(two, "AD2Video", manager.VideoAd);
        Press(two, "AD2Exit", manager.ExitButton);
    }

    /// <summary>
    /// Builds an inactive root help panel whose inactive pages Page1..PageN (plus suffix) go into
    /// HelpPA1..HelpPAN, with Next, Back and Done buttons. Game builds one per language with 6
    /// pages.
    /// </summary>
    static HelpPanel Help(GameObject holder, string l, int pages, string key)
    {
        var help = holder.AddComponent<HelpPanel>();
        help.DishKEY = key;
        help.HelpPal = Obj("HelpPanel" + l, null, false);
        for (int i = 1; i <= pages; i++) Set(help, "HelpPA" + i, Obj("Page" + i + l, help.HelpPal, false));
        help.NexBut = Press(help.HelpPal, "HelpNext" + l, help.Next);
        help.BackBut = Press(help.HelpPal, "HelpBack" + l, help.Back);
        help.DoneBut = Press(help.HelpPal, "HelpDone" + l, help.Done);
        return help;
    }

    /// <summary>
    /// With active false, the object stays out of Find and frames until SetActive(true); while a
    /// scene is loading, SetActive wakes nothing.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Listeners are added, and later invoked, in argument order; the object is returned so callers
    /// can chain.
    /// </summary>
    static GameObject Wire(GameObject g, params UnityAction[] calls)
    {
        var button = g.AddComponent<Button>();
        foreach (var call in calls) button.onClick.AddListener(call);
        return g;
    }

    static GameObject Press(GameObject parent, string name, params UnityAction[] calls) => Wire(Obj(name, parent), calls);

    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static Text Label(GameObject parent, string name, string text)
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The listener receives the new value, e.g. 0.5 from "slide Volume 0.5".
    /// </summary>
    static Slider Slide(GameObject parent, string name, UnityAction<float> call)
    {
        var slider = Obj(name, parent).AddComponent<Slider>();
        slider.value = 1f;
        slider.onValueChanged.AddListener(call);
        return slider;
    }

    /// <summary>
    /// Popups are prefabs, kept out of the scene until cloned; each carries the text it shows.
    /// </summary>
    static GameObject Popup(string name, string text)
    {
        var popup = Engine.Prefab(name);
        popup.AddComponent<Text>().text = text;
        return popup;
    }

    static void Wall(GameObject parent, string name, Vector3 position, Vector3 normal)
    {
        var wall = Obj(name, parent);
        wall.transform.position = position;
        wall.AddComponent<Wall>().normal = normal;
    }

    /// <summary>
    /// A sprite is only a name here, which is what Show prints.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>Sets a serialized field by its name, as the editor does.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
