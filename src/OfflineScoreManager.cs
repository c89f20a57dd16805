/*
 * Keeps the pickup count in a static field, shared by every instance and kept across scene loads,
 * and shows it in a Text. Start and OfflinePlayer's LoadMainMenu both reset it to 0.
 */
using UnityEngine;

public class OfflineScoreManager : MonoBehaviour
{
        public string playerName;
        public static int score = 0;
        public UnityEngine.UI.Text scoreText;
        bool scoreMgrInit;

        void Start()
        {
                score = 0;
        }
        void InitScoreManagerData()
        {
                if (!scoreMgrInit)
                {
                        playerName = PlayerPrefs.GetString("Player Name");
                        scoreMgrInit = true;
                }
        }
        public void scorePickup()
        {
                InitScoreManagerData();
                score += 1;
                scoreText.text = string.Empty + score;

        }
}
