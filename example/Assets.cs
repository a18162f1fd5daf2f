// The example's made-up assets: chapters, weapons, parts offers, boosts, foods and the (blank) sound clips.
using System.Collections.Generic;
using DalbeNix;
using UnityEngine;

/// <summary>
/// Static factories for the example's data objects. Each call builds fresh instances, so two scenes
/// built one after another never share lists or progress fields.
/// </summary>
public static class Assets
{
    /// <summary>
    /// Builds one stage whose objectives come from the trailing names. Every stage made here earns
    /// 10 per kill, and its description is the stage name followed by one fixed sentence.
    /// </summary>
    static Stage Stage(int id, string name, int reward, bool unlocked, params string[] objectives)
    {
        List<StageObjectives> list = new List<StageObjectives>();
        // Targets grow by two per objective. With three names, as in Landing, the targets are 3, 5
        // and 7, and every progress starts at 0.
        for (int i = 0; i < objectives.Length; i++)
            list.Add(new StageObjectives { objectiveName = objectives[i], objectiveTarget = 3 + i * 2, objectiveProgress = 0 });
        return new Stage { stageID = id, stageName = name, stageDiscription = name + ": get in, finish the job, get out.", rewardPerKill = 10, survivalReward = reward, stageUnlocked = unlocked, StageObjectives = list };
    }

    /// <summary>
    /// Builds two chapters of five stages each. Stage IDs restart at 1 in each chapter, so two
    /// stages share every ID. Only chapter 1 stage 1 starts unlocked. Survival rewards run 600 to
    /// 900 after Landing's 1000 in chapter 1, and 1000 to 1500 in chapter 2.
    /// </summary>
    public static StageObjectivesObject Chapters()
    {
        StageObjectivesObject asset = new StageObjectivesObject { name = "Chapters_Asset" };
        asset.chapterList = new List<Chapter>
        {
            new Chapter { chapterID = 1, chapterName = "Swamp Outpost", chapterStages = new List<Stage> {
                Stage(1, "Landing", 1000, true, "Kill 3 guards", "Reach the radio", "Find the map"),
                Stage(2, "Checkpoint Run", 600, false, "Clear the gate", "Reach the tower"),
                Stage(3, "Night Flight", 700, false, "Scan the camp", "Drop the beacon"),
                Stage(4, "Supply Lines", 800, false, "Destroy 2 trucks"),
                Stage(5, "The Outpost", 900, false, "Defeat the captain", "Escape") } },
            new Chapter { chapterID = 2, chapterName = "City Lights", chapterStages = new List<Stage> {
                Stage(1, "Rooftops", 1000, false, "Reach the roof", "Kill 4 snipers"),
                Stage(2, "Subway", 1100, false, "Clear the platform"),
                Stage(3, "Bank Vault", 1200, false, "Crack the pin door", "Blast the vault"),
                Stage(4, "Harbour", 1300, false, "Sink the boat"),
                Stage(5, "Tower", 1500, false, "Defeat the boss") } }
        };
        return asset;
    }

    /// <summary>
    /// Builds one upgrade level from cost, parts needed, parts held, fire rate, damage and
    /// magazine, in that order. Reload time 2 and spread 0.1 are the same on every level made here.
    /// </summary>
    static NonConsumableWeaponsLevel Level(int no, int cost, int required, int parts, float rate, float damage, int magazine)
    {
        return new NonConsumableWeaponsLevel { levelNo = no, upgradeCost = cost, partsRequired = required, currentParts = parts, bulletFireRate = rate, bulletDamage = damage, weaponMagazineSize = magazine, weaponReloadingTime = 2, bulletSpread = 0.1f };
    }

    /// <summary>
    /// Weapon IDs 1 to 3 are the keys that the UI, parts and boost assets below use. Only each
    /// weapon's first level holds parts (4, 8 and 17). The Ion Cannon belongs to chapter 2 and
    /// starts with isBuild false, unlike the other two. Each level's stats stay at or below the
    /// weapon's max values: Viper Rifle level 3 fires at 9 against a max of 10.
    /// </summary>
    public static NonConsumableWeaponsObject Weapons()
    {
        return new NonConsumableWeaponsObject { name = "NonConsumableWeapons_Asset", nonConsumableWeaponsList = new List<NonConsumableWeapon>
        {
            new NonConsumableWeapon { ID = 1, weaponName = "Viper Rifle", chapterNo = 1, currentLevelNo = 1, isBuild = true, maxBulletFireRate = 10, maxBulletDamage = 100, maxWeaponMagazineSize = 60, maxWeaponReloadingTime = 4,
                weaponLevelsList = new List<NonConsumableWeaponsLevel> { Level(1, 200, 10, 4, 5, 40, 30), Level(2, 400, 15, 0, 7, 60, 40), Level(3, 800, 20, 0, 9, 80, 50) } },
            new NonConsumableWeapon { ID = 2, weaponName = "Storm Shotgun", chapterNo = 1, currentLevelNo = 1, isBuild = true, maxBulletFireRate = 4, maxBulletDamage = 120, maxWeaponMagazineSize = 12, maxWeaponReloadingTime = 4,
                weaponLevelsList = new List<NonConsumableWeaponsLevel> { Level(1, 250, 8, 8, 2, 70, 6), Level(2, 500, 12, 0, 3, 95, 8) } },
            new NonConsumableWeapon { ID = 3, weaponName = "Ion Cannon", chapterNo = 2, currentLevelNo = 1, isBuild = false, maxBulletFireRate = 3, maxBulletDamage = 200, maxWeaponMagazineSize = 10, maxWeaponReloadingTime = 5,
                weaponLevelsList = new List<NonConsumableWeaponsLevel> { Level(1, 600, 15, 17, 1, 150, 5), Level(2, 900, 20, 0, 2, 180, 8) } }
        } };
    }

