/*
 * Fills a scroll list with one item for each built weapon and lets the player pick two weapons
 * into a primary slot and a secondary slot. Each pick creates a preview item in the slot's panel
 * and stores the weapon ID in a static field for other code to read. Picking a weapon that is
 * already in a slot removes it. The run button is enabled when both slots hold a preview and
 * disabled whenever one is removed.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DalbeNix
{
    [DevClassHeader("Weapon Selection View Manager", true, "icon_v2")]
    public class WeaponSelectionViewManager : DevMonoBehaviour
    {
        /// <summary>
        /// The static IDs keep the last loaded value even after their slot's preview is destroyed.
        /// </summary>
        public static int PrimaryWeaponID;
        public static int SecondaryWeaponID;

        public GameObject weaponContentPanel;
        public GameObject weaponSelectionItem;
        public GameObject weaponPreviewItem;

        public GameObject primaryWeaponPanel;
        public GameObject secondaryWeaponPanel;

        public Button runButton;

        public TextMeshProUGUI weaponsText;

        int lastSelectedWeaponId;
        private GameObject primaryWeaponObject;
        private GameObject secondaryWeaponObject;

        public static WeaponSelectionViewManager instance;

        NonConsumableWeapon weapon;
        NonConsumableWeaponsUI weaponUI;
        NonConsumableWeaponsLevel weaponLevel;

        bool primarySlotOpen = true;
        bool secondarySlotOpen = true;

        void Awake()
        {
            MakeSingleton();
           
           // Reads WeaponsInventoryManager.instance during Awake. That manager must have run its
           // own Awake first, which Unity does not guarantee across objects unless script
           // execution order sets it.
           LoadAllBuiltWeaponsView();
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
        }      
       
        /// <summary>
        /// Public so that WeaponsInventoryManager.BuildWeapon can add a newly built weapon.
        /// SetParent keeps world scale, so localScale is reset to 1 afterwards.
        /// </summary>
        public void PopulateWeaponSelectionView(NonConsumableWeapon nonConsumableWeapon)
        {
            GameObject weaponObject = Instantiate(weaponSelectionItem);
            weaponObject.transform.SetParent(weaponContentPanel.transform);
            weaponObject.transform.localScale=new Vector3(1,1,1);
            weaponObject.GetComponent<WeaponSelectionItemManager>().LoadWeaponAttibutes(nonConsumableWeapon.ID);
        }       

        void LoadAllBuiltWeaponsView()
        {
            foreach (NonConsumableWeapon nonConsumableWeapon in WeaponsInventoryManager.instance.nonConsumableWeaponsList)
            {
                if (nonConsumableWeapon.isBuild == true)
                {
                    PopulateWeaponSelectionView(nonConsumableWeapon);
                }
               
            }
        }        

        /// <summary>
        /// Worked trace: primary A, then pick B fills the secondary and enables run. Picking A
        /// again removes the primary. Picking C then refills the primary, and run is enabled again.
        /// </summary>
        public void SelectWeapon(int weaponID)
        {
            // Primary empty with secondary filled happens after the primary was cleared; choosing
            // the secondary's own weapon clears it, any other fills the primary again.
            if (primaryWeaponObject == null)
            {
                if (secondaryWeaponObject == null)
                {
                    LoadPrimaryWeaponSlot(weaponID);
                }
                else if(secondaryWeaponObject!=null)
                {
                    if (secondaryWeaponObject.GetComponent<WeaponSelectionItemManager>().GetWeaponID() == weaponID)
                    {
                        Destroy(secondaryWeaponObject);
                        runButton.interactable = false;
                        weaponsText.gameObject.SetActive(true);
                        // Unity destroys the object at the end of the frame, so the reference
                        // still looks non-null here. Without this return, the check below would
                        // turn run back on.
                        return;
                    }
                    LoadPrimaryWeaponSlot(weaponID);
                }
            }
            else if (primaryWeaponObject != null)
            {
                if (primaryWeaponObject.GetComponent<WeaponSelectionItemManager>().GetWeaponID() == weaponID)
                {
                    Destroy(primaryWeaponObject);
                    runButton.interactable = false;
                    weaponsText.gameObject.SetActive(true);
                    return;
                }
                else
                {
                    if (secondaryWeaponObject == null)
                    {
                        // With the primary filled and the secondary empty, any other weapon goes
                        // to the secondary. With both filled, a third weapon changes nothing.
                        LoadSecondaryWeaponSlot(weaponID);
                    }
                    else if (secondaryWeaponObject != null)
                    {
                        if (secondaryWeaponObject.GetComponent<WeaponSelectionItemManager>().GetWeaponID() == weaponID)
                        {
                            Destroy(secondaryWeaponObject);
                            runButton.interactable = false;
                            weaponsText.gameObject.SetActive(true);
                            return;
                        }
                    }
                }
            }

            if (primaryWeaponObject != null && secondaryWeaponObject != null)
            {
                 runButton.interactable = true;
                 weaponsText.gameObject.SetActive(false);
            }           
        }
        
        void LoadPrimaryWeaponSlot(int weaponID)
        {
            primaryWeaponObject = Instantiate(weaponPreviewItem);
            primaryWeaponObject.transform.SetParent(primaryWeaponPanel.transform);
            primaryWeaponObject.transform.localScale = new Vector3(1, 1, 1);
            // Zero local position places the preview at the slot panel's origin.
            primaryWeaponObject.transform.localPosition = new Vector3(0, 0, 0);
            primaryWeaponObject.GetComponent<WeaponPreviewItemManager>().LoadWeaponAttibutes(weaponID);          

            Debug.Log("weapon id primary" + weaponID);
            PrimaryWeaponID = weaponID;
        }

        void LoadSecondaryWeaponSlot(int weaponID)
        {
            secondaryWeaponObject = Instantiate(weaponPreviewItem);
            secondaryWeaponObject.transform.SetParent(secondaryWeaponPanel.transform);
            secondaryWeaponObject.transform.localScale = new Vector3(1, 1, 1);
            secondaryWeaponObject.transform.localPosition = new Vector3(0, 0, 0);
            secondaryWeaponObject.GetComponent<WeaponPreviewItemManager>().LoadWeaponAttibutes(weaponID);

            Debug.Log("weapon id secondary" + weaponID);
            SecondaryWeaponID = weaponID;
        }

    }
}
