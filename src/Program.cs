// The start: builds in code the two scenes that the engine's scene files would hold (objects,
// components, wired public fields, animation events, tags, layers and prefabs), registers them
// with the stand-in engine, loads the menu and runs the typed commands.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Program
{
    static void Main()
    {
        Boot();
        Engine.Run(Console.In);
    }

    /// <summary>
    /// Registers "Menu" (build index 0) and "Play" (build index 1) and loads the menu.
    /// </summary>
    public static void Boot()
    {
        Engine.AddScene("Menu", BuildMenu);
        Engine.AddScene("Play", BuildPlay);
        SceneManager.LoadScene(0);
    }

    // ---------------------------------------------------------------- Menu scene

    static void BuildMenu()
    {
        Background();

        // The menu canvas: its buttons, the play effect and the two prompts.
        GameObject goMenu = Child("Menu", null, 4f, 4f);
        goMenu.AddComponent<GraphicRaycaster>();
        // Menu.Start reads the sources in this order: click, background music, panel appear.
        Sound(goMenu, "click");
        Sound(goMenu, "music_menu");
        Sound(goMenu, "appear");
        Menu menu = goMenu.AddComponent<Menu>();
        menu.btnPlay = Picture("BtnPlay", goMenu.transform, 0f, 0f, "btn_play").gameObject;
        Picture("BtnShare", goMenu.transform, -2f, -3f, "btn_share");
        Picture("BtnRate", goMenu.transform, 0f, -3f, "btn_rate");
        Picture("BtnLeaderBoard", goMenu.transform, 2f, -3f, "btn_leaderboard");
        menu.effect = Effect("EffectPlay", goMenu.transform, false, true);

        // Exit prompt: question, Yes, No (PnExitGame reads the children by index).
        GameObject goExit = Panel("PnExitGame", goMenu.transform, "panel_exit", "TriggerAppear", "TriggerOut");
        Label("TxtQuestion", goExit.transform, 0f, 1f, "Do you want to exit the game?");
        Picture("BtnYes", goExit.transform, -1f, -1f, "Sprites/Yes_eng");
        Picture("BtnNo", goExit.transform, 1f, -1f, "Sprites/No_eng");
        PnExitGame pnExitGame = goExit.AddComponent<PnExitGame>();
        pnExitGame.menu = menu;
        pnExitGame.yesVi = Art("Sprites/Yes_vi");
        pnExitGame.noVi = Art("Sprites/No_vi");
        pnExitGame.yesChi = Art("Sprites/Yes_chi");
        pnExitGame.noChi = Art("Sprites/No_chi");
        menu.pnExitGame = goExit;

        // Rate prompt: title, message, Yes, Later, No; no animation of its own.
        GameObject goRate = Child("PnRateApp", goMenu.transform, 0f, 0f);
        goRate.AddComponent<Image>().sprite = Art("panel_rate");
        Label("TxtTitle", goRate.transform, 0f, 2f, "Do you love this game?");
        Label("TxtMessage", goRate.transform, 0f, 1f, "Please help us by rating the game 5 stars on Google Play. Thank you so much :)");
        Picture("BtnYes", goRate.transform, -2f, -1f, "Sprites/Yes_eng");
        Picture("BtnLater", goRate.transform, 0f, -1f, "Sprites/Later_eng");
        Picture("BtnNo", goRate.transform, 2f, -1f, "Sprites/No_eng");
        goRate.AddComponent<PnRateApp>().menu = menu;
        goRate.SetActive(false);
        menu.pnRateApp = goRate;

        Child("FBHolder", null, 0f, 0f).AddComponent<FBHolder>();
        Child("LeaderBoard", null, 0f, 0f).AddComponent<LeaderBoard>();
    }

    // ---------------------------------------------------------------- Play scene

    static void BuildPlay()
    {
        // Roots in hierarchy order; Awake and Start follow this order.
        Background();
        GameObject goSlots = Child("SpawnSlot", null, 0f, 0f);
        Transform diamin = Child("Diamin", null, 0f, 0f).transform;
        GameObject goSpawn = Child("SpawnBall", null, 0f, 0f);
        GameObject goSound = Child("SoundManager", null, 0f, 0f);
        GameObject goConnect = Child("HelperConnect", null, 0f, 0f);
        GameObject goHud = Child("CanvasController", null, 4f, 4f);
        GameObject goPopup = Child("CanvasPopup", null, 4f, 4f);

        goSlots.AddComponent<SpawnSlot>().preSlot = MakeSlot();

        SoundManager soundManager = MakeSoundManager(goSound);

        // The HUD canvas; turning its raycaster off blocks its buttons, not the popups.
        goHud.AddComponent<GraphicRaycaster>();
        CanvasController canvasController = goHud.AddComponent<CanvasController>();
        canvasController.soundManager = soundManager;
        canvasController.txtScore = Label("TxtScore", goHud.transform, 0f, 6f, "0");
        GameObject goShovel = Picture("HelperShovel", goHud.transform, -4f, -6f, "helper_shovel").gameObject;
        GameObject goMagnet = Picture("HelperChangePosition", goHud.transform, -2f, -6f, "helper_magnet").gameObject;
        Picture("BtnConnect", goHud.transform, 0f, -6f, "helper_connect");
        Picture("BtnReplace", goHud.transform, 2f, -6f, "helper_replace");
        Image iUndo = Picture("BtnUndo", goHud.transform, 4f, -6f, "helper_undo");
        // Nothing to undo at the start.
        iUndo.color = ConstantValue.COLOR_CANT_UNDO;
        iUndo.raycastTarget = false;
        Picture("BtnPause", goHud.transform, 4f, 6f, "btn_pause");
        canvasController.txtShovel = Label("TxtShovel", goHud.transform, -3.5f, -6.5f, "0");
        canvasController.txtConnect = Label("TxtConnect", goHud.transform, 0.5f, -6.5f, "0");
        canvasController.txtReplace = Label("TxtReplace", goHud.transform, 2.5f, -6.5f, "0");
        canvasController.txtUndo = Label("TxtUndo", goHud.transform, 4.5f, -6.5f, "0");

        // The popup canvas, always touchable.
        goPopup.AddComponent<GraphicRaycaster>();
        Transform popup = goPopup.transform;

        GameObject goFade = Panel("Fade", popup, "fade", "", "TriggerFade");
        goFade.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.6f);
        goFade.AddComponent<Fade>();

        Pause pause = MakePause(popup, goFade, soundManager, canvasController);

        // Hints: "Guild" is the panel that PnGuild shows and hides; child 1 is the close caption.
        GameObject goGuild = Child("Guild", popup, 0f, 0f);
        goGuild.AddComponent<Image>().sprite = Art("panel_guild");
        GameObject goPnGuild = Child("PnGuild", goGuild.transform, 0f, 0f);
        goPnGuild.AddComponent<Image>().sprite = Art("guild");
        PnGuild pnGuild = goPnGuild.AddComponent<PnGuild>();
        pnGuild.txtGuild = Label("TxtGuild", goPnGuild.transform, 0f, 0.5f, "");
        Label("TxtClose", goPnGuild.transform, 0f, -1.5f, "Touch to close");
        goGuild.SetActive(false);

        GameObject goShop = Child("PnShop", popup, 0f, 0f);
        goShop.AddComponent<Image>().sprite = Art("panel_shop");
        goShop.AddComponent<PnShop>().pnFade = goFade;
        goShop.SetActive(false);

        PnAskBuy pnAskBuy = MakePnAskBuy(popup, goFade, goShop, soundManager);
        PnAskPlayContinue pnAskPlayContinue = MakePnAskPlayContinue(popup, goFade, soundManager);
        PnChooseBall pnChooseBall = MakePnChooseBall(popup, canvasController, pnGuild);
        PnGameOver pnGameOver = MakePnGameOver(popup, goFade, soundManager, canvasController);
        pnChooseBall.effectChangeBall = Effect("EffectChangeBall", popup, false, true);

        canvasController.pnFade = goFade;
        canvasController.pnPause = pause.gameObject;
        canvasController.pnGuild = pnGuild;
        canvasController.pnAskBuy = pnAskBuy;
        canvasController.pnChooseBall = pnChooseBall;
        canvasController.pnGameOver = pnGameOver;

        // The board owner, found by Ball and Slot through its tag.
        goSpawn.tag = "Spawn";
        SpawnBall spawnBall = goSpawn.AddComponent<SpawnBall>();
        spawnBall.balls = new GameObject[9];
        for (int i = 0; i < spawnBall.balls.Length; i++)
        {
            spawnBall.balls[i] = MakeBall(i);
        }
        GameObject lightning = new GameObject("ArcReactor_Arc");
        lightning.AddComponent<ArcReactor_Arc>();
        spawnBall.preLightning = Engine.MakePrefab(lightning);
        GameObject explosion = new GameObject("AutoDestroyParticleSystem");
        explosion.AddComponent<ParticleSystem>();
        explosion.AddComponent<AutoDestroyParticleSystem>();
        spawnBall.effectExplosion = Engine.MakePrefab(explosion);
        spawnBall.effectSpawn = new Transform[3];
        for (int i = 0; i < spawnBall.effectSpawn.Length; i++)
        {
            spawnBall.effectSpawn[i] = Effect("EffectSpawn" + i, goSpawn.transform, true, false).transform;
        }
        spawnBall._diamin = diamin;
        spawnBall.iUndo = iUndo;
        spawnBall.canvasController = canvasController;
        spawnBall.soundManager = soundManager;
        spawnBall.pnGuild = pnGuild;
        spawnBall.pnAskPlayContinue = pnAskPlayContinue;
        spawnBall.pnFade = goFade;
        pnAskPlayContinue.spawnBall = spawnBall;
        pnChooseBall.spawnBall = spawnBall;

        // Drag helpers on the HUD.
        HelperShovel helperShovel = goShovel.AddComponent<HelperShovel>();
        helperShovel.preHepl = Engine.MakePrefab(Sprited("Shovel", null, "shovel"));
        helperShovel.soundManager = soundManager;
        helperShovel.spawnBall = spawnBall;
        helperShovel.canvasController = canvasController;
        helperShovel.pnGuild = pnGuild;
        HelperChangePosition helperChangePosition = goMagnet.AddComponent<HelperChangePosition>();
        helperChangePosition.preMagnetRed = MakeMagnet("MagnetRed");
        helperChangePosition.preMagnetBlue = MakeMagnet("MagnetBlue");

        // Connect mode: the bar drawn between two linked balls, one sprite per ball type.
        HelperConnect helperConnect = goConnect.AddComponent<HelperConnect>();
        GameObject bar = Sprited("Bars", null, "bar_0");
        bar.AddComponent<Bars>().spriteBars = Arts("bar_", 9);
        helperConnect.preBar = Engine.MakePrefab(bar);
        helperConnect.spawnBall = spawnBall;
        helperConnect.canvasController = canvasController;
        helperConnect.soundManager = soundManager;
    }

    /// <summary>
    /// One AudioSource per sound, all on the SoundManager object.
    /// </summary>
    static SoundManager MakeSoundManager(GameObject go)
    {
        SoundManager soundManager = go.AddComponent<SoundManager>();
        soundManager.audioClick = Sound(go, "click");
        soundManager.audioPopup = Sound(go, "popup");
        soundManager.audioConnect = Sound(go, "connect");
        soundManager.audioConnectWrong = Sound(go, "connect_wrong");
        soundManager.audioHelperClick = Sound(go, "helper_click");
        soundManager.audioHelperCant = Sound(go, "helper_cant");
        soundManager.audioExplosion = Sound(go, "explosion");
        soundManager.audioPower = Sound(go, "power");
        soundManager.audioBg = Sound(go, "music_play");
        return soundManager;
    }

    static Pause MakePause(Transform parent, GameObject goFade, SoundManager soundManager, CanvasController canvasController)
    {
        GameObject go = Panel("Pause", parent, "panel_pause", "TriggerSound", "TriggerPause");
        Picture("BtnMenu", go.transform, 0f, 2f, "btn_menu");
        Picture("BtnReplay", go.transform, 0f, 1f, "btn_replay");
        Image iSound = Picture("BtnSound", go.transform, 0f, 0f, "sound_on");
        Picture("BtnResume", go.transform, 0f, -1f, "btn_resume");
        Pause pause = go.AddComponent<Pause>();
        pause.animFade = goFade.GetComponent<Animator>();
        pause.spriteSoundOn = Art("sound_on");
        pause.spriteSoundOff = Art("sound_off");
        pause.iSound = iSound;
        pause.soundManager = soundManager;
        pause.canvasController = canvasController;
        return pause;
    }

    /// <summary>
    /// Buy prompt: question, Yes, No (read by index), then the item shown, one sprite per TypeHelper.
    /// </summary>
    static PnAskBuy MakePnAskBuy(Transform parent, GameObject goFade, GameObject goShop, SoundManager soundManager)
    {
        GameObject go = Question("PnAskBuy", parent, "Do you want this item?");
        PnAskBuy pnAskBuy = go.AddComponent<PnAskBuy>();
        pnAskBuy.iItem = Picture("ImgItem", go.transform, 0f, 0f, "item");
        pnAskBuy.itemBuy = new Sprite[6];
        for (int i = 0; i < pnAskBuy.itemBuy.Length; i++)
        {
            pnAskBuy.itemBuy[i] = Art("item_" + (TypeHelper)i);
        }
        pnAskBuy.pnFade = goFade;
        pnAskBuy.pnShop = goShop;
        pnAskBuy.soundManager = soundManager;
        return pnAskBuy;
    }

    static PnAskPlayContinue MakePnAskPlayContinue(Transform parent, GameObject goFade, SoundManager soundManager)
    {
        GameObject go = Question("PnAskPlayContinue", parent, "Do you want to continue playing?");
        PnAskPlayContinue pnAskPlayContinue = go.AddComponent<PnAskPlayContinue>();
        pnAskPlayContinue.pnFade = goFade;
        pnAskPlayContinue.soundManager = soundManager;
        pnAskPlayContinue.yesVi = Art("Sprites/Yes_vi");
        pnAskPlayContinue.noVi = Art("Sprites/No_vi");
        return pnAskPlayContinue;
    }

    /// <summary>
    /// Ball picker: seven colour buttons in TypeBall order; its sources are ball in, ball out.
    /// </summary>
    static PnChooseBall MakePnChooseBall(Transform parent, CanvasController canvasController, PnGuild pnGuild)
    {
        GameObject go = Panel("PnChooseBall", parent, "panel_choose", "TriggerBallIn", "TriggerBallOut TriggerOut");
        Sound(go, "ball_in");
        Sound(go, "ball_out");
        PnChooseBall pnChooseBall = go.AddComponent<PnChooseBall>();
        pnChooseBall.ballChoose = new GameObject[7];
        for (int i = 0; i < pnChooseBall.ballChoose.Length; i++)
        {
            pnChooseBall.ballChoose[i] = Picture("ChooseBall" + i, go.transform, i - 3f, 5.5f, "ball_" + i).gameObject;
        }
        pnChooseBall.canvasController = canvasController;
        pnChooseBall.pnGuild = pnGuild;
        return pnChooseBall;
    }

    /// <summary>
    /// Game over: score texts and two eyes that drop tears once the In animation ends.
    /// </summary>
    static PnGameOver MakePnGameOver(Transform parent, GameObject goFade, SoundManager soundManager, CanvasController canvasController)
    {
        GameObject go = Panel("PnGameOver", parent, "panel_gameover", "TriggerSound TriggerEndIn", "TriggerGameOver");
        PnGameOver pnGameOver = go.AddComponent<PnGameOver>();
        pnGameOver.txtScore = Label("TxtFinalScore", go.transform, 0f, 0f, "");
        pnGameOver.txtHighscore = Label("TxtHighscore", go.transform, 0f, -1f, "");
        pnGameOver.tranEye1 = Child("Eye1", go.transform, -1f, 2f).transform;
        pnGameOver.tranEye2 = Child("Eye2", go.transform, 1f, 2f).transform;
        Picture("BtnMenu", go.transform, -1f, -3f, "btn_menu");
        Picture("BtnReplay", go.transform, 1f, -3f, "btn_replay");

        // A tear falls once its In animation calls TriggerTear.
        GameObject tear = Sprited("Water", null, "tear");
        tear.AddComponent<Water>();
        Events(tear.AddComponent<Animator>(), "In", "TriggerTear");
        pnGameOver.tear = Engine.MakePrefab(tear);

        pnGameOver.pnFade = goFade;
        pnGameOver.soundManager = soundManager;
        pnGameOver.canvasController = canvasController;
        return pnGameOver;
    }

    // ---------------------------------------------------------------- prefabs

    /// <summary>
    /// A ball: the root "Ball<i>" moves between slots, its child "Ball" scales and animates.
    /// </summary>
    static GameObject MakeBall(int typeBall)
    {
        GameObject root = new GameObject("Ball" + typeBall);
        GameObject go = Sprited("Ball", root.transform, "ball_" + typeBall);
        // Previews start small and grow; the bomb and power rewards are placed big, as nothing grows them.
        go.transform.localScale = typeBall < (int)TypeBall.Boom ? ConstantValue.SIZE_BALL_SMALL : ConstantValue.SIZE_BALL_BIG;
        go.AddComponent<Animator>();
        // Only the power ball plays it, when it appears.
        Sound(go, "power_appear");
        Ball ball = go.AddComponent<Ball>();
        ball.effectTrail = Effect("EffectTrail", go.transform, false, true);
        ball.effectTrailRemove = Effect("EffectTrailRemove", go.transform, false, true);
        return Engine.MakePrefab(root);
    }

    /// <summary>
    /// A board cell on the "Slot" layer; its first child is the marker Ball and SpawnSlot colour.
    /// </summary>
    static GameObject MakeSlot()
    {
        GameObject go = new GameObject("Slot");
        go.layer = LayerMask.NameToLayer("Slot");
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Slot>();
        Sprited("Mark", go.transform, "slot");
        return Engine.MakePrefab(go);
    }

    static GameObject MakeMagnet(string name)
    {
        GameObject go = Sprited(name, null, name.ToLower());
        go.AddComponent<Animator>();
        return Engine.MakePrefab(go);
    }

    // ---------------------------------------------------------------- helpers

    /// <summary>
    /// A new object named name under parent (null for a root) at local position (x, y).
    /// </summary>
    static GameObject Child(string name, Transform parent, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// A world object showing a sprite.
    /// </summary>
    static GameObject Sprited(string name, Transform parent, string sprite)
    {
        GameObject go = Child(name, parent, 0f, 0f);
        go.AddComponent<SpriteRenderer>().sprite = Art(sprite);
        return go;
    }

    static Image Picture(string name, Transform parent, float x, float y, string sprite)
    {
        Image image = Child(name, parent, x, y).AddComponent<Image>();
        image.sprite = Art(sprite);
        return image;
    }

    static Text Label(string name, Transform parent, float x, float y, string text)
    {
        Text label = Child(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A particle effect object; playOnAwake false for effects that are played on demand.
    /// </summary>
    static GameObject Effect(string name, Transform parent, bool active, bool playOnAwake)
    {
        GameObject go = Child(name, parent, 0f, 0f);
        go.AddComponent<ParticleSystem>().playOnAwake = playOnAwake;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// An inactive popup with a backdrop Image and an Animator whose In and Out clips call the
    /// given functions (space separated, in order).
    /// </summary>
    static GameObject Panel(string name, Transform parent, string sprite, string eventsIn, string eventsOut)
    {
        GameObject go = Child(name, parent, 0f, 0f);
        go.AddComponent<Image>().sprite = Art(sprite);
        Animator animator = go.AddComponent<Animator>();
        Events(animator, "In", eventsIn);
        Events(animator, "Out", eventsOut);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// A Yes/No popup: children question Text, Yes Image, No Image, as the panels read them by index.
    /// </summary>
    static GameObject Question(string name, Transform parent, string question)
    {
        GameObject go = Panel(name, parent, "panel_ask", "TriggerSound", "TriggerOut");
        Label("TxtQuestion", go.transform, 0f, 1f, question);
        Picture("BtnYes", go.transform, -1f, -1f, "Sprites/Yes_eng");
        Picture("BtnNo", go.transform, 1f, -1f, "Sprites/No_eng");
        return go;
    }

    static void Events(Animator animator, string state, string functions)
    {
        if (functions.Length > 0)
        {
            animator.AddEvents(state, functions.Split(' '));
        }
    }

    /// <summary>
    /// An AudioSource with a named blank clip, so the printed sound line says what it is.
    /// </summary>
    static AudioSource Sound(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Resources.Load<AudioClip>(clip);
        return source;
    }

    /// <summary>
    /// The background picked at random from four sprites.
    /// </summary>
    static void Background()
    {
        GameObject go = Child("BG", null, 4f, 4f);
        go.AddComponent<Image>();
        go.AddComponent<BG_Controller>().bg = Arts("bg_", 4);
    }

    static Sprite Art(string name)
    {
        return Resources.Load<Sprite>(name);
    }

    static Sprite[] Arts(string prefix, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = Art(prefix + i);
        }
        return sprites;
    }
}
