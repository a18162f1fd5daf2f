/*
 * A manager that survives scene loads and holds the player's weapon, part and boost lists. On the
 * first run, when the PlayerPrefs flag is 0, it saves the asset defaults under three SaveGame
 * keys. On every Awake it loads the lists from those keys. Lookups filter the lists with LINQ. The
 * purchase methods change entries in place, subtract coins through CoinsManager, send an
 * EventHandler event and save the affected list at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using BayatGames.SaveGamePro;

namespace DalbeNix
{
    [DevClassHeader("Weapons Inventory Manager", true, "icon_v2")]
    public class WeaponsInventoryManager : WeaponsInventoryLoader
    {
        public static WeaponsInventoryManager instance;

        [DevEditorToolbar("Weapons")] 
        public List<NonConsumableWeapon> nonConsumableWeaponsList;
        public List<NonConsumableWeaponParts> nonConsumableWeaponPartsList;
        public List<ConsumableBoosts> consumeableBoostsList;

        string INVENTORY_ADDED = "InventoryAdded";
        string WEAPONS_INVENTORY = "WeaponsInventory";
        string WEAPONS_PARTS_INVENTORY = "WeaponsPartsInventory";
        string BOOSTS_INVENTORY = "BoostsInventory";
       
        #region Default Functions
        void Awake()
        {
            MakeSingleton();
            LoadInventory();
        }

        void MakeSingleton()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }

            transform.parent = null;
            DontDestroyOnLoad(gameObject);
            name = "[MANAGER]- WEAPONS_INVENTORY_MANAGER";
        }
        void Start()
        {
        }
        #endregion    

        void LoadInventory()
        {
            // The flag is set after all three lists are saved. Clearing it makes the next launch
            // overwrite saved progress with asset defaults.
            if(PlayerPrefs.GetInt(INVENTORY_ADDED, 0) == 0)
            {
                SaveInitialWeaponsData();
                SaveInitialBoostsData();
                SaveInitialWeaponPartsData();
                PlayerPrefs.SetInt(INVENTORY_ADDED, 1);
            }

            LoadWeaponsFromInventory();
            LoadBoostsFromInventory();
            LoadWeaponPartsFromInventory();
        }

        #region Boosts Save Game
        /// <summary>
        /// The SaveInitial methods write the asset defaults. The matching Save methods write the
        /// live lists under the same key.
        /// </summary>
        void SaveInitialBoostsData()
        {
            //Save consumable boosts data to database
            SaveGame.Save(BOOSTS_INVENTORY, consumableBoosts.consumableBoostsList);
        }

        void SaveBoostsToDatabase()
        {
            //Save consumable boosts data to database
            SaveGame.Save(BOOSTS_INVENTORY, consumeableBoostsList);
        }

        void LoadBoostsFromInventory()
        {
            //Load consumable boosts data from database
            consumeableBoostsList = SaveGame.Load<List<ConsumableBoosts>>(BOOSTS_INVENTORY);
        }
        #endregion

        #region Weapons Save Game
        void SaveInitialWeaponsData()
        {
            //Save weapons data to database
            SaveGame.Save(WEAPONS_INVENTORY, nonConsumableWeapons.nonConsumableWeaponsList);
        }

        void SaveWeaponsToDatabase()
        {
            //Save weapons data to database
            SaveGame.Save(WEAPONS_INVENTORY, nonConsumableWeaponsList);
        }

        void LoadWeaponsFromInventory()
        {
            //Load weapons data from database
            nonConsumableWeaponsList = SaveGame.Load<List<NonConsumableWeapon>>(WEAPONS_INVENTORY);
        }
        #endregion

        #region Weapons Parts Save Game
        void SaveInitialWeaponPartsData()
        {
            //Save weapon parts data to database
            SaveGame.Save(WEAPONS_PARTS_INVENTORY, nonConsumableWeaponParts.nonConsumableWeaponPartsList);
        }

        void SaveWeaponPartsToDatabase()
        {
            //Save weapon parts data to database
            SaveGame.Save(WEAPONS_PARTS_INVENTORY, nonConsumableWeaponPartsList);
        }

        void LoadWeaponPartsFromInventory()
        {
            //Load weapon parts data from database
            nonConsumableWeaponPartsList = SaveGame.Load<List<NonConsumableWeaponParts>>(WEAPONS_PARTS_INVENTORY);
        }
        #endregion

        //Get NonConsumableWeapon by name
        public NonConsumableWeapon GetNonConsumableWeaponByName(string weaponName)
        {
            // Returns null when no weapon matches.
            return nonConsumableWeaponsList.Where(weapon => weapon.weaponName.Equals(weaponName)).FirstOrDefault();
        }

        //Get NonConsumableWeapon by ID
        public NonConsumableWeapon GetNonConsumableWeaponByID(int weaponID)
        {
            return nonConsumableWeaponsList.Where(weapon => weapon.ID.Equals(weaponID)).FirstOrDefault();
        }

        //Get NonConsumableWeaponParts by ID
        public NonConsumableWeaponParts GetNonConsumableWeaponPartsByID(int weaponID)
        {
            // Parts entries share IDs with their weapons, so the weapon ID selects the parts
            // record.
            return nonConsumableWeaponPartsList.Where(weapon => weapon.ID.Equals(weaponID)).FirstOrDefault();
        }

        //Get ConsumableBoost by ID
        public ConsumableBoosts GetConsumableBoostByID(int boostID)
        {
            return consumeableBoostsList.Where(boost => boost.ID.Equals(boostID)).FirstOrDefault();
        }

        //Get List of NonConsumableWeapon by Chapter
        public List<NonConsumableWeapon> GetListOfNonConsumableWeaponsByChapterID(int chapterID)
        {
            return nonConsumableWeaponsList.Where(weapon => weapon.chapterNo.Equals(chapterID)).ToList();
        }

        //Get List of ConsumableBoost by WeaponID
        public List<ConsumableBoosts> GetListOfConsumableBoostByWeaponID(int weaponID)
        {
            return consumeableBoostsList.Where(boost => boost.weaponID.Equals(weaponID)).ToList();
        }

        //Get Sum of ConsumableBoost  Quantity by WeaponID
        public int GetSumofConsumableBoostByWeaponID(int weaponID)
        {
            // Returns 0 when no boost belongs to the weapon.
            return consumeableBoostsList.Where(boost => boost.weaponID.Equals(weaponID)).Select(boost => boost.availableQuantity).Sum();
        }

        //Get ConsumableBoosts by WeaponID and BoostID
        public ConsumableBoosts GetConsumableBoostByWeaponIDAndBoostID(int weaponID,int boostID)
        {
            return consumeableBoostsList.Where(boost => boost.weaponID.Equals(weaponID)&&boost.ID.Equals(boostID)).FirstOrDefault();
        }

        //Get Random NonConsumableWeaponParts
        public NonConsumableWeaponParts GetRandomNonConsumableWeaponPart()
        {
            // The integer Random.Range excludes its upper bound, so the index is between 0 and
            // Count - 1. The list must not be empty, since Range(0, 0) returns 0 and indexing
            // would throw.
            int index = Random.Range(0, nonConsumableWeaponPartsList.Count);
            return nonConsumableWeaponPartsList[index];
        }

        //Get Random ConsumableBoost
        public ConsumableBoosts GetRandomConsumableBoost()
        {
            int index = Random.Range(0, consumeableBoostsList.Count);
            return consumeableBoostsList[index];
        }

        //Build the weapon
        public void BuildWeapon(int weaponID)
        {
            NonConsumableWeapon nonConsumableWeapon = GetNonConsumableWeaponByID(weaponID);
            // Needs currentLevelNo to be at least 1. This reads the current level before it is
            // reset to 1.
            NonConsumableWeaponsLevel weaponLevelObject = nonConsumableWeapon.weaponLevelsList[nonConsumableWeapon.currentLevelNo - 1];
            nonConsumableWeapon.isBuild = true;
            nonConsumableWeapon.currentLevelNo = 1;
            // Carries surplus parts into level 1. With 12 parts and 10 required, level 1 keeps 2.
            nonConsumableWeapon.weaponLevelsList[nonConsumableWeapon.currentLevelNo - 1].currentParts= weaponLevelObject.currentParts - weaponLevelObject.partsRequired;
            EventHandler.OnWeaponBuild.Send(weaponID);
            // Needs WeaponSelectionViewManager.instance, so building must happen while that view
            // exists.
            WeaponSelectionViewManager.instance.PopulateWeaponSelectionView(nonConsumableWeapon);

            SaveWeaponsToDatabase();
        }

        //Upgrade weapon parts
        public void UpgradeWeaponParts(int weaponID,int weaponParts)
        {
            NonConsumableWeapon nonConsumableWeapon = GetNonConsumableWeaponByID(weaponID);
            NonConsumableWeaponsLevel weaponLevelObject = nonConsumableWeapon.weaponLevelsList[nonConsumableWeapon.currentLevelNo - 1];
            weaponLevelObject.currentParts += weaponParts;

            if(weaponLevelObject.currentParts>weaponLevelObject.partsRequired)
            {
                // Surplus moves to the next level entry, which must exist. With 8 + 5 = 13 parts
                // against 10 required, the next level gets 3 and the current level keeps 13. An
                // exact match carries nothing.
                nonConsumableWeapon.weaponLevelsList[nonConsumableWeapon.currentLevelNo].currentParts = weaponLevelObject.currentParts - weaponLevelObject.partsRequired;
            }
            NonConsumableWeaponParts nonConsumableWeaponParts = GetNonConsumableWeaponPartsByID(weaponID);
            CoinsManager.coinsManagerInstance.SubtractCoins(nonConsumableWeaponParts.weaponPartsCurrentPrice);
            // The price is replaced by price × factor, rounded with Math.Round's default banker's
            // rounding. For example, 100 × 1.5 gives 150.
            nonConsumableWeaponParts.weaponPartsCurrentPrice= (int)System.Math.Round((nonConsumableWeaponParts.weaponPartsCurrentPrice * nonConsumableWeaponParts.weaponPartsUpgradeFactor), 0);

            EventHandler.OnPartsPerchased.Send();
            SaveWeaponsToDatabase();
            SaveWeaponPartsToDatabase();
        }

        //Upgrade weapon
        public void UpgradeWeapon(int weaponID)
        {
            NonConsumableWeapon nonConsumableWeapon = GetNonConsumableWeaponByID(weaponID);
            // Charges the cost of the level being left. At level 2 the charge comes from
            // weaponLevelsList[1], and the weapon then moves to level 3.
            CoinsManager.coinsManagerInstance.SubtractCoins(nonConsumableWeapon.weaponLevelsList[nonConsumableWeapon.currentLevelNo - 1].upgradeCost);
            nonConsumableWeapon.currentLevelNo++;
            EventHandler.OnWeaponBuild.Send(weaponID);
            SaveWeaponsToDatabase();
        }

        public void UpdateWeaponBoostsInventory(int weaponID, int boostID)
        {
            ConsumableBoosts consumableBoost = GetConsumableBoostByWeaponIDAndBoostID(weaponID, boostID);
            // Throws if no boost matches both IDs.
            consumableBoost.availableQuantity++;
            CoinsManager.coinsManagerInstance.SubtractCoins(consumableBoost.boostCurrentPrice);
            // The price grows by price × factor. For example, 100 with factor 0.2 becomes 120.
            // Coins were already charged at the old price.
            consumableBoost.boostCurrentPrice+=(int)System.Math.Round((consumableBoost.boostCurrentPrice * consumableBoost.boostUpgradeFactor), 0);
            EventHandler.OnBoostPurchased.Send(boostID);
            SaveBoostsToDatabase();
        }
    }
}
