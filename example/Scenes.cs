/*
 * Builds the two scenes in code. Add registers one builder per scene name, and SceneManager runs
 * that builder when the scene is loaded. Title makes a camera, a canvas with the about, tutorial
 * and banner panels, and one object carrying the title, tutorial and game-service scripts with
 * their fields filled in. Level makes walls, three lane markers, the locomotive with three wagons
 * of four cabins each, and the car with its barrels, then the spawners, backdrops, manager object
 * and UI, wiring each script's fields by hand. Templates for shots, pickups, enemies, the boss and
 * popups live under one inactive Prefabs object, and a single Values component is handed to every
 * script that takes one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: the title and level scenes as the Unity scenes would hold them, built in code.
public static class Scenes
{
    /// <summary>
    /// Must run before the first LoadScene, because loading looks the name up in the registered
    /// table and an unregistered name throws.
    /// </summary>
    public static void Add()
    {
        SceneManager.AddScene("title", Title);
        SceneManager.AddScene("level", Level);
    }

    /// <summary>
    /// Builds a named, tagged object at z = 0. Here x and y are local to parent, or world
    /// coordinates when parent is null.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        // Parenting comes before the position so that x and y end up relative to the parent.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// A trigger box only reports overlaps. A non-trigger box is solid, as used for Ground, the
    /// locomotive, the wagons and the bag.
    /// </summary>
    static void Box(GameObject go, float width, float height, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    /// <summary>
    /// gravityScale 0 keeps the car, locomotive and pixie from falling. Drag is 8 for the car and 0
    /// everywhere else.
    /// </summary>
    static Rigidbody2D Body(GameObject go, float gravityScale, float drag)
    {
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = gravityScale;
        body.drag = drag;
        return body;
    }

    static Text Label(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static void MakeCamera()
    {
        // Tagged MainCamera so that Camera.main can find it; each scene builds its own camera. At
        // z = -10 it sits in front of the z = 0 plane that Make puts every other object on.
        Camera camera = Make("Main Camera", null, 0, 0, "MainCamera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        camera.backgroundColor = new Color(0.2f, 0.3f, 0.6f, 1);
    }

    static void Title()
    {
        MakeCamera();
        Transform canvas = Make("Canvas").transform;
        GameObject about = Make("PanelAbout", canvas);
        GameObject tutorial = Make("PanelTutorial", canvas);
        GameObject banner = Make("Banner", canvas);
        GameObject tapToPlay = Make("TapToPlay", canvas);
        tapToPlay.AddComponent<Image>();
        tapToPlay.AddComponent<FlashButton>();

        GameObject title = Make("Title");
        // The title, tutorial and game-service scripts share one Title object, while the panels
        // they toggle live under the canvas.
        TitleControll titleControll = title.AddComponent<TitleControll>();
        titleControll.audioBtnPlay = title.AddComponent<AudioSource>();
        titleControll.PanelAbout = about;
        titleControll.googlePlay = true;
        TutorialControll tutorialControll = title.AddComponent<TutorialControll>();
        // The tutorial Animator sits on the panel itself, not on the Title object that holds
        // TutorialControll.
        tutorialControll.animator = tutorial.AddComponent<Animator>();
        tutorialControll.panelTutorial = tutorial;
        tutorialControll.spriteBtnNext = new Sprite("BtnNext");
        tutorialControll.spriteBtnConcluido = new Sprite("BtnConcluido");
        // btnNext and btnExit are children of the tutorial panel, so hiding the panel hides both.
        // Program offers exit only while btnExit is itself switched on.
        tutorialControll.btnNext = Make("BtnNext", tutorial.transform);
        tutorialControll.btnNext.AddComponent<Image>();
        tutorialControll.btnExit = Make("BtnExit", tutorial.transform);
        // This counter text is what Program prints as the tutorial state.
        tutorialControll.txtContador = Label("Counter", tutorial.transform);
        tutorialControll.bannerAds = banner;
        title.AddComponent<GameServicesModal>();
        title.AddComponent<LoginGameServicesClass>();
        title.AddComponent<GPGSSaveData>();
        title.AddComponent<StartInterstitial>();
    }

    static void Level()
    {
        MakeCamera();
        // Edge triggers stand at x = ±20 and y = ±8, each tagged with its own side, plus a solid
        // Ground 60 wide at y = -5.
        Box(Make("Left", null, -20, 0, "Left"), 1, 30, true);
        Box(Make("Right", null, 20, 0, "Right"), 1, 30, true);
        Box(Make("Top", null, 0, 8, "Top"), 60, 1, true);
        Box(Make("Bottom", null, 0, -8, "Bottom"), 60, 1, true);
        Box(Make("Ground", null, 0, -5, "Ground"), 60, 1, false);
        Transform[] lanes = new Transform[3];
        // Lane heights. The same three values become the car's boundary below, so Program.Lane
        // splits lanes at -0.25 and 2.25.
        float[] heights = { -1.5f, 1, 3.5f };
        for (int i = 0; i < lanes.Length; i++)
        {
            // Lane markers at x = 10, all tagged position, handed to the spawner as its spawn
            // points.
            lanes[i] = Make("Lane" + i, null, 10, heights[i], "position").transform;
        }
        Transform prefabs = Make("Prefabs").transform;
        // Deactivating this root before any template is attached leaves every template under it
        // inactive in the hierarchy.
        prefabs.gameObject.SetActive(false);

        // The locomotive's 1.6-high box is centred at y = -3.5, so it spans -4.3 to -2.7, just
        // above the Ground box's top edge at -4.5.
        GameObject locomotive = Make("Locomotive", null, -1, -3.5f, "Locomotive");
        LocomotiveCtrl locomotiveCtrl = locomotive.AddComponent<LocomotiveCtrl>();
        MoveLocomotive moveLocomotive = locomotive.AddComponent<MoveLocomotive>();
        Body(locomotive, 0, 0);
        locomotive.AddComponent<AudioSource>();
        Box(locomotive, 4, 1.6f, false);
        // Center sits at the locomotive's own origin; GameManager receives it as
        // centerOfLocomotive.
        Transform center = Make("Center", locomotive.transform).transform;
        // The chimney is at (1.2, 1.2) from the locomotive, which puts it at (0.2, -2.3) in the
        // world. Its AudioSource, ParticleSystem and SmokeLimitTrain share that object.
        GameObject chimney = Make("Chimney", locomotive.transform, 1.2f, 1.2f);
        locomotiveCtrl.audioChamine = chimney.AddComponent<AudioSource>();
        chimney.AddComponent<ParticleSystem>();
        chimney.AddComponent<SmokeLimitTrain>();
        // Template of a destroyed-wagon image for LocomotiveCtrl. Program reports a wagon as lost
        // once an ImgWagonDestroyed shows up in it.
        GameObject wagonDestroyed = Make("WagonDestroyed", prefabs);
        wagonDestroyed.AddComponent<ImgWagonDestroyed>();
        wagonDestroyed.AddComponent<SpriteRenderer>();
        locomotiveCtrl.destroyedWagonSprite = wagonDestroyed;
        // TrainDementor holds a particle system and a DementadorTrem child tagged Enemy with a
        // trigger box. Program marks a wagon holding a DementadorTrem with "dementor".
        GameObject trainDementor = Make("TrainDementor", prefabs);
        trainDementor.AddComponent<ParticleSystem>();
        GameObject dementorTrem = Make("DementadorTrem", trainDementor.transform, 0, 0, "Enemy");
        dementorTrem.AddComponent<DementadorTrem>().explode = Make("Explode", dementorTrem.transform);
        Box(dementorTrem, 1, 1.5f, true);
        WagonControll[] wagons = new WagonControll[3];
        for (int i = 0; i < wagons.Length; i++)
        {
            // Wagons are children of the locomotive at local x -5.5, -11 and -16.5, so they move
            // with it. With 5-wide boxes the first wagon spans -8 to -3, leaving a gap of 1 to the
            // 4-wide locomotive box at -2 to 2; the next wagons leave gaps of 0.5.
            GameObject wagon = Make("Wagon" + i, locomotive.transform, -5.5f * (i + 1), 0, "Wagon");
            wagons[i] = wagon.AddComponent<WagonControll>();
            wagons[i].prefabDementador = trainDementor;
            // Each wagon gets its own Sprite objects, and Program compares a cabin's sprite with
            // that same wagon's spriteBroke.
            wagons[i].spriteBroke = new Sprite("CabinBroke");
            wagons[i].spriteAluno = new Sprite("CabinStudent");
            wagon.AddComponent<AudioSource>();
            Box(wagon, 5, 1.6f, false);
            for (int j = 0; j < 4; j++)
            {
                // Four cabins sit at local x -1.8, -0.6, 0.6 and 1.8, raised 0.3. Their renderers
                // start disabled, so Program counts no broken cabin until something enables one.
                GameObject cabin = Make("Cabin" + j, wagon.transform, -1.8f + 1.2f * j, 0.3f);
                cabin.AddComponent<CabinsColl>();
                cabin.AddComponent<SpriteRenderer>().enabled = false;
                Box(cabin, 1, 1, true);
            }
        }

        // The car starts at (-3, 1), the middle lane height.
        GameObject car = Make("Car", null, -3, 1, "Player");
        PlayerControll player = car.AddComponent<PlayerControll>();
        player.boundary = new Boundary { yMin = heights[0], yMid = heights[1], yMax = heights[2] };
        // The car's body has no gravity and a drag of 8.
        Body(car, 0, 8);
        car.AddComponent<PolygonCollider2D>().size = new Vector2(2, 1);
        car.AddComponent<AudioSource>();
        // The horn has its own AudioSource on a child, apart from the one on the car.
        player.audioBuzina = Make("Horn", car.transform).AddComponent<AudioSource>();
        GameObject carBody = Make("Body", car.transform);
        player.carAnim = carBody.AddComponent<Animator>();
        // Events of the HarryOut clip. Once that trigger is set, the engine's Animator sends
        // ActiveHarry at once and DisableHarry 3 s later as messages to this Body object, where
        // CarTransAnimEvents holds the player reference.
        player.carAnim.AddEvent("HarryOut", 0, "ActiveHarry");
        player.carAnim.AddEvent("HarryOut", 3, "DisableHarry");
        carBody.AddComponent<CarTransAnimEvents>().playerControll = player;
        // Harry sits 0.8 above the car's origin.
        player.harry = Make("Harry", car.transform, 0, 0.8f);
        GameObject fire = Make("Fire", car.transform);
        SpawnFire spawnFire = fire.AddComponent<SpawnFire>();
        player.fire = spawnFire;
        player.fireAnim = fire.AddComponent<Animator>();
        // FireSpell is sent 0.1 s after the FireSpell trigger, to the Fire object that also
        // carries SpawnFire.
        player.fireAnim.AddEvent("FireSpell", 0.1f, "FireSpell");
        // SpawnFire's parent field gets a top-level Ammo object, outside the inactive Prefabs
        // root.
        spawnFire.parent = Make("Ammo").transform;
        spawnFire.numOfAmmo = 5;
        // The back barrel is at (-1.2, -0.3) behind the car; the front barrel is at (1.2, 0) ahead
        // of it.
        spawnFire.barrelFireBack = Make("BarrelBack", car.transform, -1.2f, -0.3f).transform;
        spawnFire.barrelFireFront = Make("BarrelFront", car.transform, 1.2f, 0).transform;
        // Spell template: tagged Spell, with an Explode child and a 0.5 trigger box.
        GameObject spell = Make("Spell", prefabs, 0, 0, "Spell");
        spell.AddComponent<FireSpell>().explodeSpell = Make("Explode", spell.transform);
        Box(spell, 0.5f, 0.5f, true);
        spawnFire.prefabSpell = spell;
        GameObject bag = Make("Bag", prefabs, 0, 0, "Bag");
        // The bag has gravity 1 like the Shot templates, but unlike them and the spell its box is
        // solid.
        FireArTerra fireArTerra = bag.AddComponent<FireArTerra>();
        fireArTerra.xplode = Make("Explode", bag.transform);
        fireArTerra.bagMesh = Make("Mesh", bag.transform);
        Body(bag, 1, 0);
        Box(bag, 0.5f, 0.5f, false);
        spawnFire.prefabBag = bag;
        // The repair and stone shots are built the same way by Shot and differ only in name and
        // tag.
        spawnFire.prefabFireRepair = Shot("Repair", prefabs, "RepairTrain");
        spawnFire.prefabPhilosofalStone = Shot("Stone", prefabs, "PhilosofalStone");

        // The spawner sits at x = 11, just past the lane markers at x = 10.
        GameObject spawner = Make("Spawner", null, 11, 0);
        SpawnAndPolling spawnAndPolling = spawner.AddComponent<SpawnAndPolling>();
        spawnAndPolling.minRateSpawn = 1;
        spawnAndPolling.maxRateSpawn = 3;
        spawnAndPolling.numOfObjects = 3;
        spawnAndPolling.posSpawn = lanes;
        // Eight templates: three kinds of pickup (spell, bag, repair), the dementor, the owl, the
        // pixie, and the faster and slower speed objects.
        spawnAndPolling.prefabs = new[]
        {
            Collect<CollectSpell>("SpellPickup", prefabs), Collect<CollectBag>("BagPickup", prefabs),
            Dementor(prefabs), Owl(prefabs), Speed("Faster", prefabs, true), Pixie(prefabs),
            Collect<CollectRepairWagon>("RepairPickup", prefabs), Speed("Slower", prefabs, false)
        };

        GameObject foregrounds = Make("ForeGrounds", null, 11, 0);
        SpawnForeGrounds spawnForeGrounds = foregrounds.AddComponent<SpawnForeGrounds>();
        spawnForeGrounds.rateSpawn = 2;
        spawnForeGrounds.numOfObjects = 2;
        // The tree and passer-by templates ride at y = -2 and -2.5; only the second gets a
        // Transeunte script.
        spawnForeGrounds.prefabs = new[] { Passing("Tree", prefabs, -2), Passing("Transeunte", prefabs, -2.5f) };
        spawnForeGrounds.prefabs[1].AddComponent<Transeunte>();
        // The roof is made with no parent, so unlike the templates it is an active object at (0,
        // 4.5) from the start, already carrying MoveObjs and DisableOnLimit.
        spawnForeGrounds.roofObj = Passing("CheckpointRoof", null, 4.5f);

        GameObject sky = Backdrop("Sky");
        // Each backdrop gets its own new Material. The sky's BackgroundScroll receives the shared
        // Values further down.
        sky.AddComponent<BackgroundScroll>().scrollSpeed = 0.1f;
        Backdrop("Clouds").AddComponent<TextureFollow>().scrollSpeed = 0.05f;
        Backdrop("Hills").AddComponent<Parallax>().parallax = 2;
        SetSortingLayer sorting = Backdrop("Forest").AddComponent<SetSortingLayer>();
        sorting.MySortingLayer = "Background";
        sorting.MySortingOrderInLayer = -1;

        // Named Canvas because Program.Screen finds it by that name to scan for popups.
        GameObject canvas = Make("Canvas");
        // Popup template: FloatingText goes on the parent, and the Animator and Text go together
        // on the child, since Program reads the text through the animator's object. It is
        // registered under this Resources path, and loading a component type returns that
        // component from the stored GameObject.
        GameObject popup = Make("PopUpTextParent", prefabs);
        GameObject popupText = Make("PopUpText", popup.transform);
        popup.AddComponent<FloatingText>().animator = popupText.AddComponent<Animator>();
        popupText.AddComponent<Text>();
        Resources.Add("Prefabs/PopUpTextParent", popup);

        // GC carries the managers. Its Values component is the one given to the speed controller,
        // the locomotive, the locomotive mover, the sky scroll and every wagon below.
        GameObject gc = Make("GC", null, 0, 0, "GC");
        Values values = gc.AddComponent<Values>();
        GameManager gameManager = gc.AddComponent<GameManager>();
        gameManager.car = car.transform;
        gameManager.centerOfLocomotive = center;
        gameManager.locomotive = locomotive;
        gameManager.chamineTrain = chimney.transform;
        gc.AddComponent<ScoreManager>();
        UIManager ui = gc.AddComponent<UIManager>();
        BossController bossController = gc.AddComponent<BossController>();
        bossController.spawnItens = spawnAndPolling;
        // The boss array holds a single template.
        bossController.prefabBoss = new[] { Boss(prefabs) };
        bossController.locomotiveCtrl = locomotiveCtrl;
        bossController.bossColor = new Color(0.1f, 0.1f, 0.1f, 1);
        // The boss spawn point is at x = 14 and its start point at x = 6.
        bossController.bossPosSpawn = Make("BossSpawn", null, 14, 0).transform;
        bossController.startPos = Make("BossStart", null, 6, 0).transform;
        gc.AddComponent<CheckpointManager>().spawForeGround = spawnForeGrounds;
        // RewardControll gets the Reward template, which carries MoveObjs.
        gc.AddComponent<RewardControll>().prefabRewardObj = Reward(prefabs);
        gc.AddComponent<FloatingTextController>();
        gc.AddComponent<GPGSSaveData>();
        gc.AddComponent<SpeedController>().values = values;
        locomotiveCtrl.values = values;
        moveLocomotive.values = values;
        sky.GetComponent<BackgroundScroll>().values = values;
        foreach (WagonControll wagon in wagons)
        {
            wagon.values = values;
        }

        // UI wiring: the HUD labels and objects hang directly under the canvas, apart from the
        // end-of-run labels.
        ui.changeSliderAnim = canvas.AddComponent<Animator>();
        ui.distanceSlider = Make("DistanceSlider", canvas.transform).AddComponent<Slider>();
        ui.handleCar = Make("HandleCar", ui.distanceSlider.transform).AddComponent<Image>();
        ui.leftAtack = Make("LeftAtack", canvas.transform);
        ui.rightAtack = Make("RightAtack", canvas.transform);
        ui.textQtdSpell = Label("QtdSpell", canvas.transform);
        ui.textQtdBackFire = Label("QtdBackFire", canvas.transform);
        ui.textQtdGreenSpell = Label("QtdGreenSpell", canvas.transform);
        ui.textQtdPhilosStone = Label("QtdPhilosStone", canvas.transform);
        ui.textScore = Label("Score", canvas.transform);
        ui.textHighScore = Label("HighScore", canvas.transform);
        ui.dementorsDead = Label("DementorsDead", canvas.transform);
        ui.stage = Label("Stage", canvas.transform);
        ui.joystick = Make("Controls", canvas.transform);
        ui.panelMenu = Make("PanelMenu", canvas.transform);
        // A fully transparent Image on the menu panel.
        ui.panelMenu.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        // PanelScores is a child of PanelMenu, so hiding PanelMenu hides it in the hierarchy.
        // Screen tests it with activeInHierarchy, while Buttons uses activeSelf.
        ui.panelImage = Make("PanelScores", ui.panelMenu.transform);
        ui.reasonOfDeath = Label("ReasonOfDeath", ui.panelImage.transform);
        ui.textScoreFinal = Label("ScoreFinal", ui.panelImage.transform);
        ui.textHighScoreFinal = Label("HighScoreFinal", ui.panelImage.transform);
        ui.textDementorsDeadFinal = Label("DementorsDeadFinal", ui.panelImage.transform);
        ui.txtStageFinal = Label("StageFinal", ui.panelImage.transform);
        ui.bannerAdmob = Make("Banner", canvas.transform);
        // SliderBoss carries its own tag.
        ui.sliderBoss = Make("SliderBoss", canvas.transform, 0, 0, "SliderBoss").AddComponent<Slider>();
        ui.spawFire = spawnFire;
        player.uiManager = ui;
    }

    /// <summary>
    /// Shot template: a sprite, gravity 1 and a 0.5 trigger box, tagged as given.
    /// </summary>
    static GameObject Shot(string name, Transform prefabs, string tag)
    {
        GameObject shot = Make(name, prefabs, 0, 0, tag);
        shot.AddComponent<SpriteRenderer>();
        Body(shot, 1, 0);
        Box(shot, 0.5f, 0.5f, true);
        return shot;
    }

    // A pickup or enemy that the spawner sends along a lane.
    static GameObject Pooled(string name, Transform prefabs, string tag, bool moves)
    {
        // Every pooled object gets a sound, a 1 x 1 trigger box and the given tag. MoveObjs is
        // added only when moves is true; the owl and the pixie pass false.
        GameObject go = Make(name, prefabs, 0, 0, tag);
        go.AddComponent<AudioSource>();
        Box(go, 1, 1, true);
        if (moves)
        {
            go.AddComponent<MoveObjs>();
        }
        return go;
    }

    /// <summary>
    /// Generic pickup: a moving, untagged pooled object with script T and a sprite.
    /// </summary>
    static GameObject Collect<T>(string name, Transform prefabs) where T : MonoBehaviour, new()
    {
        GameObject go = Pooled(name, prefabs, "Untagged", true);
        go.AddComponent<T>();
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static GameObject Speed(string name, Transform prefabs, bool increase)
    {
        GameObject go = Pooled(name, prefabs, "Untagged", true);
        // isIncrese is true for the Faster object and false for Slower.
        go.AddComponent<VelocityObject>().isIncrese = increase;
        return go;
    }

    /// <summary>
    /// Tagged Enemy, with an Explode child and the sprite on a separate child.
    /// </summary>
    static GameObject Dementor(Transform prefabs)
    {
        GameObject go = Pooled("Dementor", prefabs, "Enemy", true);
        go.AddComponent<DementadorObject>().explode = Make("Explode", go.transform);
        Make("Sprite", go.transform).AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>
    /// The owl gets no MoveObjs; instead its speed field is set to 10.
    /// </summary>
    static GameObject Owl(Transform prefabs)
    {
        GameObject go = Pooled("Owl", prefabs, "Enemy", false);
        CorujaObj owl = go.AddComponent<CorujaObj>();
        owl.particles = go.AddComponent<ParticleSystem>();
        owl.corujaSprite = Make("Sprite", go.transform);
        owl.speed = 10;
        return go;
    }

    /// <summary>
    /// The pixie gets speed 1, spreedRotate 300, a shock particle system, an Animator and a body
    /// without gravity.
    /// </summary>
    static GameObject Pixie(Transform prefabs)
    {
        GameObject go = Pooled("Pixie", prefabs, "Enemy", false);
        DiabreteObj pixie = go.AddComponent<DiabreteObj>();
        pixie.speed = 1;
        pixie.spreedRotate = 300;
        pixie.particleShock = go.AddComponent<ParticleSystem>();
        go.AddComponent<Animator>();
        Body(go, 0, 0);
        return go;
    }

    /// <summary>
    /// A foreground piece at height y with a sprite, MoveObjs, DisableOnLimit and a 1 x 2 trigger
    /// box. prefabs may be null, as it is for the roof.
    /// </summary>
    static GameObject Passing(string name, Transform prefabs, float y)
    {
        GameObject go = Make(name, prefabs, 0, y);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<MoveObjs>();
        go.AddComponent<DisableOnLimit>();
        Box(go, 1, 2, true);
        return go;
    }

    /// <summary>
    /// A fresh Material per backdrop, so no two backdrops share one even before a renderer copies
    /// it on first use of material.
    /// </summary>
    static GameObject Backdrop(string name)
    {
        GameObject go = Make(name);
        go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
        return go;
    }

    /// <summary>
    /// The boss root holds HealthBoss. Its Boss01 child is tagged Enemy, uses itself as
    /// dementorAncor and fires from a barrel 1.2 to its left.
    /// </summary>
    static GameObject Boss(Transform prefabs)
    {
        GameObject boss = Make("Boss", prefabs);
        boss.AddComponent<HealthBoss>();
        GameObject body = Make("Boss01", boss.transform, 0, 0, "Enemy");
        Boss01 boss01 = body.AddComponent<Boss01>();
        boss01.dementorAncor = body;
        boss01.barrelFire = Make("Barrel", body.transform, -1.2f, 0).transform;
        Box(body, 2, 2, true);
        // The boss shot template is a separate object under Prefabs, not a child of the boss.
        GameObject bossFire = Make("BossFire", prefabs);
        bossFire.AddComponent<FireBoss>().explode = Make("Explode", bossFire.transform);
        Box(bossFire, 0.6f, 0.6f, true);
        boss01.firePrefab = bossFire;
        return boss;
    }

    /// <summary>
    /// Reward template: moving, with a sound, a sprite and a 1 x 1 trigger box.
    /// </summary>
    static GameObject Reward(Transform prefabs)
    {
        GameObject reward = Make("Reward", prefabs);
        reward.AddComponent<RewardObj>();
        reward.AddComponent<MoveObjs>();
        reward.AddComponent<AudioSource>();
        reward.AddComponent<SpriteRenderer>();
        Box(reward, 1, 1, true);
        return reward;
    }
}
