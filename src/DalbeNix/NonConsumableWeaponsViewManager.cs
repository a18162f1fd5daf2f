/*
 * Builds the whole weapons screen on Awake. For each chapter in GameDataManager that has weapons,
 * it adds a heading with the chapter number, then a row whose NonConsumableWeaponsManager fills it
 * with that chapter's tiles. Both prefabs go under weaponsPanel in chapter order, so each heading
 * directly precedes its row. GameDataManager and WeaponsInventoryManager instances must exist by
 * this Awake.
 */
namespace DalbeNix {
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    [DevClassHeader("Weapons Manager")]
    public class NonConsumableWeaponsViewManager : DevMonoBehaviour {

        public GameObject weaponsPanel;
        public GameObject weapontHeadingView;
        public GameObject weaponsViewItem;

        private NonConsumableWeapon weapon;
        private NonConsumableWeaponsUI weaponUI;
        private NonConsumableWeaponsLevel weaponLevel;

        public static NonConsumableWeaponsViewManager instance;

        private void Awake() {
            MakeSingleton();
            LoadAllChapterWeaponsView();
        }

        private void MakeSingleton() {
            if (instance == null) {
                instance = this;
            } else if (instance != this) {
                Destroy(this.gameObject);
            }
        }

        public void PopulateWeaponView(Chapter chapter) {

            GameObject view = Instantiate(weaponsViewItem);
            view.transform.SetParent(weaponsPanel.transform);
            view.transform.localScale = new Vector3(1, 1, 1);
            view.GetComponent<NonConsumableWeaponsManager>().LoadWeapons(chapter.chapterID);
        }

        public void PopulateWeaponHeading(Chapter chapter) {

            GameObject view = Instantiate(weapontHeadingView);
            view.transform.SetParent(weaponsPanel.transform);
            view.transform.localScale = new Vector3(1, 1, 1);
            // Writes to the first TextMeshProUGUI found in the heading prefab, for example
            // "Chapter 3".
            view.GetComponentInChildren<TextMeshProUGUI>().text = "Chapter " + chapter.chapterID;

            PopulateWeaponView(chapter);
        }

        private void LoadAllChapterWeaponsView() {
            foreach (var chapter in GameDataManager.instance.chaptersList) {
                // Chapters without weapons get neither a heading nor a row; LoadWeapons fetches
                // the same list again for the row.
                if (WeaponsInventoryManager.instance.GetListOfNonConsumableWeaponsByChapterID(chapter.chapterID).Count > 0) {
                    PopulateWeaponHeading(chapter);
                }
            }
        }

    }
}
