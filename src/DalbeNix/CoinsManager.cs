/*
 * Keeps the player's coin count. Start copies the inherited PLAYER_CURRENT_COINS into
 * currentCoins, and each add or subtract writes the new total back and refreshes gameplayCoinsText
 * when one is assigned.
 */
using UnityEngine;
using TMPro;

namespace DalbeNix {
    [DevClassHeader("Coins Manager", true, "icon_v2")]
    public class CoinsManager : CoinsHandler {

        #region VARIABLES
        public static CoinsManager coinsManagerInstance;
        public int currentCoins;
        #endregion

        #region NATIVE METHODS
        // Use this for initialization
        void Start() {
            // Assigned in Start rather than Awake, so other scripts should not use it before this
            // Start has run.
            coinsManagerInstance = this;
            SetGameCoins();
        }
        #endregion

        #region CUSTOM METHODS
        void SetGameCoins() {
            currentCoins = PLAYER_CURRENT_COINS;
            if (gameplayCoinsText != null) {
                gameplayCoinsText.text = currentCoins.ToString();
            }
        }

        public void AddCoins(int value) {
            currentCoins = currentCoins + value;
            SetCoinsValue();
        }

        public void SubtractCoins(int value) {
            // No lower bound is checked, so subtracting more than is held stores a negative total.
            currentCoins = currentCoins - value;
            SetCoinsValue();
        }

        void SetCoinsValue() {
            PLAYER_CURRENT_COINS = currentCoins;
            if (gameplayCoinsText != null) {
                gameplayCoinsText.text = currentCoins.ToString();
            }
        }
        #endregion
    }
}
