/*
 * Exposes the player's coin count stored in PlayerPrefs; a read returns 0 when nothing is saved,
 * and each assignment writes and saves at once without touching the coins text.
 */
using DalbeNix;
using TMPro;
using UnityEngine;

namespace DalbeNix
{
    [DevClassHeader("Coins Handler", true,"icon_v2")]
    public class CoinsHandler : DevMonoBehaviour
    {
        string playerCoins = "PlayerCoins";
        public TextMeshProUGUI gameplayCoinsText;

        public int PLAYER_CURRENT_COINS
        {
            get
            {
                return PlayerPrefs.GetInt(playerCoins, 0);
            }
            set
            {
                PlayerPrefs.SetInt(playerCoins, value);
                PlayerPrefs.Save();
            }
        }
    }
}
