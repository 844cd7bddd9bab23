/*
 * Controls one slot in the skin collection screen, chosen by numSkin. Unlock state lives in
 * PlayerPrefs under "Skin" followed by the index. Update rereads that key every frame to switch
 * between the locked view (lock, ad button and achievement text) and the use button, and to show
 * the tick on the equipped skin. Buy unlocks some slots right away after opening an external page
 * and sends others to a rewarded ad. TryAd plays an ad and then starts a game with this skin as a
 * one-game trial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class SkinCollection : MonoBehaviour
{
    public int numSkin;
    public GameObject candado;
    public GameObject useBoton;
    public GameObject adBoton;
    public GameObject logroTexto;
    public GameObject tick;
    public AudioSource skinUnlockedSound;
    public string gameid = "YOUR_ANDROID_GAME_ID";

    void Start()
    {
        // Clears any pending trial so that coming back to this screen does not carry a trial into
        // the next game.
        PlayerPrefs.SetInt("TrySkin",0);
        // These lines mark Skin0 through Skin22 as unlocked each time this starts, so for those
        // indices Update takes the unlocked branch.
        PlayerPrefs.SetInt("Skin0", 1);
        PlayerPrefs.SetInt("Skin1", 1);
        PlayerPrefs.SetInt("Skin2", 1);
        PlayerPrefs.SetInt("Skin3", 1);
        PlayerPrefs.SetInt("Skin4", 1);
        PlayerPrefs.SetInt("Skin5", 1);
        PlayerPrefs.SetInt("Skin6", 1);
        PlayerPrefs.SetInt("Skin7", 1);
        PlayerPrefs.SetInt("Skin8", 1);
        PlayerPrefs.SetInt("Skin9", 1);
        PlayerPrefs.SetInt("Skin10", 1);
        PlayerPrefs.SetInt("Skin11", 1);
        PlayerPrefs.SetInt("Skin12", 1);
        PlayerPrefs.SetInt("Skin13", 1);
        PlayerPrefs.SetInt("Skin14", 1);
        PlayerPrefs.SetInt("Skin15", 1);
        PlayerPrefs.SetInt("Skin16", 1);
        PlayerPrefs.SetInt("Skin17", 1);
        PlayerPrefs.SetInt("Skin18", 1);
        PlayerPrefs.SetInt("Skin19", 1);
        PlayerPrefs.SetInt("Skin20", 1);
        PlayerPrefs.SetInt("Skin21", 1);
        PlayerPrefs.SetInt("Skin22", 1);
               // Picks the ads game id by platform; any other platform keeps the field's initial
               // value.
               if(Application.platform == RuntimePlatform.IPhonePlayer){
                   gameid = "YOUR_IOS_GAME_ID";
        }else if(Application.platform == RuntimePlatform.Android)
        {
                  gameid = "YOUR_ANDROID_GAME_ID"; 
        }
    }

    void Update()
    {
        // A missing key reads as 0, which counts as locked.
        if (PlayerPrefs.GetInt("Skin" + numSkin) == 1)
        {
            candado.SetActive(false);
            adBoton.SetActive(false);
            logroTexto.SetActive(false);
            useBoton.SetActive(true);
        }
        else
        {
            candado.SetActive(true);
            adBoton.SetActive(true);
            logroTexto.SetActive(true);
            useBoton.SetActive(false);

        }

        // Only the slot whose index equals the saved skinPlayer shows the tick.
        if (PlayerPrefs.GetInt("skinPlayer") == numSkin)
        {
            tick.SetActive(true);
        }
        else
        {
            tick.SetActive(false);
        }
    }

    public void Use()
    {
        Debug.Log("!! SkinCollection Use ===" );

        // AndroidJavaClass only works in an Android player. This hands this object's name, a
        // method name and an id to the Java class, then calls the bridge's static
        // mediaLoadConfirmVideo. The method name given matches callback_name below, which equips
        // this slot's skin.
        var cls = new AndroidJavaClass("org.roid.vms.media.VideoLoader");

        cls.SetStatic("rewardObject", this.name);
        cls.SetStatic("rewardFunction", "callback_name");
        cls.SetStatic("rewardId", "product_id");

        var jo = new AndroidJavaClass("org.roid.sharp.ILBridge");
        jo.CallStatic("mediaLoadConfirmVideo");
    }
    public void Buy()
    {
        // Indices 5 to 7 unlock immediately after opening an external page, 8 to 11 need a
        // finished rewarded ad, and any other index does nothing.
        switch (numSkin)
        {
            case 5:
                Application.OpenURL("https://twitter.com/sampledev");
                PlayerPrefs.SetInt("Skin5", 1);
                adBoton.SetActive(false);
                logroTexto.SetActive(false);
                candado.SetActive(false);
                useBoton.SetActive(true);
                break;
            case 6:
                Application.OpenURL("https://instagram.com/sampledev");
                PlayerPrefs.SetInt("Skin6", 1);
                adBoton.SetActive(false);
                logroTexto.SetActive(false);
                candado.SetActive(false);
                useBoton.SetActive(true);
                break;
            case 7:
                Application.OpenURL("https://www.youtube.com/channel/SAMPLE_CHANNEL_ID?sub_confirmation=1");
                PlayerPrefs.SetInt("Skin7", 1);
                adBoton.SetActive(false);
                logroTexto.SetActive(false);
                candado.SetActive(false);
                useBoton.SetActive(true);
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
        // If no ad is ready, nothing happens and the skin stays locked.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResult });
        }
    }

    void HandleAdResult(ShowResult result)
    {
        // Only a finished ad unlocks the skin; a skipped or failed result changes nothing.
        if (result == ShowResult.Finished)
        {
            skinUnlockedSound.Play();
            PlayerPrefs.SetInt("Skin" + numSkin, 1);
            candado.SetActive(false);
            adBoton.SetActive(false);
            logroTexto.SetActive(false);
            useBoton.SetActive(true);
        }
    }

    public void TryAd()
    {
        // Same ad flow as ShowAd, but the result leads to a trial rather than an unlock.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResultTry });
        }
    }

    void HandleAdResultTry(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            // Saved as the trial index that Player reads and clears on the next game start, then
            // the game scene loads.
            PlayerPrefs.SetInt("TrySkin", numSkin);
            SceneManager.LoadScene("PartidaOffline");
        }
    }

    /// <summary>
    /// Its id argument is ignored. It equips this slot's skin by saving numSkin as the chosen
    /// index.
    /// </summary>
    private void callback_name(string id)
    {
        PlayerPrefs.SetInt("skinPlayer", numSkin);
       
    }

}
