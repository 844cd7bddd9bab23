/*
 * Controls one locked skin button identified by numBoton, whose unlock flag is stored in
 * PlayerPrefs under "Skin" plus that number. Update polls the flag every frame. Once the flag is
 * 1, it hides the lock, shows the use button and disables this button's object, which also stops
 * further polling. Buy chooses the unlock path by number: 5 to 7 open an outside page and unlock
 * at once, while 8 to 11 unlock only after a rewarded ad finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class BuySkin : MonoBehaviour
{
    [SerializeField] int numBoton;
    [SerializeField] GameObject candado;
    [SerializeField] GameObject useBoton;
    [SerializeField] AudioSource skinUnlockedSound;

    public string gameid = "YOUR_ANDROID_GAME_ID";

    // Start is called before the first frame update
    void Start()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        { gameid = "YOUR_IOS_GAME_ID"; }
        else if (Application.platform == RuntimePlatform.Android)
        { gameid = "YOUR_ANDROID_GAME_ID"; }
    }

    // Update is called once per frame
    void Update()
    {
        // Flags written elsewhere, such as by a purchase or a coupon, are picked up here on the
        // next frame this object is active.
        if (PlayerPrefs.GetInt("Skin" + numBoton) == 1)
        {
            candado.SetActive(false);
            useBoton.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    public void Buy()
    {
        // Numbers outside 5 to 11 make Buy do nothing.
        switch (numBoton)
        {
            case 5:
                Application.OpenURL("https://twitter.com/studio_example");
                PlayerPrefs.SetInt("Skin5", 1);
                gameObject.SetActive(false);
                candado.SetActive(false);
                break;
            case 6:
                Application.OpenURL("https://instagram.com/studio.example");
                PlayerPrefs.SetInt("Skin6", 1);
                gameObject.SetActive(false);
                candado.SetActive(false);
                break;
            case 7:
                Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID?sub_confirmation=1");
                PlayerPrefs.SetInt("Skin7", 1);
                gameObject.SetActive(false);
                candado.SetActive(false);
                break;
            case 8:
            case 9:
            case 10:
            case 11:
                ShowAd();
                break;
        }
    }

    public void ShowAd()
    {
        // If no ad is ready, the call returns without feedback and nothing unlocks.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResult });
        }
    }

    void HandleAdResult(ShowResult result)
    {
        // Skipped or failed ads leave the flag unset, so the button stays available.
        if (result == ShowResult.Finished)
        {
            skinUnlockedSound.Play();
            PlayerPrefs.SetInt("Skin" + numBoton, 1);
            candado.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
