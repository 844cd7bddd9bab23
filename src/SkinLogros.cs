/*
 * Unlocks the achievement skins 13 to 22 at start by comparing lifetime and best-game stats in
 * PlayerPrefs against fixed thresholds. Each check stands alone and can only set a flag to 1, so a
 * skin stays unlocked even if a stat later falls below its threshold. For example, a totalScore of
 * 30000 unlocks skins 13 and 14 but not 15. Missing stats read as 0 and unlock nothing.
 */
using UnityEngine;

public class SkinLogros : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("totalScore") >= 10000) {
            PlayerPrefs.SetInt("Skin13",1);
        }
        if (PlayerPrefs.GetInt("totalScore") >= 25000) {
            PlayerPrefs.SetInt("Skin14",1);
        }
        if (PlayerPrefs.GetInt("totalScore") >= 50000) {
            PlayerPrefs.SetInt("Skin15",1);
        }
        if (PlayerPrefs.GetInt("topKills") >= 10) {
            PlayerPrefs.SetInt("Skin16",1);
        }
        if (PlayerPrefs.GetInt("topKills") >= 20) {
            PlayerPrefs.SetInt("Skin17",1);
        }
        if (PlayerPrefs.GetInt("topKills") >= 30) {
            PlayerPrefs.SetInt("Skin18",1);
        }
        if (PlayerPrefs.GetInt("topScore") >= 1000) {
            PlayerPrefs.SetInt("Skin19",1);
        }
        if (PlayerPrefs.GetInt("topScore") >= 2000) {
            PlayerPrefs.SetInt("Skin20",1);
        }
        if (PlayerPrefs.GetInt("totalKills") >= 300) {
            PlayerPrefs.SetInt("Skin21",1);
        }
        if (PlayerPrefs.GetInt("totalKills") >= 500) {
            PlayerPrefs.SetInt("Skin22",1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
