// The scenes, as the Unity editor's scene files would hold them: each builder makes the objects, tags,
// colliders, prefabs and wiring that the scripts expect. No art: prefabs are plain boxes, clips a name and a
// length. Registered in build order, so Application.loadedLevel is the index below.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        // Registration order is the build order: GamePlay is index 0 and MainScene is index 6, the
        // numbers that Host.Load and Application.loadedLevel use.
        Host.Register("GamePlay", GamePlay);
        Host.Register("MainMenu", MainMenu);
        Host.Register("Settings", Settings);
        Host.Register("WeaponSelection", WeaponSelection);
        Host.Register("MissionMenu", MissionMenu);
        Host.Register("LoadingSceen", LoadingSceen);
        Host.Register("MainScene", MainScene);
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The x, y and z values are the full widths of the box, marked either as a trigger or as
    /// solid.
    /// </summary>
    static void Box(GameObject g, float x, float y, float z, bool trigger)
    {
        Collider box = g.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
    }

    static UILabel Label(string name, GameObject parent, string text = "")
    {
        UILabel label = Obj(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Each call makes a new clip, so each menu holds its own clip object.
    /// </summary>
    static AudioClip Click() => new AudioClip("ButtonPressed", 0.5f);

    /// <summary>The menus' two cameras: the main one, and the NGUI one that plays the music.</summary>
    static (Camera main, Camera cam2D) Cameras()
    {
        // Only the main camera is tagged MainCamera, so Camera.main returns it and never the 2D
        // camera.
        GameObject main = Obj("Main Camera", tag: "MainCamera"), cam2D = Obj("Camera2D");
        main.AddComponent<AudioSource>();
        cam2D.AddComponent<AudioSource>();
        // Only the 2D camera has a UICamera; each menu takes either this component or the Camera
        // on the same object, as its field type requires.
        cam2D.AddComponent<UICamera>();
        return (main.AddComponent<Camera>(), cam2D.AddComponent<Camera>());
    }

    static void GamePlay()
    {
        // Commands.Show lists the active children of an object with exactly this name as panels.
        GameObject ui = Obj("UI Root");
        GamePlayController controller = Obj("GamePlayController", tag: "GamePlayController").AddComponent<GamePlayController>();
        // Only the main menu panel starts active; the other panels start inactive, so at launch
        // Show lists only MainMenu.
        controller._menuMainMenu = Obj("MainMenu", ui);
        controller._menuSettings = Obj("Settings", ui, active: false);
        controller._menuTapToPlay = Obj("TapToPlay", ui, active: false);
        GameObject gamePlay = controller._menuGamePlay = Obj("GamePlay", ui, active: false);
        GameObject gameOver = controller._menuGameOver = Obj("GameOver", ui, active: false);
        controller._menuPauseMenu = Obj("PauseMenu", ui, active: false);
        controller._menuExitMenu = Obj("ExitMenu", ui, active: false);
        // The in-play labels start at "0", while the game-over labels start empty.
        controller._label_GamePlay_Distance = Label("Distance", gamePlay, "0");
        controller._label_GamePlay_ZombieKilled = Label("ZombiesKilled", gamePlay, "0");
        controller._labelDistance = Label("RunDistance", gameOver);
        controller._labelZombieKilled = Label("RunZombiesKilled", gameOver);
        controller._labelBestDistance = Label("BestDistance", gameOver);
        controller.bloodSplatter = Obj("BloodSplatter", ui, active: false);
        controller.bloodSplatter.AddComponent<UITexture>();

        // The player stands at y 1 with a solid box 2 high, spanning y 0 to 2.
        GameObject player = Obj("FPSPlayerController", null, 0, 1, 0, "Player");
        Box(player, 1, 2, 1, false);
        // RealZombieGenerator reads isGameOver from this component through _player, so this
        // component must sit on the player object.
        controller._playerTiltController = player.AddComponent<PlayerTiltController>();
        // The camera is a child of the player at local y 0.8, so it starts at world y 1.8 and
        // moves with the player.
        GameObject camera = Obj("Main Camera", player, 0, 0.8f, 0, "MainCamera");
        camera.AddComponent<AudioSource>();
        controller._cameraTiltController = camera.AddComponent<CameraTiltController>();
        controller._cameraShake = camera.AddComponent<cameraShake>();
        // The gun holder is a child of the camera, placed 0.3 to the right, 0.3 down and 0.5 ahead
        // of it.
        GunHandler gun = controller._gunHandler = Obj("GunHolder", camera, 0.3f, -0.3f, 0.5f).AddComponent<GunHandler>();
        gun.guns = new[] { HeldGun("Pistol"), HeldGun("Rifle") };
        // The bullet is built like a scene object and then made a prefab, which takes it out of
        // the scene so it exists only as a template to copy.
        gun.ball = Obj("Bullet");
        Box(gun.ball, 0.1f, 0.1f, 0.1f, false);
        gun.ball.AddComponent<BulletDestroy>();
        Host.Prefab(gun.ball);
        gun.cam = camera.AddComponent<Camera>();
        gun._bulletCount = 30;
        gun._labelBulletCount = Label("Bullets", gamePlay);

        RealZombieGenerator zombies = controller._realZombieGenerator = Obj("RealZombieGenerator").AddComponent<RealZombieGenerator>();
        zombies._player = player;
        // These are two separate templates, because each Zombie call builds a new one.
        zombies.zombies = new[] { Zombie(), Zombie() };
        GunAndAmmoPackGenerator packs = controller._gunAndAmmoPackGenerator = Obj("GunAndAmmoPackGenerator").AddComponent<GunAndAmmoPackGenerator>();
        packs._player = player;
        // The pack prefabs are bare objects with no colliders or scripts.
        packs.guns = new[] { Host.Prefab(Obj("GunPack")), Host.Prefab(Obj("RiflePack")) };
        packs.ammoPacks = new[] { Host.Prefab(Obj("AmmoPack")), Host.Prefab(Obj("AmmoBox")) };

        GameObject sound = Obj("SoundManager");
        sound.AddComponent<AudioSource>();
        controller._soundManager = sound.AddComponent<SoundManager>();
        controller._soundManager.btnClicked = new AudioClip("ButtonClicked", 0.3f);
        controller._soundManager.playerDie = new AudioClip("PlayerDie", 1.5f);
        controller._share = Obj("Share").AddComponent<Share>();
        Obj("GoogleMobileAdsObj").AddComponent<GoogleMobileAdsImplement>();
        controller._googleAnalyticsV3 = Obj("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();

        PathGeneratorDemo path = Obj("PathGeneratorDemo", tag: "PathGeneratorDemo").AddComponent<PathGeneratorDemo>();
        // Tile size 30 matches the spacing below: the tiles sit at z 20, 50 and 80, and each
        // trigger box, 30 long, covers 5–35, 35–65 and 65–95, end to end.
        path.sizeOfEachTile = 30;
        path.refPlayer = player;
        path.tiles = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            path.tiles[i] = Obj("Tile" + (i + 1), null, 0, 0, 20 + 30 * i);
            Box(path.tiles[i], 10, 0.2f, 30, true);
            path.tiles[i].AddComponent<FindPlayerDemo>();
        }
    }

    static GameObject HeldGun(string name)
    {
        // The gun is tagged Guns, and its inactive MuzzleFlash child leaves the scene with it,
        // because Prefab removes the whole subtree.
        GameObject gun = Obj(name, tag: "Guns");
        gun.AddComponent<Animation>();
        gun.AddComponent<MuzzleFlashEnableDisable>()._muzzleFlash = Obj("MuzzleFlash", gun, active: false);
        return Host.Prefab(gun);
    }

    static GameObject Zombie()
    {
        // The root carries the Animator and the zombie scripts; the tagged trigger body is a child
        // placed 1.5 above it.
        GameObject zombie = Obj("RealZombie");
        zombie.AddComponent<Animator>();
        zombie.AddComponent<RealZombieHandler>();
        zombie.AddComponent<RealZombieAnimationController>();
        zombie.AddComponent<EnemySelfDestroy>();
        GameObject body = Obj("ZombieBody", zombie, 0, 1.5f, 0, "Zombies");
        Box(body, 1, 2, 1, true);
        // refParentTrans points inside the template's tree, so Host.Copy redirects it in each
        // clone to that clone's own root rather than to the template.
        body.AddComponent<KillRealZombies>().refParentTrans = zombie.transform;
        return Host.Prefab(zombie);
    }

    static void MainMenu()
    {
        var (main, cam2D) = Cameras();
        MainMenuController menu = Obj("MainMenu", Obj("UI Root")).AddComponent<MainMenuController>();
        // This menu keeps the UICamera component, while WeaponSelection and MissionMenu keep the
        // Camera itself.
        menu.cam2D = cam2D.GetComponent<UICamera>();
        menu.mainCam = main;
        menu.sound_BtnPressed = Click();
    }

    static void Settings()
    {
        var (main, cam2D) = Cameras();
        GameObject ui = Obj("UI Root");
        SettingMenuController menu = Obj("SettingMenu", ui).AddComponent<SettingMenuController>();
        // The sliders are children of UI Root, not of the menu, so Show lists them as panels as
        // well as sliders.
        menu.slider_Sound = Obj("SoundSlider", ui).AddComponent<UISlider>();
        menu.slider_Music = Obj("MusicSlider", ui).AddComponent<UISlider>();
        menu.sound_BtnPressed = Click();
        menu.cam2D = cam2D.GetComponent<UICamera>();
        menu.mainCam = main;
    }

    static void WeaponSelection()
    {
        var (main, cam2D) = Cameras();
        GameObject ui = Obj("UI Root");
        WeaponSelection menu = Obj("WeaponSelection", ui).AddComponent<WeaponSelection>();
        // The label and lock arrays are matched by index, with 0 for Mace and 1 for ChainSaw; both
        // labels start as LOCKED.
        menu.label_WeaponInfo = new[] { Label("Mace", ui, "LOCKED"), Label("ChainSaw", ui, "LOCKED") };
        menu.lockedImage = new[] { Obj("MaceLock", ui), Obj("ChainSawLock", ui) };
        menu.sound_BtnPressed = Click();
        menu.cam2D = cam2D;
    }

    static void MissionMenu()
    {
        var (main, cam2D) = Cameras();
        MissionMenuController menu = Obj("MissionMenu", Obj("UI Root")).AddComponent<MissionMenuController>();
        menu.sound_BtnPressed = Click();
        menu.cam2D = cam2D;
    }

    static void LoadingSceen()
    {
        GameObject loading = Obj("Loading", Obj("UI Root"));
        // The label and the TypeWriterEffect share one object, and the loading field points at
        // that label.
        loading.AddComponent<TypeWriterEffect>().loading = loading.AddComponent<UILabel>();
        Obj("SceneLoader").AddComponent<LoadMainScene>();
    }

    static void MainScene()
    {
        var (main, cam2D) = Cameras();
        GameObject ui = Obj("UI Root");
        GameController game = Obj("GameController").AddComponent<GameController>();
        game.zombieEatingAfterGameOver = new AudioClip("ZombieEating", 2);
        game.playerWalking = new AudioClip("PlayerWalking", 1);
        game.mainCam = main;
        game.cam2D = cam2D;
        // The tap-to-play and pause menu groups start active; the other UI groups start inactive.
        game.tapToPlay = Obj("TapToPlay", ui);
        game.pauseMenu = Obj("PauseMenu", ui);
        game.gamePlayButtons = Obj("GamePlayButtons", ui, active: false);
        game.gameOverMenu = Obj("GameOverMenu", ui, active: false);
        game.popUps = Obj("PopUps", ui, active: false);
        game.resumeMenuAfterPopUp = Obj("ResumeMenuAfterPopUp", ui, active: false);
        game.bloodSplater = Obj("BloodSplater", ui, active: false);
        // These labels sit under inactive parents, so they are inactive in the hierarchy and Show
        // leaves them out until a parent is switched on.
        game.label_DistanceCovered = Label("DistanceCovered", game.gamePlayButtons, "0");
        game.label_distnceThisRun = Label("DistanceThisRun", game.gameOverMenu, "0");
        game.label_CurrentMission = Label("CurrentMission", game.pauseMenu);
        game.currentMissionTasksRoDo = Label("CurrentMissionTask", game.pauseMenu);
        // One MissionManagerClass is shared, because the game controller and the pop-up displayer
        // both point at it.
        game.refManager = Obj("MissionManager").AddComponent<MissionManagerClass>();
        PopUpsDataDisplayer popUp = game.popUps.AddComponent<PopUpsDataDisplayer>();
        popUp.refManager = game.refManager;
        popUp.crntMsnNmbr = Label("PopUpMission", game.popUps);
        popUp.crntMsnTaskToDo = Label("PopUpTask", game.popUps);
        game.chainSaw = Obj("ChainSaw", active: false);

        // The player's centre is at y 2.85, and its trigger box, 2 high, spans y 1.85 to 3.85.
        GameObject player = game.player = Obj("Player", null, 0, 2.85f, 0, "Player");
        Box(player, 1, 2, 1, true);
        player.AddComponent<PlayerMovement>();
        player.AddComponent<DamageThePlayer>();
        // Five enemy templates and five hurdle templates are built, then taken out of the scene by
        // Host.Prefab.
        GameObject[] enemies = new GameObject[5], hurdles = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            enemies[i] = Obj("Enemy" + (i + 1), tag: "Enemy");
            Box(enemies[i], 1, 2, 1, false);
            hurdles[i] = Obj("Hurdle" + (i + 1), tag: "Hurdles");
            Box(hurdles[i], 1, 1, 1, false);
            Host.Prefab(enemies[i]);
            Host.Prefab(hurdles[i]);
        }
        // The spawners are children of the player, so their positions follow it.
        Obj("EnemySpawner", player).AddComponent<InstantiateEnemy>().enemy = enemies;
        InstantiateHurdles hurdleSpawner = Obj("HurdleSpawner", player).AddComponent<InstantiateHurdles>();
        // The hurdle spawner is given the enemy templates as well as the hurdles.
        hurdleSpawner.hurldes = hurdles;
        hurdleSpawner.zombies = enemies;
        // This trigger sits 15 units behind the player, 30 wide and 10 high, and moves with the
        // player.
        GameObject recycler = Obj("PathRecycler", player, 0, 0, -15);
        Box(recycler, 30, 10, 1, true);
        recycler.AddComponent<PathGenerator>();
        // This object is at the player's height but has no parent, so it stays where it starts.
        InstantiateEnemyInPlayersLine inLine = Obj("EnemyInPlayersLine", null, 0, 2.85f, 0).AddComponent<InstantiateEnemyInPlayersLine>();
        inLine.enemy = enemies;
        inLine.player = player;

        // The camera starts 0.8 above and 5 behind the player's starting point (0, 2.85, 0).
        main.transform.position = new Vector3(0, 3.65f, -5);
        main.gameObject.AddComponent<CameraTransformAccordingToPlayer>().player = player.transform;
        main.gameObject.AddComponent<RotateCamera>();
        // The path tiles sit at z 2.5, 27.5 and 52.5 and are each 25 long, covering −10 to 15, 15
        // to 40 and 40 to 65 end to end; their tops at y 1.75 are 0.1 below the bottom of the
        // player's box.
        for (int i = 0; i < 3; i++) Box(Obj("Tile" + (i + 1), null, 0, 1.5f, 2.5f + 25 * i, "PathTile"), 10, 0.5f, 25, false);
        Obj("LoadingScreen", ui).AddComponent<SelfDisableLoadingScreen>();
    }
}
