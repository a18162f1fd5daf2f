/*
 * Drives the main-menu scenes through command strings and checks the results on screen, in game
 * singletons and in saved data. Each test loads a scene, then issues commands with Do, which can
 * be method calls, key presses or waits. It reads the UI back through Find, Shown and Text.
 * Several tests change singleton state directly, such as coins, weapon parts, XP or the purchase
 * flag, and then reload the menu to check what carries over. Coins is a shorthand that credits the
 * shared coin manager.
 */
using System.IO;
using System.Linq;
using BayatGames.SaveGamePro;
using DalbeNix;
using DRAVOLIN.Managers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Credits coins straight through the coin manager singleton, so a test can afford a purchase
    /// without going through the currency panel.
    /// </summary>
    static void Coins(int amount) { CoinsManager.coinsManagerInstance.AddCoins(amount); }

    [Fact]
    public void J1_TheSplashLoadsTheMainMenuAfterTwoSeconds()
    {
        Load("Splash");
        // The waits of 1.8 and 0.4 seconds straddle the two-second splash delay: at 1.8 seconds
        // the splash scene is still current, and at 2.2 seconds the main menu has loaded.
        Do("wait 1.8");
        Assert.Equal("Splash", Scenes.Current);
        Do("wait 0.4");
        Assert.Equal("MainMenu", Scenes.Current);
        Assert.True(Shown("MainMenuPanel"));
    }

    [Fact]
    public void J3_PanelsOpenAloneAndEscapeStepsBackByMenuState()
    {
        // The flag is set before loading so the assertion below can show that loading the main
        // menu clears it.
        GameConstants.TO_NEXT_LEVEL = true;
        Load("MainMenu");
        Assert.False(GameConstants.TO_NEXT_LEVEL);
        Do("MainMenuManager.OpenStoryPanel");
        // Opening the story panel hides the main menu panel, while the side buttons stay visible
        // beside it.
        Assert.True(Shown("StoryPanel") && Shown("SideButtons"));
        Assert.False(Shown("MainMenuPanel"));
        Do("StoryManager.OpenChapterStage 1");
        // Escape steps back one level per press: stage panel to story panel, story panel to main
        // menu, main menu to the quit dialog, and a fourth press closes the dialog.
        Do("key Escape");
        Assert.True(Shown("StoryPanel"));
        Do("key Escape");
        Assert.True(Shown("MainMenuPanel"));
        Do("key Escape");
        Assert.True(Shown("QuitDialog"));
        // Opening the quit dialog is expected to log an interstitial request with index 0; the
        // check reads the captured log text.
        Assert.Contains("ConsoliAds: shows interstitial 0", Log.ToString());
        Do("key Escape");
        Assert.False(Shown("QuitDialog"));
        Do("MainMenuManager.OpenBoostsPanel");
        Assert.True(Shown("BoostsView") && !Shown("WeaponsView"));
        // Settings and currency are opened one after the other and both stay visible, so these two
        // panels stack rather than replace each other.
        Do("MainMenuManager.OpenSettingsPanel");
        Do("MainMenuManager.OpenCurrencyPanel");
        Assert.True(Shown("SettingsPanel") && Shown("CurrencyPanel"));
        // Settings is opened again before the store, and the store is then expected to hide
        // settings, currency and weapons together.
        Do("MainMenuManager.OpenSettingsPanel");
        Do("MainMenuManager.OpenStorePanel");
        Assert.True(Shown("StorePanel") && !Shown("WeaponsPanel") && !Shown("SettingsPanel") && !Shown("CurrencyPanel"));
    }

    [Fact]
    public void J3_LoadSceneShowsTheLoadingBarAndRemoveAdsHidesItsButton()
    {
        Load("MainMenu");
        Assert.True(Shown("RemoveAdsButton"));
        Do("MainMenuManager.LoadScene");
        // One frame after LoadScene, the loading panel shows a partly filled bar; the 0.2 to 0.9
        // range allows for any progress value short of done. Four more frames finish the load into
        // the gameplay scene.
        Frames(1);
        Assert.True(Shown("LoadingPanel"));
        Assert.InRange(Find("LoadingBar").GetComponent<Image>().fillAmount, 0.2f, 0.9f);
        Frames(4);
        Assert.Equal("GamePlayScene", Scenes.Current);
        // The purchase is recorded outside the UI, and the menu is reloaded before the check, so
        // the remove-ads button's visibility is tested as it stands when the menu loads.
        AdsAnalyticsManager.instance.InAppPurchased();
        Load("MainMenu");
        Assert.False(Shown("RemoveAdsButton"));
    }

    [Fact]
    public void J4_ChapterStagesShowTheirLocksAndTheChosenStageOpens()
    {
        Load("MainMenu");
        Do("MainMenuManager.OpenStoryPanel");
        Assert.Equal("Swamp Outpost", Text("ChapterName"));
        // These are the stage buttons under the chapter-one list, in hierarchy order. The first is
        // interactable with its first child active, and the second is not interactable.
        Button[] stages = Find("Chapter1Stages").GetComponentsInChildren<Button>();
        Assert.True(stages[0].interactable && Find("Stage1").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(stages[1].interactable);
        // Horizontal scroll values choose the chapter header: 0.7 shows "Chapter 2", 0.5 reached
        // after 0.8 shows the "City Lights" name, and 0.2 returns to "Chapter 1".
        Do("StoryManager.ScrollViewValue 0.7,0");
        Assert.Equal("Chapter 2", Text("ChapterNo"));
        Do("StoryManager.ScrollViewValue 0.8,0");
        Do("StoryManager.ScrollViewValue 0.5,0");
        Assert.Equal("City Lights", Text("ChapterName"));
        Do("StoryManager.ScrollViewValue 0.2,0");
        Assert.Equal("Chapter 1", Text("ChapterNo"));
        // Opening stage 2 while chapter 1 is displayed stores chapter 1 and stage 2 in the prefs
        // singleton and fills the stage panel. This stage has three objectives, so the fourth
        // objective text is expected to be empty.
        Do("StoryManager.OpenChapterStage 2");
        Assert.Equal(1, PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER);
        Assert.Equal(2, PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE);
        Assert.True(Shown("StagePanel"));
        Assert.Equal("Checkpoint Run", Text("StageName"));
        Assert.Equal("2", Text("StageNo"));
        Assert.Equal("Survive", Text("Objective1"));
        Assert.Equal("Clear the gate", Text("Objective2"));
        Assert.Equal("Reach the tower", Text("Objective3"));
        Assert.Equal("", Text("Objective4"));
    }

    [Fact]
    public void J5_WeaponsAreListedBuiltAndUpgraded()
    {
        Load("MainMenu");
        Do("MainMenuManager.OpenWeaponsPanel");
        // Texts named Title under the weapons view act as per-chapter headings, compared in
        // hierarchy order.
        Assert.Equal(new[] { "Chapter 1", "Chapter 2" }, Find("WeaponsView").GetComponentsInChildren<TMPro.TextMeshProUGUI>().Where(t => t.name == "Title").Select(t => t.text));
        Do("NonConsumableWeaponUIManager#1.LoadWeaponDetails");
        // This is the first level entry of weapon ID 3. Its part count is edited directly to
        // control which action buttons appear.
        NonConsumableWeaponsLevel cannon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(3).weaponLevelsList[0];
        cannon.currentParts = 3;
        Do("MainMenuManager.OpenWeaponsPanel");
        Do("NonConsumableWeaponUIManager#3.LoadWeaponDetails");
        // With 3 parts none of the buy-parts, build or upgrade buttons is shown.
        Assert.False(Shown("BuyPartsButton") || Shown("BuildButton") || Shown("UpgradeButton"));
        cannon.currentParts = 17;
        Do("MainMenuManager.OpenWeaponsPanel");
        Do("NonConsumableWeaponUIManager#3.LoadWeaponDetails");
        // With 17 parts the weapon is still unbuilt, shown as level "-", and only the build button
        // appears.
        Assert.Equal("LVL -", Text("Level"));
        Assert.True(Shown("BuildButton") && !Shown("UpgradeButton"));
        Do("NonConsumableWeaponDetailUIManager.BuildSelectedWeapon");
        // The expected "2/15" is what remains if 15 of the 17 parts set above are spent on the
        // build. The selection panel's first child then holds three entries.
        Assert.Equal("2/15", Text("Parts"));
        Assert.Equal("150/200", Text("Damage"));
        Assert.True(Shown("BuyPartsButton"));
        Assert.Equal(3, Find("WeaponSelectionPanel").transform.GetChild(0).childCount);

        Do("MainMenuManager.OpenWeaponsPanel");
        Do("NonConsumableWeaponUIManager#2.LoadWeaponDetails");
        // With no coins the upgrade opens the currency panel instead. After 250 coins are
        // credited, the upgrade to level 2 leaves exactly 0, so this step costs 250 coins.
        Do("NonConsumableWeaponDetailUIManager.UpgradeSelectedWeapon");
        Assert.True(Shown("CurrencyPanel"));
        Coins(250);
        Do("NonConsumableWeaponDetailUIManager.UpgradeSelectedWeapon");
        Assert.Equal("LVL 2", Text("Level"));
        Assert.Equal(0, CoinsManager.coinsManagerInstance.currentCoins);
        // The new level is read back from the WeaponsInventory save slot, so the upgrade is
        // expected to be saved at once.
        Assert.True(SaveGame.Load<System.Collections.Generic.List<NonConsumableWeapon>>("WeaponsInventory").Single(w => w.ID == 2).currentLevelNo == 2);
        // The progress element is hidden for weapon 2 after its upgrade but shown once weapon 1's
        // details load, so it follows the selected weapon.
        Assert.False(Shown("UpgradeProgress"));
        Do("MainMenuManager.OpenWeaponsPanel");
        Do("NonConsumableWeaponUIManager#1.LoadWeaponDetails");
        Assert.True(Shown("UpgradeProgress"));
    }

    [Fact]
    public void J6_TheStoreSellsPartsAndBoostsAndRaisesTheirPrices()
    {
        Load("MainMenu");
        Do("MainMenuManager.OpenStorePanel");
        // The salvage list is expected to hold three part offers.
        Assert.Equal(3, Find("Salvage").transform.childCount);
        // The first attempt, made with no coins, opens the currency panel. Two purchases then
        // follow after 1000 coins are credited.
        Do("NonConsumableWeaponPartsUIManager#1.UpgradeWeaponParts");
        Assert.True(Shown("CurrencyPanel"));
        Coins(1000);
        Do("NonConsumableWeaponPartsUIManager#1.UpgradeWeaponParts");
        Do("NonConsumableWeaponPartsUIManager#1.UpgradeWeaponParts");
        NonConsumableWeapon rifle = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(1);
        Assert.Equal(14, rifle.weaponLevelsList[0].currentParts);
        Assert.Equal(4, rifle.weaponLevelsList[1].currentParts);
        // The expected values fit a first price of 100, as in the exact-price test below, followed
        // by 150: 100 + 150 = 250 spent, leaving 750. The next price, 225, is 1.5 times 150, just
        // as 150 is 1.5 times 100.
        Assert.Equal(225, WeaponsInventoryManager.instance.GetNonConsumableWeaponPartsByID(1).weaponPartsCurrentPrice);
        Assert.Equal(750, CoinsManager.coinsManagerInstance.currentCoins);
        Assert.Equal("225", Find("Salvage").transform.GetChild(0).GetComponentsInChildren<TMPro.TextMeshProUGUI>().Single(t => t.name == "Price").text);

        ConsumableBoostsStoreUIManager offer = Object.FindObjectOfType<ConsumableBoostsStoreUIManager>();
        // The boost on sale is matched to the inventory by the text of the offer's first text
        // element.
        ConsumableBoosts boost = WeaponsInventoryManager.instance.consumeableBoostsList.Single(b => b.boostName == offer.GetComponentsInChildren<TMPro.TextMeshProUGUI>()[0].text);
        int price = boost.boostCurrentPrice, count = boost.availableQuantity;
        Do("ConsumableBoostsStoreUIManager.BuyWeaponBoosts");
        Assert.Equal(count + 1, boost.availableQuantity);
        // Each boost purchase adds the rounded product of the old price and the upgrade factor.
        // For example, a price of 100 with a factor of 0.5 becomes 150.
        Assert.Equal(price + (int)System.Math.Round(price * boost.boostUpgradeFactor), boost.boostCurrentPrice);
        Assert.Equal((count + 1) + "/" + boost.maxQuantity, offer.GetComponentsInChildren<TMPro.TextMeshProUGUI>().Single(t => t.name == "Quantity").text);
        // The new quantity is also read back from the BoostsInventory save slot.
        Assert.Equal(count + 1, SaveGame.Load<System.Collections.Generic.List<ConsumableBoosts>>("BoostsInventory").Single(b => b.ID == boost.ID).availableQuantity);

        // A weapon level number of 0 is used as an edge case for loading the parts offer; the only
        // requirement is that no exception text reaches the log.
        rifle.currentLevelNo = 0;
        Do("NonConsumableWeaponPartsUIManager#1.LoadWeaponParts");
        Assert.DoesNotContain("Exception", Log.ToString());
    }

    [Fact]
    public void J7_BoostsAreListedPerWeaponAndRowsRefresh()
    {
        Load("MainMenu");
        Do("MainMenuManager.OpenBoostsPanel");
        // Boost sections are titled per weapon, in hierarchy order.
        Assert.Equal(new[] { "Viper Rifle", "Storm Shotgun", "Ion Cannon" }, Find("BoostsView").GetComponentsInChildren<TMPro.TextMeshProUGUI>().Where(t => t.name == "Title").Select(t => t.text));
        ConsumableBoostsManager row = Object.FindObjectOfType<ConsumableBoostsManager>();
        Assert.Equal("1/3", row.transform.GetChild(0).GetComponentsInChildren<TMPro.TextMeshProUGUI>().Single(t => t.name == "Quantity").text);
        // The row is refreshed explicitly with UpdateBoostView after the inventory value changes,
        // which turns "1/3" into "3/3".
        WeaponsInventoryManager.instance.GetConsumableBoostByID(1).availableQuantity = 3;
        row.UpdateBoostView(1);
        Assert.Equal("3/3", row.transform.GetChild(0).GetComponentsInChildren<TMPro.TextMeshProUGUI>().Single(t => t.name == "Quantity").text);
    }

    [Fact]
    public void J8_TwoWeaponsFillTheSlotsAndTheRunButton()
    {
        Load("MainMenu");
        Do("MainMenuManager.OpenWeaponSectionPanel");
        Button run = Find("RunButton").GetComponent<Button>();
        // Selecting weapon 1 twice toggles it in and back out, which leaves the primary slot
        // empty. A third selection puts it back, but one weapon alone leaves the run button
        // disabled.
        Do("WeaponSelectionItemManager#1.SelectWeapon");
        Do("WeaponSelectionItemManager#1.SelectWeapon");
        Assert.Equal(0, Find("PrimarySlot").transform.childCount);
        Do("WeaponSelectionItemManager#1.SelectWeapon");
        Assert.False(run.interactable);
        // A second weapon enables the run button, with weapon 1 as primary and weapon 2 as
        // secondary.
        Do("WeaponSelectionItemManager#2.SelectWeapon");
        Assert.True(run.interactable);
        Assert.Equal(1, WeaponSelectionViewManager.PrimaryWeaponID);
        Assert.Equal(2, WeaponSelectionViewManager.SecondaryWeaponID);
        // Weapon 1 is toggled out and in again while weapon 2 stays selected, so the run button
        // stays enabled and the primary slot ends with one item.
        Do("WeaponSelectionItemManager#1.SelectWeapon");
        Do("WeaponSelectionItemManager#1.SelectWeapon");
        Assert.True(run.interactable);
        Assert.Equal(1, Find("PrimarySlot").transform.childCount);
        // The primary slot's boost count text contains a literal "<br>" line-break tag.
        Assert.Equal("You Have <br>1", Find("PrimarySlot").GetComponentsInChildren<TMPro.TextMeshProUGUI>().Single(t => t.name == "BoostCount").text);
        Assert.False(Find("SecondarySlot").GetComponentInChildren<WeaponPreviewItemManager>().boostButton.interactable);
        // Removing weapon 2 empties the secondary slot and disables the run button again.
        Do("WeaponSelectionItemManager#2.SelectWeapon");
        Assert.False(run.interactable);
        Assert.Equal(0, Find("SecondarySlot").transform.childCount);
    }

    [Fact]
    public void J9_CoinsAndXpAreSavedAndShown()
    {
        Load("MainMenu");
        Coins(300);
        // 300 coins credited minus 120 spent leaves 180 on screen.
        CoinsManager.coinsManagerInstance.SubtractCoins(120);
        Assert.Equal("180", Text("Coins"));
        XPManager xp = XPManager.xpInstance;
        // Two progress steps with a fill value of 0.5 are expected to show level 2.
        xp.xpFillValue = 0.5f;
        xp.AddXPProgress();
        xp.AddXPProgress();
        Assert.Equal("2\n Lvl", Text("XP"));
        // Weight 212 and hunger 0.5 are the values expected after this menu load.
        Assert.Equal(212, Object.FindObjectOfType<WeightHandler>().PLAYER_CURRENT_WEIGHT);
        Assert.Equal(0.5f, Object.FindObjectOfType<HungerHandler>().PLAYER_CURRENT_HUNGER);
        Object.FindObjectOfType<StaminaHandler>().PLAYER_CURRENT_STAMINA = 0.3f;
        // After the reload, coins and stamina keep their values, and the XP text drops the "\n
        // Lvl" suffix it showed before the reload.
        Load("MainMenu");
        Assert.Equal("180", Text("Coins"));
        Assert.Equal("2", Text("XP"));
        Assert.Equal(0.3f, Object.FindObjectOfType<StaminaHandler>().PLAYER_CURRENT_STAMINA);
    }

    [Fact]
    public void J10_FoodIsShownBoughtKeptAndReloaded()
    {
        Load("MainMenu");
        // Each food item shows its own fill line, naming the stat it refills and the percentage.
        Do("FoodShopManager.ShowFoodItemInfo Soda");
        Assert.Equal("Fills 15% Stamina", Text("Fills"));
        Do("FoodShopManager.ShowFoodItemInfo Burger");
        Assert.Equal("Fills 30% Hunger", Text("Fills"));
        // 50 coins are not enough for the burger, so the food list stays empty. After 150 more
        // coins, one item lands in the food list and one in the power-ups list.
        Coins(50);
        Do("FoodShopManager.BuyFoodItem");
        Assert.Equal(0, Find("FoodContent").transform.childCount);
        Coins(150);
        Do("FoodShopManager.BuyFoodItem");
        Do("FoodShopManager.BuyFoodItem Protein");
        Assert.Equal(1, Find("FoodContent").transform.childCount);
        Assert.Equal(1, Find("PowerUpsContent").transform.childCount);
        // The food image's tween is expected to have started moving after the purchases.
        Assert.True(Find("FoodImage").GetComponent<DG.Tweening.DOTweenAnimation>().position > 0);
        Do("FoodInventoryManager.ShowPowerUpsScrollView");
        Assert.True(Shown("PowerUpsScroll") && !Shown("FoodScroll"));
        Do("FoodInventoryManager.ReduceItemQuantity Burger");
        // Using the last burger removes it from FoodItems.xml in the persistent data path.
        Assert.DoesNotContain("Burger", File.ReadAllText(Path.Combine(Application.persistentDataPath, "FoodItems.xml")));
        Load("MainMenu");
        // After the reload, the lists are checked only after a 5.1-second wait.
        Do("wait 5.1");
        Assert.Equal(0, Find("FoodContent").transform.childCount);
        Assert.Equal(1, Find("PowerUpsContent").transform.childCount);
        Do("FoodInventoryManager.ReduceItemQuantity Protein");
        Assert.DoesNotContain("Protein", File.ReadAllText(Path.Combine(Application.persistentDataPath, "FoodItems.xml")));
    }

    [Fact]
    public void J10_BoughtFoodMergesByNameAndDisablesTheFoodButtonsOnUse()
    {
        Load("MainMenu");
        Coins(500);
        Do("FoodShopManager.BuyFoodItem Burger");
        // A second burger merges into the existing row, which shows a count of 2 instead of adding
        // a second row.
        Do("FoodShopManager.BuyFoodItem Burger");
        Assert.Equal(1, Find("FoodContent").transform.childCount);
        Assert.Equal("2", Text("Count"));
        Do("FoodInventoryManager.ReduceItemQuantity Burger");
        // Using an item disables the food button until ChangeButtonState is called with true.
        Assert.False(Find("FoodButton").GetComponent<Button>().interactable);
        Do("FoodInventoryManager.ChangeButtonState true");
        Assert.True(Find("FoodButton").GetComponent<Button>().interactable);
        Do("FoodInventoryManager.ReduceItemQuantity Burger");
        Do("FoodShopManager.BuyFoodItem Burger");
        // After both burgers are used and one more is bought, the saved file records a quantity of
        // 1, so the old count does not carry over.
        Assert.Contains("<inInventory>1</inInventory>", File.ReadAllText(Path.Combine(Application.persistentDataPath, "FoodItems.xml")));
    }

    [Fact]
    public void J11_AdsAnalyticsPurchasesAndLinks()
    {
        Load("MainMenu");
        AdsAnalyticsManager ads = AdsAnalyticsManager.instance;
        Load("MainMenu");
        // Loading the menu twice keeps the same ads instance, so it outlives scene loads.
        Assert.Same(ads, AdsAnalyticsManager.instance);
        ads.ShowLevelCompleteFailAds();
        // Level end ads log interstitial index 1, while the quit dialog used index 0.
        Assert.Contains("shows interstitial 1", Log.ToString());
        Do("MainMenuManager.BuyItem");
        Do("MainMenuManager.RestorePurchases");
        // Without payment, buying and restoring log that the remove-ads product is unpaid, and the
        // purchase flag stays false.
        Assert.Contains("IAPPlugin: remove_ads not paid", Log.ToString());
        Assert.False(ads.IsInAppPurchased());
        ads.InAppPurchased();
        // The log is cleared after the purchase so that the check below sees only the menu, pause
        // and banner calls, none of which should log a show.
        Log.GetStringBuilder().Clear();
        ads.ShowMainMenuAds();
        ads.ShowPauseScreenAds();
        ads.ShowBanner();
        Assert.DoesNotContain("ConsoliAds: shows", Log.ToString());

        PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER = 2;
        PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE = 3;
        ads.SubmitLevelCompleteAnalyticEvent();
        // The completion event text carries the chapter and stage taken from the prefs singleton.
        Assert.Contains("progression Complete Chapter 2   Stage 3", Log.ToString());
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.lizard&hl=en", ads.GetRateLink());
        Assert.Equal("market://search?q=pub:Rapid+Hour+Games", ads.GetMoreAppsLink());
        // The more-apps link depends on storePlatform: it is a store search by default and an
        // artist page when set to IOS.
        ads.storePlatform = StorePlatform.IOS;
        Assert.StartsWith("https://itunes.apple.com/artist/", ads.GetMoreAppsLink());
        ads.SendEmail();
        // The feedback mail is logged with a URL-encoded subject.
        Assert.Contains("subject=FEEDBACK%2FSUGGESTION%20-%20Big", Log.ToString());
    }

    [Fact]
    public void StoreCoinChecksTakeExactPricesAndBoostsStopAtTheirMaximum()
    {
        Load("MainMenu");
        Do("MainMenuManager.OpenStorePanel");
        Coins(100);
        // 100 coins buy exactly one parts offer and leave 0, so a balance equal to the price is
        // enough. The first level entry is then expected to hold 9 parts.
        Do("NonConsumableWeaponPartsUIManager#1.UpgradeWeaponParts");
        Assert.Equal(9, WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(1).weaponLevelsList[0].currentParts);
        Assert.Equal(0, CoinsManager.coinsManagerInstance.currentCoins);
        ConsumableBoostsStoreUIManager offer = Object.FindObjectOfType<ConsumableBoostsStoreUIManager>();
        ConsumableBoosts boost = WeaponsInventoryManager.instance.consumeableBoostsList.Single(b => b.boostName == offer.GetComponentsInChildren<TMPro.TextMeshProUGUI>()[0].text);
        // At the maximum quantity the purchase is refused: the quantity and the 1000 coins stay
        // unchanged, and the currency panel does not open.
        boost.availableQuantity = boost.maxQuantity;
        Coins(1000);
        Do("ConsumableBoostsStoreUIManager.BuyWeaponBoosts");
        Assert.Equal(boost.maxQuantity, boost.availableQuantity);
        Assert.Equal(1000, CoinsManager.coinsManagerInstance.currentCoins);
        Assert.False(Shown("CurrencyPanel"));
    }

    [Fact]
    public void XpLevelsStopAt99()
    {
        Load("MainMenu");
        XPManager xp = XPManager.xpInstance;
        // XP level stops at 99: starting at 98 with a full fill per call, two calls end at 99
        // rather than 100, in both the field and the text.
        xp.PLAYER_CURRENT_XP = 98;
        xp.currentXP = 98;
        xp.xpFillValue = 1;
        xp.AddXPProgress();
        xp.AddXPProgress();
        Assert.Equal(99, xp.PLAYER_CURRENT_XP);
        Assert.Equal("99\n Lvl", Text("XP"));
    }
}