    /// <summary>
    /// Adds one UI entry per weapon ID 1 to 3, each with blank sprites named by kind and ID, such
    /// as weapon2, blueprint2 and parts2. Program's screen prints these sprite names, so they show
    /// which picture an Image holds.
    /// </summary>
    public static NonConsumableWeaponsUIObject WeaponsUI()
    {
        NonConsumableWeaponsUIObject asset = new NonConsumableWeaponsUIObject { name = "NonConsumableWeaponsUI_Asset", nonConsumableWeaponsUIList = new List<NonConsumableWeaponsUI>() };
        for (int id = 1; id <= 3; id++)
            asset.nonConsumableWeaponsUIList.Add(new NonConsumableWeaponsUI { ID = id, weaponImage = new Sprite { name = "weapon" + id }, weaponBluePrint = new Sprite { name = "blueprint" + id }, weaponPartsImage = new Sprite { name = "parts" + id } });
        return asset;
    }

    /// <summary>
    /// Parts offers exist for IDs 1 and 2. Each current price starts equal to its base price, and
    /// the upgrade factors differ (1.5 and 1.25).
    /// </summary>
    public static NonConsumableWeaponPartsObject Parts()
    {
        return new NonConsumableWeaponPartsObject { name = "NonConsumableWeaponParts_Asset", nonConsumableWeaponPartsList = new List<NonConsumableWeaponParts>
        {
            new NonConsumableWeaponParts { ID = 1, weaponPartsCount = 5, weaponPartsBasePrice = 100, weaponPartsUpgradeFactor = 1.5f, weaponPartsCurrentPrice = 100 },
            new NonConsumableWeaponParts { ID = 2, weaponPartsCount = 4, weaponPartsBasePrice = 120, weaponPartsUpgradeFactor = 1.25f, weaponPartsCurrentPrice = 120 }
        } };
    }

    /// <summary>
    /// Each boost points at a weapon through weaponID: two for the Viper Rifle and one for the
    /// Storm Shotgun. Only Rapid Fire starts with any quantity (1 of a max of 3), and every current
    /// price starts at its base price.
    /// </summary>
    public static ConsumableBoostsObject Boosts()
    {
        return new ConsumableBoostsObject { name = "Boosts_Asset", consumableBoostsList = new List<ConsumableBoosts>
        {
            new ConsumableBoosts { ID = 1, weaponID = 1, boostName = "Rapid Fire", boostDiscription = "Fires 50% faster", boostValue = 1.5f, maxQuantity = 3, availableQuantity = 1, boostBasePrice = 50, boostUpgradeFactor = 0.2f, boostCurrentPrice = 50 },
            new ConsumableBoosts { ID = 2, weaponID = 1, boostName = "Armor Pierce", boostDiscription = "Goes through armour", boostValue = 2, maxQuantity = 2, availableQuantity = 0, boostBasePrice = 80, boostUpgradeFactor = 0.5f, boostCurrentPrice = 80 },
            new ConsumableBoosts { ID = 3, weaponID = 2, boostName = "Scatter Boost", boostDiscription = "Wider spread", boostValue = 1.2f, maxQuantity = 3, availableQuantity = 0, boostBasePrice = 60, boostUpgradeFactor = 0.25f, boostCurrentPrice = 60 }
        } };
    }

    public static ConsumableBoostsUIObject BoostsUI()
    {
        ConsumableBoostsUIObject asset = new ConsumableBoostsUIObject { name = "BoostsUI_Asset", consumableBoostsUIList = new List<ConsumableBoostsUI>() };
        // Adds UI entries for boost IDs 1 to 3, each with a blank sprite named boost plus the ID.
        for (int id = 1; id <= 3; id++) asset.consumableBoostsUIList.Add(new ConsumableBoostsUI { ID = id, boostImage = new Sprite { name = "boost" + id } });
        return asset;
    }

    /// <summary>
    /// Returns three foods, one per food type used here. Fields left out, such as Protein's fat
    /// gain or the Burger's stamina, keep their default of zero.
    /// </summary>
    public static List<FoodItem> Foods()
    {
        return new List<FoodItem>
        {
            new FoodItem { foodName = "Burger", foodType = FoodTypeEnum.Food, foodPrice = 50, fatGain = 5, hungerFill = 30 },
            new FoodItem { foodName = "Soda", foodType = FoodTypeEnum.FastFood, foodPrice = 20, fatGain = 2, staminaRecovered = 15 },
            new FoodItem { foodName = "Protein", foodType = FoodTypeEnum.PowerUp, foodPrice = 80, staminaRecovered = 40 }
        };
    }

    /// <summary>
    /// Adds one blank clip per SoundsEnum value, in the enum's declared order, each named after its
    /// value, so a clip can be matched to a sound by name.
    /// </summary>
    public static SoundHandler Sounds()
    {
        SoundHandler asset = new SoundHandler { name = "SoundHandler" };
        foreach (SoundsEnum sound in System.Enum.GetValues(typeof(SoundsEnum))) asset.gameSoundsList.Add(new AudioClip { name = sound.ToString() });
        return asset;
    }
}
