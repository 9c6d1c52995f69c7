/*
 * Builds in code the objects of the main menu, level selection and GamePlay scenes and fills in
 * their scripts' fields, through helpers that create a named object, parent and tag it and add one
 * component. Each object joins the host's scene list as it is constructed, so nothing here runs a
 * script: the caller's next Host.Step gives every active script Awake, then Start, and Host.Clear
 * between scenes empties the list. GamePlay keeps the scripts and colliders it made so that the
 * caller can send them trigger messages.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds in code the objects that the game's scenes would hold, with the
/// scripts on them and their fields set, as Unity would load them from the scene files.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Parenting goes through the transform, so the new object counts as inactive in the hierarchy
    /// whenever its parent is. A null tag keeps the default tag.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>
    /// Each call makes a new object, so two components added this way never share one. GamePlay
    /// adds the tractor's collider straight onto the Rigidbody's object for that reason.
    /// </summary>
    public static T Add<T>(string name, GameObject parent = null) where T : Component => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// An inactive object gets no Awake, Start or Update and ignores SendMessage until it is shown,
    /// and the same holds for every child under it.
    /// </summary>
    public static GameObject Hidden(string name, GameObject parent = null)
    {
        GameObject go = Make(name, parent);
        go.SetActive(false);
        return go;
    }

    /// <summary>A collider that the physics engine would report to a trigger.</summary>
    public static Collider Body(string name, string tag, GameObject parent = null) => Make(name, parent, tag).AddComponent<Collider>();

    public static GameObject Rendered(string name, GameObject parent = null) => Add<Renderer>(name, parent).gameObject;

    /// <summary>A body resting in a trigger zone, which the physics engine reports on every step.</summary>
    public static void Rest(Component zone, Collider body, float seconds)
    {
        // Rounds to whole frames and sends the stay message before each step, so it lands ahead of
        // that frame's Update and timers: 2.5 s gives 125 stays and 125 steps. Host.Step always
        // runs at least one frame, but here a duration under 0.01 s sends nothing.
        for (int n = (int)System.Math.Round(seconds / 0.02f); n > 0; n--)
        {
            zone.gameObject.SendMessage("OnTriggerStay", body);
            Host.Step(0.02f);
        }
    }

    public static SoundController Sounds()
    {
        SoundController sounds = Add<SoundController>("GameSounds");
        sounds.ButtonAudioClip = new AudioClip();
        return sounds;
    }

    public static MainMenuUI MainMenu()
    {
        MainMenuUI menu = Add<MainMenuUI>("MainMenuUI");
        menu.GameSounds = Sounds();
        menu.Setting = Make("Setting");
        menu.soundToggle = Add<Toggle>("SoundToggle", menu.Setting);
        menu.SOn = Make("SOn", menu.Setting);
        menu.SOff = Make("SOff", menu.Setting);
        menu.NameField = Make("NameField");
        menu.InputText = Add<Text>("InputText", menu.NameField);
        menu.HelloNameText = Add<Text>("HelloNameText");
        menu.EnterNameFullScreen = Make("EnterNameFullScreen");
        menu.InputTextFullScreen = Add<Text>("InputTextFullScreen", menu.EnterNameFullScreen);
        menu.loading = Make("loading");
        menu.ContinueBtn = Make("ContinueBtn");
        return menu;
    }

    /// <summary>Each level button holds its label (child 0) and its lock overlay (child 1).</summary>
    public static SelectionUI LevelSelection(int levels)
    {
        SelectionUI selection = Add<SelectionUI>("SelectionUI");
        selection.GameSounds = Sounds();
        selection.loading = Make("loading");
        selection.aListener = Add<AudioListener>("Camera");
        selection.Levels = new GameObject[levels];
        for (int i = 0; i < levels; i++)
        {
            // Label is made before Lock so that they become child 0 and child 1. Lock starts
            // active, so a level reads as locked until its overlay is hidden.
            selection.Levels[i] = Make("Level " + i);
            Add<Text>("Label", selection.Levels[i]).text = "Level " + (i + 1);
            Make("Lock", selection.Levels[i]);
        }
        return selection;
    }

    /// <summary>The objects of the GamePlay scene that the harvesting and wheat jobs use.</summary>
    public class GamePlay
    {
        public GamePlayController Game;
        public GameTaskController Tasks;
        public ObjectiveTextController Objective;
        public CoinsController Coins;
        public HarvesterController Harvester;
        public HullController Hull;
        public PipeController Pipe;
        public StoringWheat Store;
        public Collider CutterAttacher, TralliBody, TractorBody;

        public GamePlay(int levels, int maxFarmStatus)
        {
            Game = Add<GamePlayController>("GamePlayController");
            // One label serves as the objective text of both Game and Objective, so whatever
            // either script writes is what the caller reads back through Objective.
            Text objective = Add<Text>("ObjectiveText");
            Game.ObjectiveText = objective;
            // Awake indexes Levels by the stored LevelNo, so levels must be larger than any
            // LevelNo the menus save: with levels 3, LevelNo 0 to 2 work and 3 would throw.
            Game.Levels = new LevelInfo[levels];
            for (int i = 0; i < levels; i++)
                Game.Levels[i] = new LevelInfo { GreenCrops = Make("GreenCrops " + i) };
            // The store house script is placed under this hidden object, so that script gets no
            // Awake and hears no trigger messages until WheatStorePlace is shown.
            Game.WheatStorePlace = Hidden("WheatStorePlace");
            Game.Tralli = Add<Rigidbody>("Tralli").gameObject;
            // The trolley's trigger body is a tagged child of the trolley, not the Rigidbody's own
            // object. The caller passes this collider to the pipe and store triggers.
            TralliBody = Body("TralliBody", "tralliBody", Game.Tralli);
            Game.TractorTralli = Add<Rigidbody>("TractorTralli").gameObject;
            // Put on the Rigidbody's own object, which then receives the tag, so the collider and
            // the body share one object and one tag.
            TractorBody = Game.TractorTralli.AddComponent<Collider>();
            Game.TractorTralli.tag = "TractorTralli";
            Game.Van = Add<Rigidbody>("Van").gameObject;
            Game.RccMainCanvas = Make("RccMainCanvas");
            Game.MapCameraRef = Make("MapCameraRef");
            Game.GameControlCanvas = Make("GameControlCanvas");
            Game.GameComplete = Hidden("GameComplete");
            Game.Arrows = new[] { Make("Arrow 0"), Make("Arrow 1") };
            Game.LastSelectedMapPoint = Make("LastSelectedMapPoint");

            Objective = Add<ObjectiveTextController>("ObjectiveTextController");
            Objective.ObjectiveText = objective;

            Coins = Add<CoinsController>("CoinsController");
            Coins.CoinsText = Add<Text>("CoinsText");
            Coins.LevelCoinsText = Add<Text>("LevelCoinsText");
            Coins.coinsImage = Add<Animator>("CoinsImage");
            Coins.coinsCounter = Add<AudioSource>("CoinsCounter");
            // Needs a clip: this audio source starts playing, and reports isPlaying for 1 s, only
            // when a clip is set.
            Coins.coinsCounter.clip = new AudioClip();

            Tasks = Add<GameTaskController>("GameTaskController");
            // One harvesting task per level. GamePlayController raises the stored TaskNo only
            // while it stays below Levels.Length, so with both arrays sized by levels it stays a
            // valid index into tasks. With levels 3, finishing level 1 raises it to 2, and
            // finishing level 2 raises it no further.
            Tasks.tasks = new GameTask[levels];
            for (int i = 0; i < levels; i++)
                Tasks.tasks[i] = new GameTask { isHarvesting = true };
            ArrowHelpController arrows = Tasks.ArrowHelp = Add<ArrowHelpController>("ArrowHelp");
            arrows.HarvesterArrow = Make("HarvesterArrow", arrows.gameObject);
            arrows.HCutterArrow = Make("HCutterArrow", arrows.gameObject);
            arrows.TractorArrow = Make("TractorArrow", arrows.gameObject);
            arrows.TralliArrow = Make("TralliArrow", arrows.gameObject);
            arrows.DrillMArrow = Make("DrillMArrow", arrows.gameObject);
            arrows.HullMArrow = Make("HullMArrow", arrows.gameObject);
            arrows.WaterMArrow = Make("WaterMArrow", arrows.gameObject);
            arrows.SprayMArrow = Make("SprayMArrow", arrows.gameObject);
            arrows.SilosArrow = Make("SilosArrow", arrows.gameObject);
            Tasks.mapHandler = Add<MapHandler>("MapHandler");
            Tasks.mapHandler.Tralli = Add<MapItem>("TralliMarker", Tasks.mapHandler.gameObject);
            Tasks.mapHandler.Tralli.gameObject.SetActive(false);
            Tasks.mapHandler.MyField = Add<MapItem>("FieldMarker", Tasks.mapHandler.gameObject);
            Tasks.helpController = Add<HelpManager>("HelpManager");
            Tasks.helpController.Helps = new[] { Hidden("Help 0"), Hidden("Help 1") };
            Tasks.TractorCollider = Make("TractorCollider");
            Tasks.MachineCollidr = Hidden("MachineCollidr");
            Tasks.HCutterMenu = Add<Animator>("HCutterMenu").gameObject;

            Harvester = Add<HarvesterController>("Harvester");
            Harvester.gController = Game;
            Harvester.objectiveText = Objective;
            Harvester.MaxFarmStatus = maxFarmStatus;
            Harvester.coinsEarn = 250;
            GameObject harvester = Harvester.gameObject;
            Harvester.Particl = Make("Particl", harvester);
            Harvester.Machines = Make("Machines");
            // The cutter is a separate Rigidbody under Machines, not a child of the harvester, and
            // carries its animated blade and the attacher collider beneath it.
            Harvester.HCutter = Add<Rigidbody>("HCutter", Harvester.Machines).gameObject;
            Harvester.cutter = Add<Animation>("cutter", Harvester.HCutter).gameObject;
            Harvester.Attacher = Add<Animation>("Attacher", harvester).gameObject;
            Harvester.Pipe = Add<Animation>("Pipe", harvester).gameObject;
            Harvester.cutterMenu = Make("cutterMenu");
            Harvester.Attach = Make("Attach", Harvester.cutterMenu);
            Harvester.deAttach = Hidden("deAttach", Harvester.cutterMenu);
            Harvester.statusControll = Make("statusControll");
            Harvester.statusBar = Make("statusBar", Harvester.statusControll);
            Harvester.FarmerController = Add<FarmerController>("Farmer").gameObject;
            CutterAttacher = Body("CutterAttacher", "CutterAttacher", Harvester.HCutter);
            Hull = Add<HullController>("Hull", harvester);

            // The trigger script sits on a child of the pipe object, so messages for the pipe go
            // to Pipe.gameObject, not to Harvester.Pipe.
            Pipe = Add<PipeController>("PipeTrigger", Harvester.Pipe);
            Pipe.cropCutterController = Harvester;
            Pipe.totalWheat = 100;
            Pipe.Particlup = Make("Particlup", Harvester.Pipe);
            Pipe.TralliWheatStatusBg = Make("TralliWheatStatusBg");
            Pipe.TralliWheatStatus = Make("TralliWheatStatus", Pipe.TralliWheatStatusBg);
            Pipe.TralliWheat = Rendered("TralliWheat", Game.Tralli);
            Pipe.OriginalTralliWheat = Rendered("OriginalTralliWheat", Game.Tralli);

            Store = Add<StoringWheat>("StoreHouse", Game.WheatStorePlace);
            Store.gController = Game;
            Store.pController = Pipe;
            Store.parking = Make("parking", Store.gameObject);
            Store.stopImageObj = Make("stopImage", Store.parking);
            Store.TralliBackSide = Add<Animation>("TralliBackSide", Game.Tralli).gameObject;
            Store.Shade = Make("Shade", Store.gameObject);
            Store.TTralliPos = Make("TTralliPos", Store.gameObject).transform;
            Store.TTralliPos.position = new Vector3(40, 0, 12);
            Store.TralliPos = Make("TralliPos", Store.gameObject).transform;
            Store.TralliPos.position = new Vector3(40, 0, 4);
            Store.storeCamera = Make("storeCamera", Store.gameObject);
            Store.MainCamera = Make("MainCamera");
            Store.UnloadButton = Make("UnloadButton");
            Store.DisSelectButton = Make("DisSelectButton");
            Store.WParticl = Make("WParticl", Store.gameObject);
            Rendered("Stream", Store.WParticl);
            Rendered("Dust", Store.WParticl);
            Store.TralliWheatStatusBg = Make("StoreWheatStatusBg", Store.gameObject);
            Store.TralliWheatStatus = Make("StoreWheatStatus", Store.TralliWheatStatusBg);
            // This is the same trolley load object that the pipe fills, so the store empties what
            // the pipe filled.
            Store.TralliWheat = Pipe.TralliWheat;
            Store.DriveControlls = Make("DriveControlls");
            Store.BlackOut = Hidden("BlackOut");
        }

        /// <summary>A wheat crop in the field, as the cutter meets it.</summary>
        public Collider Crop(int i) => Body("Wheat " + i, "DrillCrop", Game.Levels[0].GreenCrops);

        /// <summary>Attaches the cutter at the attacher and lowers it, as a player's clicks would.</summary>
        public void AttachAndLower()
        {
            // The stay message puts the cutter within reach before the attach click. Each 1.1 s
            // step is 55 frames, longer than the 1 s that every animation clip plays, so each
            // click comes after the previous clip has ended.
            Harvester.gameObject.SendMessage("OnTriggerStay", CutterAttacher);
            Harvester.CutterDeAttachBtnClick();
            Host.Step(1.1f);
            Harvester.CutterupDownClick();
            Host.Step(1.1f);
        }

        /// <summary>The cutter meets a crop, and the crop it drops falls into the hull.</summary>
        public void Harvest(Collider crop)
        {
            // The harvester gets the crop first and the hull second. SendMessage checks only that
            // the receiving object is active, so the hull still gets the crop even if the
            // harvester's handler has hidden it.
            Harvester.gameObject.SendMessage("OnTriggerEnter", crop);
            Hull.gameObject.SendMessage("OnTriggerEnter", crop);
        }
    }
}
