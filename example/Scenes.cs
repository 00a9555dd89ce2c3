/*
 * Builds each scene in code, the way saved scene data would: every builder creates GameObjects,
 * adds components and sets the fields an inspector would fill. Register puts the builders in
 * Engine.scenes under their scene names. Engine.Frame calls a builder when a queued load comes
 * due, before that frame's Awake and Start, so every field set here is in place when the scripts
 * first run. Make, Hidden and Trigger are shared helpers for naming, parenting, hiding and trigger
 * colliders. Coin and Enemy repeat the set-up of pickups and enemies in TutoWorld.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// The scenes as the editor would have saved them: the real components with their set values.
/// </summary>
public static class Scenes
{
    /** Registers the scenes of the build settings. */
    public static void Register()
    {
        // Keys have to equal the names given to SceneManager.LoadScene, such as MainMenu from
        // Game.Start and Village from the exit built below; an unknown name only logs an error.
        Engine.scenes["MainMenu"] = MainMenuScene;
        Engine.scenes["TutoWorld"] = TutoWorld;
        Engine.scenes["Village"] = Village;
    }

    /// <summary>
    /// x and y are world coordinates even for a child, since Transform.position turns them into an
    /// offset from the parent; z stays 0.
    /// </summary>
    private static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        gameObject.transform.position = new Vector3(x, y);
        return gameObject;
    }

    /// <summary>
    /// Created, then switched off: GameObject.Find cannot see it and its scripts get no Awake or
    /// Start until it is shown, while Screen still reports it through activeSelf.
    /// </summary>
    private static GameObject Hidden(string name, GameObject parent)
    {
        GameObject gameObject = Make(name, 0, 0, parent);
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>
    /// Boxes overlap when their centres are closer than half the summed sizes on both axes: a 1 by
    /// 1 trigger at (3, 0) meets the 1 by 1 player once the player is past x = 2.
    /// </summary>
    private static void Trigger(GameObject gameObject, float width = 1, float height = 1)
    {
        Collider2D collider = gameObject.AddComponent<Collider2D>();
        collider.isTrigger = true;
        collider.size = new Vector2(width, height);
    }

    private static void MainMenuScene()
    {
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        // The settings window starts hidden under the menu object, so the first screen reads
        // settings hidden.
        menu.windowSettings = Hidden("WindowSettings", menu.gameObject);
        GameObject music = Make("AudioManager");
        AudioManager audioManager = music.AddComponent<AudioManager>();
        audioManager.audioSource = music.AddComponent<AudioSource>();
        // A single blank placeholder clip named Theme.
        audioManager.playlist = new[] { new AudioClip { name = "Theme" } };
    }

    private static void TutoWorld()
    {
        // Every HUD piece is a child of HUD, so keeping HUD across loads keeps them too.
        GameObject hud = Make("HUD");
        GameObject bar = Make("HealthBar", 0, 0, hud);
        HealthBar healthBar = bar.AddComponent<HealthBar>();
        healthBar.slider = bar.AddComponent<Slider>();
        // Red at 0 to green at 1: Evaluate(0.5) gives r 0.5, g 0.5, b 0 and alpha 1.
        healthBar.gradient = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(1, 0, 0, 1), 0), new GradientColorKey(new Color(0, 1, 0, 1), 1) } };
        healthBar.image = bar.AddComponent<Image>();
        healthBar.healthPointsAccount = bar.AddComponent<Text>();
        bar = Make("ManaBar", 0, 0, hud);
        ManaBar manaBar = bar.AddComponent<ManaBar>();
        manaBar.sliderMana = bar.AddComponent<Slider>();
        manaBar.manaTextIndicator = bar.AddComponent<Text>();
        bar = Make("ExperienceBar", 0, 0, hud);
        bar.AddComponent<ExperienceBar>().slider = bar.AddComponent<Slider>();
        bar = Make("LevelIndicator", 0, 0, hud);
        bar.AddComponent<LevelIndicator>().lvlCount = bar.AddComponent<Text>();
        // The coin and interaction texts are added beside their scripts but set on no field here.
        bar = Make("CoinText", 0, 0, hud, "AccountCoin");
        bar.AddComponent<Text>();
        bar.AddComponent<InventoryPlayer>();
        bar = Make("InteractIndication", 0, 0, hud);
        bar.AddComponent<Text>();
        bar.AddComponent<InteractWorld>();

        DialogueManager dialogueManager = Make("DialogueManager", 0, 0, hud).AddComponent<DialogueManager>();
        dialogueManager.panel = Make("DialoguePanel", 0, 0, dialogueManager.gameObject);
        // Both texts sit on the panel, so GetComponent<Text> there returns the one in nCPName, the
        // first added.
        dialogueManager.nCPName = dialogueManager.panel.AddComponent<Text>();
        dialogueManager.dialogueNCP = dialogueManager.panel.AddComponent<Text>();
        dialogueManager.dialogueUI = dialogueManager.panel.AddComponent<Animator>();

        GameObject enemyScripts = Make("EnemyUI", 0, 0, hud);
        // The enemy scripts sit on EnemyUI and their widgets on its child EnemyPanel, which starts
        // active.
        GameObject panel = Make("EnemyPanel", 0, 0, enemyScripts);
        enemyScripts.AddComponent<EnemyUI>().enemyUI = panel;
        enemyScripts.AddComponent<EnemyProfil>().enemyProfil = panel.AddComponent<Image>();
        EnemyHealthBar enemyHealthBar = enemyScripts.AddComponent<EnemyHealthBar>();
        enemyHealthBar.sliderHealh = panel.AddComponent<Slider>();
        enemyHealthBar.healthPointsEnemy = panel.AddComponent<Text>();
        EnemyManaBar enemyManaBar = enemyScripts.AddComponent<EnemyManaBar>();
        enemyManaBar.sliderMana = panel.AddComponent<Slider>();
        enemyManaBar.manaPointsEnemy = panel.AddComponent<Text>();
        enemyScripts.AddComponent<EnemyLevelIndicator>().lvlEnemy = panel.AddComponent<Text>();

        Make("TansitionScene", 0, 0, hud).AddComponent<Animator>();
        PauseMenu pauseMenu = Make("PauseMenu", 0, 0, hud).AddComponent<PauseMenu>();
        // Both pause windows start hidden under the PauseMenu object.
        pauseMenu.menuPause = Hidden("MenuPause", pauseMenu.gameObject);
        pauseMenu.winSetting = Hidden("WinSetting", pauseMenu.gameObject);

        GameObject player = Make("Player", 0, 0, null, "Player");
        // 50 is the player's starting sorting order, which Screen prints.
        player.AddComponent<SpriteRenderer>().sortingOrder = 50;
        player.AddComponent<Rigidbody2D>();
        // A solid collider of the default 1 by 1 size; the engine pairs colliders only when at
        // least one of them is a trigger.
        player.AddComponent<Collider2D>();
        PlayerMovement playerMovement = player.AddComponent<PlayerMovement>();
        playerMovement.animator = player.AddComponent<Animator>();
        // At world (1, 0), one unit right of the player, as a 0.8 by 0.8 trigger tagged
        // PlayerAttack.
        playerMovement.attackSpot = Make("AttackSpot", 1, 0, player, "PlayerAttack");
        Trigger(playerMovement.attackSpot, 0.8f, 0.8f);
        playerMovement.attackSpot.AddComponent<SpriteRenderer>();
        playerMovement.attackSpot.AddComponent<Animator>();
        player.AddComponent<AttackPlayer>().playerMovement = playerMovement;
        player.AddComponent<PlayerHealth>().player = player;
        player.AddComponent<PlayerManager>().playerName = "Hero";
        // Four markers one unit from the player on each side, tagged CardinalPoints, moving with
        // it as children.
        Make("West", -1, 0, player, "CardinalPoints");
        Make("North", 0, 1, player, "CardinalPoints");
        Make("East", 1, 0, player, "CardinalPoints");
        Make("South", 0, -1, player, "CardinalPoints");

        GameObject mainCamera = Make("Main Camera");
        CameraFollow cameraFollow = mainCamera.AddComponent<CameraFollow>();
        cameraFollow.player = player;
        cameraFollow.posOffset = new Vector3(0, 0, -10);
        // Only this scene sets playerOnSceneDefault; the Village copy keeps false.
        Make("CurrenSceneManager").AddComponent<CurrenSceneManager>().playerOnSceneDefault = true;
        // If these objects get kept, their children are kept as well, since on a load the engine
        // tests each object's ancestors for the kept mark.
        Make("DontDestroyOnLoadScene").AddComponent<DontDestroyOnLoadScene>().objects = new[] { player, hud, mainCamera };

        Coin(3, 1);
        Coin(5, 5);
        GameObject heal = Make("Heal", 3, 2);
        Trigger(heal);
        heal.AddComponent<PickUpHeal>().objectHeal = new ObjectHeal { healPoint = 20 };
        GameObject npc = Make("NPC", -4, 0);
        Trigger(npc);
        npc.AddComponent<NPC>().dialogue = new Dialogue { name = "Gaston", sentenses = new[] { "Bienvenue !", "Bonne route." } };
        // Slime at (0, 5) has 30 health, 50 experience and level 2 and also gets Attacked; Goblin
        // at (0, -5) has 20, 1000 and 1.
        Enemy("Slime", 0, 5, 30, 50, 2).AddComponent<Attacked>();
        Enemy("Goblin", 0, -5, 20, 1000, 1);
        // A solid tilemap collider at (-4, 4); the 2 by 2 trigger at (-4, 2) below it holds a
        // reference to it.
        TilemapCollider2D house = Make("House", -4, 4).AddComponent<TilemapCollider2D>();
        GameObject houseZone = Make("HouseZone", -4, 2);
        Trigger(houseZone, 2, 2);
        houseZone.AddComponent<ChangeLayer>().house = house;
        GameObject exit = Make("Exit", 4, -2);
        Trigger(exit);
        // Has to match the Village key registered in Register.
        exit.AddComponent<ChangeScene>().sceneName = "Village";
    }

    /// <summary>
    /// Coins always lie on y = 0, so the two above sit at (3, 0) worth 1 and (5, 0) worth 5.
    /// </summary>
    private static void Coin(float x, int value)
    {
        GameObject coin = Make("Coin", x, 0);
        Trigger(coin);
        coin.AddComponent<PickUpCoin>().coinValue = value;
    }

    private static GameObject Enemy(string name, float x, float y, int healthBase, int expBase, int level)
    {
        // Tagged Enemie, with a solid 1 by 1 collider and a placeholder sprite named after the
        // enemy.
        GameObject enemy = Make(name, x, y, null, "Enemie");
        enemy.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        enemy.AddComponent<Collider2D>();
        EnemiHealth enemiHealth = enemy.AddComponent<EnemiHealth>();
        enemiHealth.enemi = new Enemi { enemiType = name, healthPointEnemiBase = healthBase, expGainBase = expBase, enemiLvl = level };
        enemiHealth.objectEnemi = enemy;
        enemiHealth.animator = enemy.AddComponent<Animator>();
        return enemy;
    }

    /// <summary>
    /// This builder makes only a spawn point at (-6, 0) and a scene manager, and no player, HUD or
    /// camera of its own.
    /// </summary>
    private static void Village()
    {
        Make("PlayerSpawn", -6, 0).AddComponent<PlayerSpawn>();
        Make("CurrenSceneManager").AddComponent<CurrenSceneManager>();
    }
}
