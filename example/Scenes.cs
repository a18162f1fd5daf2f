// The example's scenes, wired as the scene files would wire them: objects, fields, panels, prefabs and UnityEvents
// pointing at the project's own components. Engine.SceneBuilder calls Build with the name the game loads.
using System;
using System.Collections.Generic;
using CoverShooter;
using DalbeNix;
using DG.Tweening;
using DRAVOLIN.Managers;
using EVP;
using Invector.CharacterController;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds each named scene from code. Build records the name and calls that scene's builder, which
/// creates GameObjects, adds the game's components and assigns their fields and events directly.
/// Objects whose components read fields when they start are mostly created inactive and switched on
/// after wiring, so Unity's Awake and OnEnable see the finished fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Name of the last scene built, shown in Program's screen header.
    /// </summary>
    public static string Current;
    /// <summary>
    /// The GameManager made in Missions. Gameplay reads it afterwards to hook enemy deaths to
    /// ShowKillCount, so Missions must run first.
    /// </summary>
    static GameManager missionManager;
    /// <summary>
    /// Counts every Build call, including repeats of the same scene. Program compares it to spot
    /// new loads.
    /// </summary>
    public static int Loads;

    public static void Build(string name)
    {
        Current = name;
        Loads++;
        // The sound asset is added on every build, before any of the scene's objects is made.
        Engine.AddResource("SoundHandler", Assets.Sounds());
        switch (name)
        {
            case "Splash": Splash(); break;
            // Two names each map to the menu and to gameplay, so either spelling builds the same
            // scene.
            case "MainMenu": case "MainMenuScene": Menu(); break;
            case "GamePlayScene": case "gameplay": Gameplay(); break;
            // ComboSelection gets no objects of its own; only the sound resource is added.
            case "ComboSelection": break;
            default: Debug.LogError("The example has no scene " + name); break;
        }
    }

    // ---------- helpers ----------
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Parenting happens before the active flag is set. An object made active under an inactive
        // parent still stays hidden until the parent is shown.
        if (parent != null) go.transform.SetParent(parent.transform);
        // With active false, the object is created inactive, so components added to it do not get
        // Awake until it is switched on. The builders below rely on this to assign fields first.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }
    static Text Txt(GameObject parent, string name, string text = "") { Text t = Add<Text>(Obj(name, parent)); t.text = text; return t; }
    static TextMeshProUGUI Tmp(GameObject parent, string name) { return Add<TextMeshProUGUI>(Obj(name, parent)); }
    /// <summary>
    /// Fill defaults to 1, which Program does not print. Bars pass 0 so that they show as fill 0.00
    /// until the game sets them.
    /// </summary>
    static Image Img(GameObject parent, string name, float fill = 1) { Image i = Add<Image>(Obj(name, parent)); i.fillAmount = fill; return i; }
    static Button Btn(GameObject parent, string name, bool active = true) { return Add<Button>(Obj(name, parent, active)); }
    /// <summary>
    /// The clip, when named, is a blank clip carrying only that name.
    /// </summary>
    static AudioSource Audio(GameObject go, string clip = null) { AudioSource a = Add<AudioSource>(go); if (clip != null) a.clip = new AudioClip { name = clip }; return a; }

    /// <summary>
    /// Creates the managers both the menu and gameplay need. The data, inventory and sound managers
    /// get their assets while inactive.
    /// </summary>
    static void Managers()
    {
        GameObject data = Obj("GameDataManager", null, false);
        Add<GameDataManager>(data).StageObjectives = Assets.Chapters();
        GameObject inventory = Obj("WeaponsInventoryManager", null, false);
        WeaponsInventoryManager weapons = Add<WeaponsInventoryManager>(inventory);
        weapons.nonConsumableWeapons = Assets.Weapons();
        weapons.nonConsumableWeaponsUI = Assets.WeaponsUI();
        weapons.nonConsumableWeaponParts = Assets.Parts();
        weapons.consumableBoosts = Assets.Boosts();
        weapons.consumableBoostsUI = Assets.BoostsUI();
        AdsAnalyticsManager ads = Add<AdsAnalyticsManager>(Obj("AdsAnalyticsManager"));
        ads.storePlatform = StorePlatform.Android;
        ads.storeName = StoreName.KICK;
        ads.bundleIdentifier = "com.example.lizard";
        ads.removeAdsInAppKey = "remove_ads";
        Add<ConsoliAds>(Obj("ConsoliAds"));
        GameObject sound = Obj("SoundManager", null, false);
        SoundManager soundManager = Add<SoundManager>(sound);
        // SoundManager's two sources sit on separate children, one for effects and one for
        // background.
        soundManager.soundEffectSource = Audio(Obj("Effects", sound));
        soundManager.backGroundSource = Audio(Obj("Background", sound));
        // Switched on only after every field above is set, in this order: data, inventory, then
        // sound.
        data.SetActive(true);
        inventory.SetActive(true);
        sound.SetActive(true);
    }

    /// <summary>
    /// The splash scene is a canvas with the logo text and SplashScreen plus the ads object. It
    /// builds none of the shared managers.
    /// </summary>
    static void Splash()
    {
        Add<ConsoliAds>(Obj("ConsoliAds"));
        GameObject canvas = Obj("SplashCanvas");
        Txt(canvas, "Logo", "Lizard Drone Strike");
        Add<SplashScreen>(canvas);
    }

    // ---------- main menu ----------
    static void Menu()
    {
        // The managers come first, then a canvas whose MainMenuManager object stays inactive until
        // every panel it refers to exists.
        Managers();
        GameObject canvas = Obj("Canvas");
        GameObject managerObject = Obj("MainMenuManager", canvas, false);
        MainMenuManager menu = Add<MainMenuManager>(managerObject);

        // Most panels start hidden. The side buttons and the story, weapon detail, weapons, store
        // and weapon selection panels start visible.
        menu.MainMenu = Obj("MainMenuPanel", canvas, false);
        Btn(menu.MainMenu, "PlayButton");
        menu.removeAdsButton = Btn(menu.MainMenu, "RemoveAdsButton");
        menu.restoreButton = Btn(menu.MainMenu, "RestoreButton");
        menu.moreGamesButton = Btn(menu.MainMenu, "MoreGamesButton");
        menu.sideButtonsPanel = Obj("SideButtons", canvas);
        Btn(menu.sideButtonsPanel, "BackButton");
        menu.loadingPanel = Obj("LoadingPanel", canvas, false);
        // The loading bar starts empty.
        menu.loadingFillImageBar = Img(menu.loadingPanel, "LoadingBar", 0);
        menu.currencyPanel = Obj("CurrencyPanel", canvas, false);
        Txt(menu.currencyPanel, "Message", "Not enough coins");
        menu.gameExitPanel = Obj("QuitDialog", canvas, false);
        Txt(menu.gameExitPanel, "Question", "Quit the game?");
        menu.settingsPanel = Obj("SettingsPanel", canvas, false);
        Btn(menu.settingsPanel, "SoundToggle");
        menu.boostsPanel = Obj("BoostsPanel", canvas, false);

        menu.storyPanel = Obj("StoryPanel", canvas);
        StoryManager story = Add<StoryManager>(menu.storyPanel);
        story.chapterNoText = Tmp(menu.storyPanel, "ChapterNo");
        story.chapterNameText = Tmp(menu.storyPanel, "ChapterName");
        story.chapter1StagesImages = new List<GameObject>();
        story.chapter2StagesImages = new List<GameObject>();
        // Builds five stage buttons per chapter, matching the five stages each chapter has in
        // Assets.Chapters. Each starts non-interactable with its Unlocked image hidden. The lists
        // keep stage order, so index 0 is stage 1.
        for (int chapter = 1; chapter <= 2; chapter++)
        {
            GameObject stages = Obj("Chapter" + chapter + "Stages", menu.storyPanel);
            for (int stage = 1; stage <= 5; stage++)
            {
                Button button = Btn(stages, "Stage" + stage);
                button.interactable = false;
                Obj("Unlocked", button.gameObject, false).AddComponent<Image>();
                (chapter == 1 ? story.chapter1StagesImages : story.chapter2StagesImages).Add(button.gameObject);
            }
        }

        menu.stagePanel = Obj("StagePanel", canvas, false);
        // StageManager and its texts sit on the hidden stage panel. Five objective heading texts
        // are wired, while stages in Assets list one to three objectives.
        StageManager stageManager = Add<StageManager>(menu.stagePanel);
        stageManager.chapterNoText = Tmp(menu.stagePanel, "ChapterNo");
        stageManager.stageNameText = Tmp(menu.stagePanel, "StageName");
        stageManager.stageDiscriptionText = Tmp(menu.stagePanel, "Description");
        stageManager.stageNoText = Tmp(menu.stagePanel, "StageNo");
        stageManager.stageObjective1HeadingText = Tmp(menu.stagePanel, "Objective1");
        stageManager.stageObjective2HeadingText = Tmp(menu.stagePanel, "Objective2");
        stageManager.stageObjective3HeadingText = Tmp(menu.stagePanel, "Objective3");
        stageManager.stageObjective4HeadingText = Tmp(menu.stagePanel, "Objective4");
        stageManager.stageObjective5HeadingText = Tmp(menu.stagePanel, "Objective5");
        Btn(menu.stagePanel, "WeaponsButton");

        menu.weaponDetailPanel = Obj("WeaponDetailPanel", canvas);
        WeaponDetail(menu.weaponDetailPanel);
        menu.weaponsPanel = Obj("WeaponsPanel", canvas);
        // BoostsView is built before WeaponsView, and both sit inside the weapons panel.
        BoostsView(Obj("BoostsView", menu.weaponsPanel));
        WeaponsView(Obj("WeaponsView", menu.weaponsPanel));
        menu.storePanel = Obj("StorePanel", canvas);
        Store(menu.storePanel);
        menu.weaponSelectionPanel = Obj("WeaponSelectionPanel", canvas);
        WeaponSelection(menu.weaponSelectionPanel);

        Currencies(Obj("TopBar", canvas));
        FoodShop(Obj("FoodShop", canvas));
        LevelSelect();
        managerObject.SetActive(true);
    }

    /// <summary>
    /// Wires the weapon detail panel: stat texts each paired with a progress bar that starts empty,
    /// a parts display grouped under UpgradeProgress, and build, upgrade and buy-parts buttons that
    /// start hidden.
    /// </summary>
    static void WeaponDetail(GameObject panel)
    {
        NonConsumableWeaponDetailUIManager detail = Add<NonConsumableWeaponDetailUIManager>(panel);
        detail.weaponImage = Img(panel, "WeaponImage");
        detail.weaponNameText = Tmp(panel, "Name");
        detail.weaponLevelText = Tmp(panel, "Level");
        detail.weaponDamageValueText = Tmp(panel, "Damage");
        detail.weaponDamageProgressImage = Img(panel, "DamageBar", 0);
        detail.weaponFireRateValueText = Tmp(panel, "FireRate");
        detail.weaponFireRateProgressImage = Img(panel, "FireRateBar", 0);
        detail.weaponMagazineText = Tmp(panel, "Magazine");
        detail.weaponMagazineProgressImage = Img(panel, "MagazineBar", 0);
        detail.weaponReloadValueText = Tmp(panel, "Reload");
        detail.weaponReloadProgressImage = Img(panel, "ReloadBar", 0);
        detail.upgradeProgressPanel = Obj("UpgradeProgress", panel);
        detail.weaponPartsText = Tmp(detail.upgradeProgressPanel, "Parts");
        detail.weaponPartsProgressImage = Img(detail.upgradeProgressPanel, "PartsBar", 0);
        detail.weaponBuildButton = Btn(panel, "BuildButton", false);
        detail.weaponUpgradeButton = Btn(panel, "UpgradeButton", false);
        // The upgrade cost text is a child of the upgrade button, so it is hidden along with it.
        detail.weaponUpgradeCostText = Tmp(detail.weaponUpgradeButton.gameObject, "Cost");
        detail.weaponPartsButton = Btn(panel, "BuyPartsButton", false);
    }

    static void WeaponsView(GameObject view)
    {
        // The view uses Engine.Prefab objects as templates: a heading with a title, a row, and a
        // single item whose texts and bar the item manager fills.
        NonConsumableWeaponsViewManager manager = Add<NonConsumableWeaponsViewManager>(view);
        manager.weaponsPanel = Obj("Content", view);
        manager.weapontHeadingView = Engine.Prefab("WeaponHeading");
        Tmp(manager.weapontHeadingView, "Title");
        GameObject item = Engine.Prefab("WeaponItem");
        NonConsumableWeaponUIManager itemManager = Add<NonConsumableWeaponUIManager>(item);
        itemManager.weaponImage = Img(item, "Image");
        itemManager.weaponNameText = Tmp(item, "Name");
        itemManager.weaponLevelText = Tmp(item, "Level");
        itemManager.weaponPartsText = Tmp(item, "Parts");
        itemManager.weaponPartsProgressImage = Img(item, "PartsBar", 0);
        manager.weaponsViewItem = Engine.Prefab("WeaponsRow");
        NonConsumableWeaponsManager row = Add<NonConsumableWeaponsManager>(manager.weaponsViewItem);
        // The row serves as its own container, and the weapon item is its item template.
        row.boostsPanel = manager.weaponsViewItem;
        row.weaponsBoostViewItem = item;
    }

    static void BoostsView(GameObject view)
    {
        // Same shape as WeaponsView: heading, row and item prefabs, with the row as its own
        // container and the boost item as its template.
        ConsumableBoostsViewManager manager = Add<ConsumableBoostsViewManager>(view);
        manager.boostsPanel = Obj("Content", view);
        manager.boostHeadingView = Engine.Prefab("BoostHeading");
        Tmp(manager.boostHeadingView, "Title");
        GameObject item = Engine.Prefab("BoostItem");
        ConsumableBoostUIManager itemManager = Add<ConsumableBoostUIManager>(item);
        itemManager.boostImage = Img(item, "Image");
        itemManager.boostNameText = Tmp(item, "Name");
        itemManager.BoostDiscriptionText = Tmp(item, "Description");
        itemManager.boostQuantityText = Tmp(item, "Quantity");
        manager.weaponsBoostViewItem = Engine.Prefab("BoostsRow");
        ConsumableBoostsManager row = Add<ConsumableBoostsManager>(manager.weaponsBoostViewItem);
        row.boostsPanel = manager.weaponsBoostViewItem;
        row.weaponsBoostViewItem = item;
    }

    static void Store(GameObject panel)
    {
        // Store offers come from two prefab templates, one for weapon parts and one for boosts.
        // Each has image, name, to-buy, count, bar and price fields.
        StoreManager store = Add<StoreManager>(panel);
        store.storeSalvageView = Obj("Salvage", panel);
        store.weaponsPartsItem = Engine.Prefab("PartsOffer");
        NonConsumableWeaponPartsUIManager parts = Add<NonConsumableWeaponPartsUIManager>(store.weaponsPartsItem);
        parts.weaponPartsImage = Img(store.weaponsPartsItem, "Image");
        parts.weaponNameText = Tmp(store.weaponsPartsItem, "Name");
        parts.weaponPartsToBuyText = Tmp(store.weaponsPartsItem, "ToBuy");
        parts.weaponPartsText = Tmp(store.weaponsPartsItem, "Parts");
        parts.weaponPartsProgressImage = Img(store.weaponsPartsItem, "PartsBar", 0);
        parts.weaponPartsPriceText = Tmp(store.weaponsPartsItem, "Price");
        store.boostItem = Engine.Prefab("BoostOffer");
        ConsumableBoostsStoreUIManager boost = Add<ConsumableBoostsStoreUIManager>(store.boostItem);
        boost.boostImage = Img(store.boostItem, "Image");
        boost.boostNameText = Tmp(store.boostItem, "Name");
        boost.boostToBuyText = Tmp(store.boostItem, "ToBuy");
        boost.boostQuantityText = Tmp(store.boostItem, "Quantity");
        boost.boostProgressImage = Img(store.boostItem, "QuantityBar", 0);
        boost.boostPriceText = Tmp(store.boostItem, "Price");
    }

    static void WeaponSelection(GameObject panel)
    {
        // Weapon selection has a list area, primary and secondary slots, a run button that starts
        // non-interactable, and a hint text.
        WeaponSelectionViewManager selection = Add<WeaponSelectionViewManager>(panel);
        selection.weaponContentPanel = Obj("Weapons", panel);
        selection.primaryWeaponPanel = Obj("PrimarySlot", panel);
        selection.secondaryWeaponPanel = Obj("SecondarySlot", panel);
        selection.runButton = Btn(panel, "RunButton");
        selection.runButton.interactable = false;
        selection.weaponsText = Tmp(panel, "Hint");
        selection.weaponsText.text = "Choose two weapons";
        selection.weaponSelectionItem = Engine.Prefab("SelectableWeapon");
        WeaponItem(selection.weaponSelectionItem, Add<WeaponSelectionItemManager>(selection.weaponSelectionItem));
        selection.weaponPreviewItem = Engine.Prefab("ChosenWeapon");
        WeaponPreviewItemManager preview = Add<WeaponPreviewItemManager>(selection.weaponPreviewItem);
        // WeaponItem takes a WeaponSelectionItemManager, so passing the preview manager means
        // WeaponPreviewItemManager derives from it and shares these four fields.
        WeaponItem(selection.weaponPreviewItem, preview);
        preview.boostCountText = Tmp(selection.weaponPreviewItem, "BoostCount");
        preview.boostText = Tmp(selection.weaponPreviewItem, "BoostLabel");
        preview.boostButton = Btn(selection.weaponPreviewItem, "BoostButton");
        // A tween is attached to the boost button. Program prints its position once it has moved.
        Add<DOTweenAnimation>(preview.boostButton.gameObject);
    }

    /// <summary>
    /// Sets the fields shared by selection and preview items. The parts bar starts empty.
    /// </summary>
    static void WeaponItem(GameObject item, WeaponSelectionItemManager manager)
    {
        manager.weaponImage = Img(item, "Image");
        manager.weaponNameText = Tmp(item, "Name");
        manager.weaponLevelText = Tmp(item, "Level");
        manager.weaponPartsProgressImage = Img(item, "PartsBar", 0);
    }

    /// <summary>
    /// The top bar puts every currency and status handler on one object. The hunger, stamina and
    /// weight bars start at 0.5, 0.8 and 0.6, and Program prints those fills until the handlers
    /// change them.
    /// </summary>
    static void Currencies(GameObject bar)
    {
        Add<CoinsManager>(bar).gameplayCoinsText = Tmp(bar, "Coins");
        XPManager xp = Add<XPManager>(bar);
        xp.xpText = Txt(bar, "XP");
        xp.xpIncrementBar = Img(bar, "XPBar", 0);
        Add<HungerHandler>(bar).hungerProgressBar = Img(bar, "HungerBar", 0.5f);
        Add<StaminaHandler>(bar).staminaProgressBar = Img(bar, "StaminaBar", 0.8f);
        WeightHandler weight = Add<WeightHandler>(bar);
        weight.weightText = Txt(bar, "Weight");
        weight.weightDecrementBar = Img(bar, "WeightBar", 0.6f);
    }

    static void FoodShop(GameObject shop)
    {
        FoodShopManager manager = Add<FoodShopManager>(shop);
        // The food list comes from Assets.Foods, and the info panel with its texts starts hidden.
        manager.foodShopList = Assets.Foods();
        manager.infoPanel = Obj("InfoPanel", shop, false);
        manager.foodItemNameText = Tmp(manager.infoPanel, "Name");
        manager.foodItemTypeText = Tmp(manager.infoPanel, "Type");
        manager.foodItemFatValueText = Tmp(manager.infoPanel, "Fat");
        manager.foodItemHungerValueText = Tmp(manager.infoPanel, "Fills");
        manager.foodPriceText = Tmp(manager.infoPanel, "Price");
        manager.foodImage = Img(shop, "FoodImage");
        Add<DOTweenAnimation>(manager.foodImage.gameObject);

        GameObject inventoryObject = Obj("FoodInventory", shop);
        FoodInventoryManager inventory = Add<FoodInventoryManager>(inventoryObject);
        // The inventory starts with an empty container.
        inventory.foodItemContainer = new FoodItemContainer { foodContainer = new List<FoodItem>() };
        inventory.foodInventoryScrollBar = Obj("FoodScroll", inventoryObject);
        inventory.foodInventoryContentPanel = Obj("FoodContent", inventory.foodInventoryScrollBar).transform;
        // The power-ups scroll starts hidden, so the food scroll is the one shown at first.
        inventory.powerupsInventoryScrollBar = Obj("PowerUpsScroll", inventoryObject, false);
        inventory.powerupsInventoryContentPanel = Obj("PowerUpsContent", inventory.powerupsInventoryScrollBar).transform;
        // The pool's template: each food button has a Button, a FoodItemSample, and name and count
        // texts. The pool itself lives on the inventory object.
        GameObject button = Engine.Prefab("FoodButton");
        Add<Button>(button);
        FoodItemSample sample = Add<FoodItemSample>(button);
        sample.foodNameText = Txt(button, "Name");
        sample.foodCountText = Txt(button, "Count");
        inventory.foodButtonObjectPool = Add<SimpleObjectPool>(inventoryObject);
        inventory.foodButtonObjectPool.prefab = button;
    }

    static void LevelSelect()
    {
        GameObject canvas = Obj("MissionCanvas");
        Audio(canvas, "Click");
        // LevelSelectionScript and MainMenuScript share one object and are given the same
        // LevelSelection panel through their own fields.
        LevelSelectionScript select = Add<LevelSelectionScript>(canvas);
        MainMenuScript mainMenu = Add<MainMenuScript>(canvas);
        select.tapPanel = Obj("TapPanel", canvas);
        select.MM = Obj("MissionMenu", canvas);
        Btn(select.MM, "MissionPlayButton");
        // This button carries the RemoveAds tag, the only object built here that does.
        Btn(select.MM, "RemoveAdsTag").gameObject.tag = "RemoveAds";
        select.levelSelection = mainMenu.LevelSelection = Obj("LevelSelection", canvas);
        select.Loading = Obj("MissionLoading", canvas);
        Txt(select.Loading, "Text", "Loading...");
        select.exitPanel = Obj("MissionExitPanel", canvas, false);
        mainMenu.ExitBG = Obj("ExitBG", canvas);
        Txt(mainMenu.ExitBG, "Question", "Leave the missions?");
        mainMenu.ComboTut = Obj("ComboTutorial", canvas, false);
        select.objectivePanel = Obj("MissionObjective", canvas, false);
        select.objectiveText = Txt(select.objectivePanel, "Objective");
        select.rewardedVideoButton = Btn(select.levelSelection, "FreeLevelVideo").gameObject;
        select.notAvalible = Obj("VideoNotAvailable", select.levelSelection, false);
        select.forwardButton = Btn(select.levelSelection, "Forward").gameObject;
        select.backwardButton = Btn(select.levelSelection, "Backward", false).gameObject;
        // Three parallel arrays of ten, one entry per level: a button, its lock and its selection
        // mark share an index.
        select.lvl_Buttons = new GameObject[10];
        select.lvl_locks = new GameObject[10];
        select.selectedAnim = new GameObject[10];
        // Only the first pair starts visible, together with the forward button; the backward
        // button starts hidden.
        select.levelPairs = new[] { Obj("LevelPair1", select.levelSelection), Obj("LevelPair2", select.levelSelection, false) };
        for (int i = 0; i < 10; i++)
        {
            // i / 5 puts levels 1 to 5 in the first pair and 6 to 10 in the second; i = 7 gives
            // Level8 in LevelPair2.
            select.lvl_Buttons[i] = Btn(select.levelPairs[i / 5], "Level" + (i + 1)).gameObject;
            // Every level starts with its lock shown and its selection mark hidden.
            select.lvl_locks[i] = Obj("Lock", select.lvl_Buttons[i]);
            Txt(select.lvl_locks[i], "Icon", "locked");
            select.selectedAnim[i] = Obj("Selected", select.lvl_Buttons[i], false);
            Txt(select.selectedAnim[i], "Mark", "selected");
        }
    }

    // ---------- gameplay ----------
    static void Gameplay()
    {
        // The shared managers come first, then the HUD and World roots, player forms, stages,
        // mission logic and props. The objects holding the main handlers are switched on together
        // at the end, after enemy deaths are wired.
        Managers();
        GameObject hud = Obj("HUD");
        Currencies(Obj("TopBar", hud));
        GameObject world = Obj("World");
        GameObject players = Obj("Players", world);

        // The transformation handler stays inactive until the end of Gameplay. Both player forms,
        // their cameras, controls and swap buttons start hidden, and only the default camera
        // starts active.
        GameObject transformer = Obj("PlayerTransformationHandler", world, false);
        PlayerTransformationHandler forms = Add<PlayerTransformationHandler>(transformer);
        forms.defaultCamera = Obj("DefaultCamera", world);
        Add<Camera>(forms.defaultCamera);
        forms.playerLizardPrefab = Obj("Lizard", players, false);
        // The lizard's collider object is tagged Player, as the drone's is below.
        Add<BoxCollider>(forms.playerLizardPrefab).gameObject.tag = "Player";
        Add<vThirdPersonController>(forms.playerLizardPrefab).currentHealth = 100;
        Add<Animator>(forms.playerLizardPrefab);
        GameObject rifle = Obj("Rifle", forms.playerLizardPrefab);
        WeaponLevelLoader loader = Add<WeaponLevelLoader>(rifle);
        // weaponID 1 is the Viper Rifle's ID in Assets.Weapons.
        loader.weaponID = 1;
        loader.vShooterWeapon = Add<vShooterWeapon>(rifle);
        forms.lizardCamera = Obj("LizardCamera", world, false);
        Add<Camera>(forms.lizardCamera);
        forms.lizardControllsPanel = Obj("LizardControls", hud, false);
        forms.shiftToDroneButton = Btn(hud, "ToDroneButton", false);
        forms.lizardShootingButton = Btn(hud, "LizardShootButton", false);
        forms.lizardVideoName = "lizard_transform.mp4";
        forms.playerDronePrefab = Obj("Drone", players, false);
        Add<BoxCollider>(forms.playerDronePrefab).gameObject.tag = "Player";
        forms.droneCamera = Obj("DroneCamera", world, false);
        Add<Camera>(forms.droneCamera);
        forms.droneControllsPanel = Obj("DroneControls", hud, false);
        forms.shiftToLizardButton = Btn(hud, "ToLizardButton", false);
        forms.droneShootingButton = Btn(hud, "DroneShootButton", false);
        forms.droneVideoName = "drone_transform.mp4";

        GameObject health = Obj("PlayerHealth", hud);
        // Both health components sit on the lizard, and the bars they drive are HUD children of
        // PlayerHealth. PlayerHealthHandler is given this same DevPlayerHealth instance.
        DevPlayerHealth bars = Add<DevPlayerHealth>(forms.playerLizardPrefab);
        bars.healthAmount = 100;
        bars.armorAmount = 70;
        bars.healthBar = Img(health, "HealthBar");
        bars.armorBar = Img(health, "ArmorBar");
        PlayerHealthHandler playerHealth = Add<PlayerHealthHandler>(forms.playerLizardPrefab);
        playerHealth.playerHealthImage = Img(health, "PlayerHealthImage");
        playerHealth.playerHealth = bars;
        GameObject water = Obj("Water", world);
        Add<BoxCollider>(water).gameObject.tag = "Water";

        // Builds ten stage objects, two chapters of five, each inactive under the inactive Levels
        // root. Each chapter list is in stage order, so stage n sits at index n - 1.
        GameObject levels = Obj("Levels", world, false);
        LevelsHandler levelsHandler = Add<LevelsHandler>(levels);
        levelsHandler.chapter01StagesList = new List<LevelManager>();
        levelsHandler.chapter02StagesList = new List<LevelManager>();
        for (int chapter = 1; chapter <= 2; chapter++)
            for (int stage = 1; stage <= 5; stage++)
            {
                GameObject stageObject = Obj("Chapter" + chapter + "Stage" + stage, levels, false);
                LevelManager level = Add<LevelManager>(stageObject);
                level.levelHeading = "Chapter " + chapter + " Stage " + stage + ": clear the area";
                level.levelStartingPosition = Obj("Start", stageObject).transform;
                // Start points step by stage along x and by chapter along z; chapter 2 stage 3
                // starts at (30, 0, 20).
                level.levelStartingPosition.position = new Vector3(stage * 10, 0, chapter * 10);
                level.enemiesInLevel = new List<GameObject>();
                for (int e = 0; e < 3; e++)
                {
                    // Three enemies per stage, named EnemyA to EnemyC. Only EnemyA starts active,
                    // which matches activeEnemyNumber of 1.
                    GameObject enemy = Obj("Enemy" + (char)('A' + e), stageObject, e == 0);
                    enemy.tag = "Enemy";
                    NPCHealthHandler npc = Add<NPCHealthHandler>(enemy);
                    // Each enemy's fill bar is a child of a HealthBar child.
                    npc.fillBar = Obj("Fill", Obj("HealthBar", enemy));
                    level.enemiesInLevel.Add(enemy);
                }
                level.activeEnemyNumber = 1;
                (chapter == 1 ? levelsHandler.chapter01StagesList : levelsHandler.chapter02StagesList).Add(level);
            }

        // GamePlayManager stays inactive until its panels are wired and Gameplay reaches its end.
        GameObject gameplayObject = Obj("GamePlayManager", hud, false);
        GamePlayManager gamePlay = Add<GamePlayManager>(gameplayObject);
        Btn(hud, "PauseButton");
        gamePlay.pausePanel = Obj("PausePanel", hud, false);
        // The pause panel lists objectives 2 to 5, each with a heading text and a progress text.
        PauseObjectiveLoader pause = Add<PauseObjectiveLoader>(gamePlay.pausePanel);
        pause.objective02HeadingText = Tmp(gamePlay.pausePanel, "Objective2");
        pause.objective02ProgressText = Tmp(gamePlay.pausePanel, "Objective2Progress");
        pause.objective03HeadingText = Tmp(gamePlay.pausePanel, "Objective3");
        pause.objective03ProgressText = Tmp(gamePlay.pausePanel, "Objective3Progress");
        pause.objective04HeadingText = Tmp(gamePlay.pausePanel, "Objective4");
        pause.objective04ProgressText = Tmp(gamePlay.pausePanel, "Objective4Progress");
        pause.objective05HeadingText = Tmp(gamePlay.pausePanel, "Objective5");
        pause.objective05ProgressText = Tmp(gamePlay.pausePanel, "Objective5Progress");
        gamePlay.revivePanel = Obj("RevivePanel", hud, false);
        Txt(gamePlay.revivePanel, "Offer", "Watch a video to revive?");
        gamePlay.levelFailPanel = Obj("LevelFailPanel", hud, false);
        Txt(gamePlay.levelFailPanel, "Title", "Mission failed");
        gamePlay.levelCompletePanel = Obj("LevelCompletePanel", hud, false);
        Txt(gamePlay.levelCompletePanel, "Title", "Mission complete");
        // The complete panel shows the survival reward through LevelCompleteObjectiveLoader.
        Add<LevelCompleteObjectiveLoader>(gamePlay.levelCompletePanel).objective01CoinsText = Tmp(gamePlay.levelCompletePanel, "SurvivalReward");
        gamePlay.nextButton = Btn(gamePlay.levelCompletePanel, "NextButton");
        // The three prompts, enjoying, rate and mail, all start hidden.
        gamePlay.EnjoyingGame = Obj("EnjoyingGamePrompt", hud, false);
        Txt(gamePlay.EnjoyingGame, "Question", "Enjoying the game?");
        gamePlay.RateUs = Obj("RateUsPrompt", hud, false);
        Txt(gamePlay.RateUs, "Question", "Rate us?");
        gamePlay.Mail = Obj("MailPrompt", hud, false);
        Txt(gamePlay.Mail, "Question", "Tell us what to improve?");
        Add<RewardedVideoManger>(Obj("RewardedVideoManger", hud));

        // The objective and stage heading objects start inactive and are switched on last.
        GameObject objective = Obj("ObjectivePanel", hud, false);
        Add<ObjectiveManager>(objective).objectiveDetailText = Tmp(objective, "Heading");
        GameObject stageHeadings = Obj("StageObjectives", hud, false);
        StageManagerGameplay headings = Add<StageManagerGameplay>(stageHeadings);
        headings.stageObjective1HeadingText = Tmp(stageHeadings, "Objective1");
        headings.stageObjective2HeadingText = Tmp(stageHeadings, "Objective2");

        // Missions must run before the loop below, because the loop reads both missionManager,
        // which Missions sets, and the Level array it returns.
        Level[] missions = Missions(hud, world, forms.playerLizardPrefab.transform);
        Props(hud, world);
        // Every enemy's death updates the kill count of the mission with the same stage number in
        // either chapter, so chapter 1 stage 3 and chapter 2 stage 3 both count toward Mission3.
        // Each death also calls the manager's ShowKillCount.
        for (int chapter = 1; chapter <= 2; chapter++)
            for (int stage = 1; stage <= 5; stage++)
                foreach (GameObject enemy in (chapter == 1 ? levelsHandler.chapter01StagesList : levelsHandler.chapter02StagesList)[stage - 1].enemiesInLevel)
                {
                    NPCHealthHandler npc = enemy.GetComponent<NPCHealthHandler>();
                    npc.onDead.AddListener(missions[stage - 1].IncKillCount);
                    npc.onDead.AddListener(missionManager.ShowKillCount);
                    // Stage 2 enemies also count toward Mission2's second checkpoint, the one that
                    // completes on kills.
                    if (stage == 2) npc.onDead.AddListener(missions[1].LevelCheckPoint[1].GetComponent<Level_CheckPoint>().KillInCheckPoint);
                }

        // Switched on in this order so each handler starts with all its fields and listeners set.
        transformer.SetActive(true);
        levels.SetActive(true);
        gameplayObject.SetActive(true);
        objective.SetActive(true);
        stageHeadings.SetActive(true);
    }

    /// <summary>
    /// Makes one inactive trigger zone for an objective chain, with a box collider, the trigger
    /// kind, the task number it reports and the shared task sound. Its triggerable object list is
    /// empty.
    /// </summary>
    static DetectTriggera Task(GameObject parent, string name, TriggerType type, int taskNo, AudioSource sound)
    {
        GameObject zone = Obj(name, parent, false);
        Add<BoxCollider>(zone);
        DetectTriggera trigger = Add<DetectTriggera>(zone);
        trigger.Trigger = type;
        trigger.TaskNo = taskNo;
        trigger._referenctoaudio = sound;
        trigger.TriggerableObject = new GameObject[0];
        return trigger;
    }

    /// <summary>GameManager's HUD and one mission per stage: kills through an objective chain, checkpoints,
    /// a timed kill mission, arrests, and kills with arrests.</summary>
    static Level[] Missions(GameObject hud, GameObject world, Transform player)
    {
        // The GameManager object stays inactive until the end of Missions.
        GameObject managerObject = Obj("GameManager", hud, false);
        GameManager manager = missionManager = Add<GameManager>(managerObject);
        manager.FillImages = Img(hud, "BombFill", 0);
        manager.ObjectiveDLG = Obj("MissionObjectiveDialog", hud, false);
        Txt(manager.ObjectiveDLG, "Text", "Mission briefing");
        manager.MiniMap = Obj("MiniMap", hud, false);
        manager.PlayerControls = Obj("MissionControls", hud, false);
        manager.Enemies = Txt(Obj("EnemiesCounter", hud), "Enemies");
        manager.KilledEnemies = Txt(hud, "KilledEnemies", "0");
        manager.WaitBeforeLC = 1;
        manager.WaitBeforeLF = 1;
        // The four events are created here so that listeners can be added to them.
        manager.onStart = new UnityEngine.Events.UnityEvent();
        manager.onComplete = new UnityEngine.Events.UnityEvent();
        manager.onFail = new UnityEngine.Events.UnityEvent();
        manager.onRevive = new UnityEngine.Events.UnityEvent();
        GameObject complete = Obj("MissionCompletePanel", hud, false);
        Txt(complete, "Title", "Mission accomplished");
        GameObject fail = Obj("MissionFailedPanel", hud, false);
        Txt(fail, "Title", "Mission failed");
        // Completing or failing shows the matching panel; these are the only listeners added here.
        manager.onComplete.AddListener(() => complete.SetActive(true));
        manager.onFail.AddListener(() => fail.SetActive(true));

        // The checkpoint message starts hidden, and every checkpoint completion in Mission2 shows
        // it.
        GameObject message = Obj("Message", hud, false);
        Txt(message, "Text", "Checkpoint reached");
        Add<MSG>(message).delay = 3;
        GameObject missions = Obj("Missions", world, false);
        GameLevels gameLevels = Add<GameLevels>(missions);
        gameLevels.Missions = new Level[5];
        // One type per mission, in order: kill, checkpoints, kill, capture, and kill with capture.
        LevelMissionType[] types = { LevelMissionType.Kill, LevelMissionType.CheckPointBased, LevelMissionType.Kill, LevelMissionType.Capture, LevelMissionType.Kill_Capture };
        // All mission zones share one task sound, and all five missions share one timer text and
        // one current objective display.
        AudioSource taskSound = Audio(Obj("TaskSound", world), "Task");
        Text timer = Txt(hud, "Timer");
        Txt(timer.gameObject, "Value");
        GameObject currentObjective = Obj("CurrentObjective", hud);
        Txt(currentObjective, "Label", "Objective");
        Txt(currentObjective, "Text");
        // Builds five missions, each on its own object under the inactive Missions root. Each
        // registers its complete and fail events with the GameManager.
        for (int m = 0; m < 5; m++)
        {
            GameObject missionObject = Obj("Mission" + (m + 1), missions);
            Level level = Add<Level>(missionObject);
            level.MissionType = types[m];
            // Only mission 3 is timed, though LevelTime is set on all five.
            level.LevelTimerType = m == 2 ? TimerType.TimeBased : TimerType.NoTimer;
            level.LevelTime = 75;
            // Kill targets: mission 1 needs 6, mission 4 none, and the rest 3. Mission 2's value
            // is reset to 0 further down, and only missions 4 and 5 need arrests, 2 each.
            level.MaxKills = m == 3 ? 0 : m == 0 ? 6 : 3;
            level.MaxArrests = m >= 3 ? 2 : 0;
            level.Player = player;
            level.PlayerSpawnPoint = Obj("SpawnPoint", missionObject).transform;
            // Spawn points step 5 along x; mission 3 spawns at (10, 0, 3).
            level.PlayerSpawnPoint.position = new Vector3(m * 5, 0, 3);
            level.TimerTxt = timer;
            level.LevelCompleteCallBack = new UnityEngine.Events.UnityEvent();
            level.LevelFailCallBack = new UnityEngine.Events.UnityEvent();
            level.onLevelStart = new UnityEngine.Events.UnityEvent();
            level.LevelCompleteCallBack.AddListener(manager.LevelCompleted);
            level.LevelFailCallBack.AddListener(manager.LevelFailed);
            // Defaults to no checkpoints; mission 2 replaces this array below.
            level.LevelCheckPoint = new GameObject[0];

            L2_Script chain = Add<L2_Script>(missionObject);
            chain.CurrentObjective = currentObjective;
            chain.Objectives_Text = new[] { "Fight your way through" };
            // Missions 2 to 5 each get one area zone with task number 0. The Objectives array
            // always has one entry per activity.
            if (m != 0)
            {
                chain.Activities = new[] { Task(missionObject, "Area" + (m + 1), TriggerType.SimpleTrigger, 0, taskSound).gameObject };
                chain.Objectives = new bool[1];
            }
            else
            {
                // Mission 1's chain has three zones with task numbers 0 to 2 in order, the middle
                // one a bomb trigger, each with its own objective text.
                chain.Activities = new[]
                {
                    Task(missionObject, "ReachRadio", TriggerType.SimpleTrigger, 0, taskSound).gameObject,
                    Task(missionObject, "PlantBomb", TriggerType.BombTrigger, 1, taskSound).gameObject,
                    Task(missionObject, "Escape", TriggerType.SimpleTrigger, 2, taskSound).gameObject
                };
                chain.Objectives = new bool[3];
                chain.Objectives_Text = new[] { "Reach the radio", "Plant the bomb", "Escape" };
            }
            if (m == 1)
            {
                // Mission 2 gets three checkpoints. The middle one completes after 2 kills and the
                // others on CheckPointCompleted, and each shows the message when done.
                level.LevelCheckPoint = new GameObject[3];
                for (int c = 0; c < 3; c++)
                {
                    GameObject point = Obj("CheckPoint" + (c + 1), missionObject);
                    Add<BoxCollider>(point);
                    Level_CheckPoint checkPoint = Add<Level_CheckPoint>(point);
                    checkPoint.CompleteOn = c == 1 ? Reason.Kill : Reason.CheckPointCompleted;
                    checkPoint.KillsToComplete = 2;
                    checkPoint.WaitBeforeCompletion = 1;
                    checkPoint.OnCheckPointComplete = new UnityEngine.Events.UnityEvent();
                    checkPoint.OnCheckPointComplete.AddListener(() => message.SetActive(true));
                    level.LevelCheckPoint[c] = point;
                }
                level.MaxKills = 0;
                level.PlayerSpawnPointCompanion = Obj("CompanionSpawn", missionObject).transform;
                level.PlayerSpawnPointCompanion.position = new Vector3(6, 0, 4);
                // The companion lives under World rather than the mission object and carries a
                // NavMeshAgent. Its spawn point is set apart from the player's.
                level.PlayerCompanion = Obj("Companion", world).transform;
                Add<NavMeshAgent>(level.PlayerCompanion.gameObject);
            }
            gameLevels.Missions[m] = level;
        }
        // A separate training chain with six drills is built alongside the missions.
        L1(Obj("Training", world, false), taskSound);

        Navigator navigator = Add<Navigator>(Obj("Navigator", hud));
        navigator.tpsCamera = Obj("MissionCamera", world);
        navigator.targetPointing_Arrow = Obj("Arrow", navigator.gameObject);
        navigator.distance_Text = Txt(navigator.gameObject, "Distance");
        navigator.UpMSG = Txt(navigator.gameObject, "TargetAbove", "Target is above").gameObject;
        navigator.DownMSG = Txt(navigator.gameObject, "TargetBelow", "Target is below").gameObject;
        navigator.Target_T = Obj("Target", world);
        // The navigator's arrow and texts are its own children, and its target sits high above the
        // ground at (3, 20, 4).
        navigator.Target_T.transform.position = new Vector3(3, 20, 4);

        EnvironmentManager environments = Add<EnvironmentManager>(Obj("Environments", world, false));
        GameObject day = Obj("DayCity", world), night = Obj("NightCity", world), bank = Obj("BankInterior", world);
        // One environment per level index, ten in all: day for 0 to 2, night for 3 to 5 and 9, and
        // the bank interior for 6 to 8. The same object appears at several indexes.
        environments.EnvForLevel = new[] { day, day, day, night, night, night, bank, bank, bank, night };
        // Environments, the GameManager and the Missions root are switched on in this order once
        // everything is assigned.
        environments.gameObject.SetActive(true);
        managerObject.SetActive(true);
        missions.SetActive(true);
        return gameLevels.Missions;
    }

    /// <summary>
    /// The training chain has six inactive drill zones, each with a collider and DetectTrigger, and
    /// an Objectives array of the same length. The object is switched on only after both arrays are
    /// filled.
    /// </summary>
    static void L1(GameObject training, AudioSource sound)
    {
        L1_Script script = Add<L1_Script>(training);
        script.Objectives = new bool[6];
        script.Activities = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            script.Activities[i] = Obj("Drill" + (i + 1), training, false);
            Add<BoxCollider>(script.Activities[i]);
            Add<DetectTrigger>(script.Activities[i]);
        }
        training.SetActive(true);
    }

    /// <summary>The HUD helpers, doors and devices, controls, camera and sound.</summary>
    static void Props(GameObject hud, GameObject world)
    {
        LevelObjective typed = Add<LevelObjective>(Obj("LevelObjective", hud));
        typed.Objectives = new[] { "Find the vault", "Open it" };
        // LevelObjective shows its two lines on an event rather than at start. The typed objective
        // panel starts hidden, with a typing sound on its text.
        typed.DisplayOn = LevelObjective.D_On.OnEvent;
        typed.Objective = Obj("TypedObjective", hud, false);
        typed.ObjectiveText = Txt(typed.Objective, "Text");
        Audio(typed.ObjectiveText.gameObject, "Typing");
        Btn(typed.Objective, "OkButton");
        typed.WaitBeforeDisplay = 1;
        // The billboard is given a camera made only for it.
        Add<CameraFacingBillboard>(Obj("Billboard", world)).m_Camera = Add<Camera>(Obj("BillboardCamera", world));
        GameObject lit = Obj("LitWall", world);
        Add<MeshRenderer>(lit);
        GenerateLight light = Add<GenerateLight>(lit);
        light.index = 2; light.x = 0.5f; light.y = 0.5f; light.tx = 0.25f;

        GameObject pinPanel = Obj("PinCodePanel", hud, false);
        PinCodeDoorHandler pin = Add<PinCodeDoorHandler>(pinPanel);
        pin.securityCode = "4821";
        pin.securityCodeTextBox = Txt(pinPanel, "Code");
        pin.correctImage = new Sprite { name = "right" };
        pin.wrongImage = new Sprite { name = "wrong" };
        pin.simapleImage = new Sprite { name = "empty" };
        pin.codeImages = new List<Image>();
        // The pin panel starts hidden, and its four slots all start with the empty sprite, listed
        // in order.
        for (int i = 0; i < 4; i++) { Image slot = Img(pinPanel, "Slot" + (i + 1)); slot.sprite = pin.simapleImage; pin.codeImages.Add(slot); }

        GameObject rollPanel = Obj("ElectricalDoorPanel", hud, false);
        ElectricalSecurityDoorHandler roll = Add<ElectricalSecurityDoorHandler>(rollPanel);
        roll.col1 = Add<RawImage>(Obj("Column1", rollPanel)); roll.col2 = Add<RawImage>(Obj("Column2", rollPanel)); roll.col3 = Add<RawImage>(Obj("Column3", rollPanel));
        roll.col1Image = Img(rollPanel, "Number1"); roll.col2Image = Img(rollPanel, "Number2"); roll.col3Image = Img(rollPanel, "Number3");
        // The electrical door panel's three number images start hidden. The eight digit sprites
        // are named digit0 to digit7.
        roll.col1Image.gameObject.SetActive(false); roll.col2Image.gameObject.SetActive(false); roll.col3Image.gameObject.SetActive(false);
        roll.Security_Number = new Sprite[8];
        for (int i = 0; i < 8; i++) roll.Security_Number[i] = new Sprite { name = "digit" + i };
        roll.typingAudioSource = Audio(rollPanel, "Typing");

        GameObject hackPanel = Obj("HackingPanel", hud, false);
        HackingHandler hack = Add<HackingHandler>(hackPanel);
        hack.progressFillImage = Img(hackPanel, "Progress", 0);
        // Entering HackZone opens both the electrical door and hacking panels, and PinZone opens
        // the pin panel.
        Zone(world, "HackZone", () => { rollPanel.SetActive(true); hackPanel.SetActive(true); });
        Zone(world, "PinZone", () => pinPanel.SetActive(true));
        // This zone sets checkLayer and only logs. The Intruder below carries the Enemy tag and
        // layer and a collider.
        Zone(world, "EnemyAlarm", () => Debug.Log("Alarm: an enemy crossed the line")).checkLayer = true;
        GameObject intruder = Obj("Intruder", world);
        intruder.tag = "Enemy";
        intruder.layer = LayerMask.NameToLayer("Enemy");
        Add<BoxCollider>(intruder);
        // The blaster is marked only by its blaster tag and its collider.
        Add<BoxCollider>(Obj("Blaster", world)).gameObject.tag = "blaster";

        GameObject door = Obj("OfficeDoor", world);
        // The door and the fuse board start with their Animators disabled.
        Add<Animator>(door).enabled = false;
        DoorUnlocker unlocker = Add<DoorUnlocker>(door);
        unlocker.doorName = "OfficeDoor";
        unlocker.levelIndex = 1;
        GameObject board = Obj("FuseBoard", world);
        Add<Animator>(board).enabled = false;
        Add<BoardUnlocker>(board);
        GameObject boardScreen = Obj("BoardScreen", world);
        Add<MeshRenderer>(boardScreen).material = new Material { name = "BoardGlow" };
        // The board screen keeps a reference to the fuse board object.
        Add<BoardCrackingHandler>(boardScreen).referenceBoard = board;
        GameObject crack = Obj("DoorCrack", world);
        Add<MeshRenderer>(crack).material = new Material { name = "Crack" };
        Add<DoorCrackingHandler>(crack);

        GameObject vault = Obj("VaultDoor", world);
        VaultDoorHandler vaultDoor = Add<VaultDoorHandler>(vault);
        vaultDoor.force = 500; vaultDoor.radious = 10; vaultDoor.timeToBlast = 3;
        vaultDoor.explosionObject = Obj("Explosion", vault, false);
        // Either charge zone triggers the same blast on the vault door.
        Zone(world, "ChargeLeft", vaultDoor.InvokeBlastVault);
        Zone(world, "ChargeRight", vaultDoor.InvokeBlastVault);
        // Three kinematic pieces sit under the vault at x = -1, 0 and 1, at height 1.
        for (int i = 0; i < 3; i++) { GameObject piece = Obj("Piece" + (i + 1), vault); piece.transform.position = new Vector3(i - 1, 1, 2); Add<Rigidbody>(piece).isKinematic = true; }

        // Builds two security cameras, each with a collider, animator, lens material, a RedLight
        // child and a handler named after its object. Each destroy event starts empty.
        GameObject cameras = Obj("SecurityCameras", world);
        for (int i = 1; i <= 2; i++)
        {
            GameObject cam = Obj("SecurityCamera" + i, cameras);
            Add<BoxCollider>(cam); Add<Animator>(cam); Add<MeshRenderer>(cam).material = new Material { name = "CameraLens" };
            Obj("RedLight", cam);
            SecurityCamerasHandler handler = Add<SecurityCamerasHandler>(cam);
            handler.cameraName = "SecurityCamera" + i;
            handler.cameraDamagedMaterial = new Material { name = "CameraBroken" };
            handler.OnCameraDestroy = new UnityEngine.Events.UnityEvent();
        }

        // ControllerSwitch stays inactive until both layouts are filled.
        ControllerSwitch controls = Add<ControllerSwitch>(Obj("ControllerSwitch", hud, false));
        GameObject layout1 = Obj("Layout1", hud), layout2 = Obj("Layout2", hud);
        controls.Controller1 = new GameObject[4];
        controls.Controller2 = new GameObject[4];
        string[] names = { "Joystick", "FireButton", "JumpButton", "AimButton" };
        // Builds two layouts of the same four controls, one mirroring the other: Layout1 places
        // them at x 0, 100, 200, 300 and Layout2 at 900, 800, 700, 600. Index i names the same
        // control in both arrays.
        for (int i = 0; i < 4; i++)
        {
            controls.Controller1[i] = Btn(layout1, names[i]).gameObject;
            controls.Controller1[i].transform.position = new Vector3(i * 100, 50, 0);
            controls.Controller2[i] = Btn(layout2, names[i]).gameObject;
            controls.Controller2[i].transform.position = new Vector3(900 - i * 100, 50, 0);
        }
        controls.gameObject.SetActive(true);

        GameObject vehicleCamera = Obj("VehicleCamera", world);
        vehicleCamera.transform.position = new Vector3(0, 5, -10);
        Add<VehicleCameraController>(vehicleCamera);
        CameraAdjustment adjust = Add<CameraAdjustment>(vehicleCamera);
        adjust.m_transform = vehicleCamera.transform;
        adjust.cameraPoint = Obj("TurretView", world);
        adjust.cameraPoint.transform.SetPositionAndRotation(new Vector3(0, 3, 2), Quaternion.Euler(10, 30, 0));
        adjust.cameraPointBack = Obj("TurretBack", world);
        // The turret is a child of the vehicle camera, while the turret view and back points are
        // separate world objects.
        adjust.gun_transform = Obj("Turret", vehicleCamera).transform;
        adjust.smoothingFactor = 5;
        adjust.stopTime = 2;

        // The sound controller stays inactive until its two sources and clips are set.
        GameObject soundRoot = Obj("SoundController", world, false);
        Audio(Obj("ButtonSound", soundRoot), "Button");
        Audio(Obj("BackgroundMusic", soundRoot), "Music");
        SoundController sounds = Add<SoundController>(soundRoot);
        sounds.faild = Audio(Obj("FailSound", soundRoot));
        sounds.complete = Audio(Obj("CompleteSound", soundRoot));
        sounds.FailedClip = new AudioClip { name = "Failed" };
        sounds.CompleteClip = new AudioClip { name = "Complete" };
        soundRoot.SetActive(true);
        GameObject click = Obj("ClickPlayer", hud);
        Audio(click);
        Add<ButtonScript>(click).clip = new AudioClip { name = "Click" };
        Add<TweeningHandler>(Obj("TweeningHandler", hud));
        Add<DOTweenAnimation>(Obj("SlidingPanel", hud));

        // The dummy enemy is a prefab template with Actor and the Enemy tag, handed to the spawner
        // together with a shooter manager.
        GameObject enemyPrefab = Engine.Prefab("DummyEnemy");
        Add<Actor>(enemyPrefab);
        enemyPrefab.tag = "Enemy";
        SpawnEnemyDummy spawner = Add<SpawnEnemyDummy>(Obj("EnemySpawner", world));
        spawner.prefab = enemyPrefab;
        spawner.position = new Vector3(5, 0, 5);
        spawner.shooterManager = Add<vShooterManager>(Obj("Shooter", world));
    }

    /// <summary>
    /// Makes an active world zone with a box collider whose onTrigger calls the given action. onHit
    /// is created empty so both events are set.
    /// </summary>
    static ActionDone_OnTrigger Zone(GameObject world, string name, Action onTrigger)
    {
        GameObject zone = Obj(name, world);
        Add<BoxCollider>(zone);
        ActionDone_OnTrigger action = Add<ActionDone_OnTrigger>(zone);
        action.onTrigger = new UnityEngine.Events.UnityEvent();
        action.onTrigger.AddListener(onTrigger);
        action.onHit = new UnityEngine.Events.UnityEvent();
        // The component is returned so a caller can adjust more settings, as the alarm zone does
        // with checkLayer.
        return action;
    }
}
