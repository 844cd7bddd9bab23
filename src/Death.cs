/*
 * Handles what happens when a player or bot is hit by an object tagged Arrow: it leaves a smoke
 * effect and plays a sound, then bots respawn at once, while the player object is hidden and shown
 * either an extra-life panel or a restart panel. The extra life comes from a rewarded ad, either
 * from Unity Ads through HandleAdResult or from an Android Java bridge that is told to call back
 * callback_name; both paths respawn and spend the life. Start and Respawn share the Invincible
 * coroutine, and Quit writes run totals and records to PlayerPrefs before RestartScene reloads the
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using BeautifulTransitions.Scripts.Transitions.Components.GameObject;

public class Death : MonoBehaviour {
    /// <summary>
    /// PlayerMovement reads this to block input; it is set on a hit and cleared on respawn.
    /// </summary>
    public bool isDead;
    [SerializeField] private GameObject humoParticle;
    private Vector3 deathPos;
    private float coordX;
    private float coordY;
    [SerializeField] private GameObject extraLifePanel;
    [SerializeField] private GameObject restartPanel;
    [SerializeField] private GameObject fondoNegro;
    public Text killText;
    public Text scoreText;
    public Text newLifeText;

    public Text killText2;
    public Text scoreText2;
    [SerializeField] private AudioSource soundDeath;
    /// <summary>
    /// The extra-life panel appears only while this is 1, and a granted reward drops it to 0, so
    /// the next death goes to the restart panel.
    /// </summary>
    public int lifes = 1;
    /// <summary>
    /// Start replaces this on iPhone and Android; other platforms keep this default.
    /// </summary>
    public string gameid = "ANDROID_GAME_ID";
    
    private void Start() {
        // Looks the backdrop up by name, which replaces any value assigned in the Inspector.
        fondoNegro = GameObject.Find("Fondo Negro");
        // Only the object named player drives the UI, so bots leave the backdrop alone.
        if (this.gameObject.name == "player") {
            this.FondoNegroOff();
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            gameid = "IOS_GAME_ID";
        } else if (Application.platform == RuntimePlatform.Android) {
            gameid = "ANDROID_GAME_ID";
        }
        if(this.gameObject.name == "player") {
            // The player starts the scene with the same two seconds of protection that a respawn
            // gives.
            StartCoroutine(Invincible());
        }
    }

    private void Update() {
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.tag == "Arrow") {
            isDead = true;
            deathPos = transform.position;
            // The smoke spawns at the hit point with z = -5.
            Instantiate(humoParticle, new Vector3(transform.position.x, transform.position.y, -5), Quaternion.identity);
            soundDeath.Play();
            // A bot has no panels: it comes straight back.
            if (this.gameObject.name != "player") {
                Respawn();
                return;
            }
            // A value of 1 means the extra life is still unused; any other value ends the run and
            // clears the TrySkin flag.
            if (lifes == 1) {
                ExtraLife();
            } else {
                PlayerPrefs.SetInt("TrySkin", 0);
                RestartPanel();
            }
            // The object is hidden after the panel calls, so a later Respawn must reactivate it
            // first.
            gameObject.SetActive(false);
        }
    }

    private void ExtraLife() {
        Debug.Log("!! Death ExtraLife ===");
        FondoNegroOn();
        extraLifePanel.GetComponent<TransitionMoveTraget>().TransitionIn();
        fondoNegro.GetComponent<TransitionFade>().TransitionIn();

        // With ads removed, the button text of the panel is changed.
        if (PlayerPrefs.GetInt("RemoveAds") == 1) {
            newLifeText.text = "是!";
        }
        // Kills and score are read from the Player component on this same object.
        killText.text = "歼敌数: " + this.gameObject.GetComponent<Player>().kills.ToString();
        scoreText.text = "分数: " + this.gameObject.GetComponent<Player>().score.ToString();

        // The bridge exists on Android builds only.
        if (Application.platform == RuntimePlatform.Android && new AndroidJavaClass("org.roid.sharp.ILBridge").CallStatic<int>("getMediaFlag") != 0) {
            new AndroidJavaClass("org.roid.sharp.ILBridge").CallStatic("mediaLoadBanner", false);
        }

    }
    
    private void RestartPanel() {
        FondoNegroOn();
        restartPanel.GetComponent<TransitionMoveTraget>().TransitionIn();
        fondoNegro.GetComponent<TransitionFade>().TransitionIn();

        killText2.text = "歼敌数: " + this.gameObject.GetComponent<Player>().kills.ToString();
        scoreText2.text = "分数: " + this.gameObject.GetComponent<Player>().score.ToString();
    }
    private void Respawn() {
        // Reactivation comes first because Unity cannot start a coroutine on an inactive object,
        // and Invincible is started below.
        gameObject.SetActive(true);
        FondoNegroOff();
        isDead = false;
        CoordX();
        CoordY();
        transform.position = new Vector3(coordX, coordY, 0);
        // Child 0 is moved to the arrowPos of its Attack component, so the weapon starts back at
        // its rest point.
        gameObject.transform.GetChild(0).gameObject.transform.position = gameObject.transform.GetChild(0).gameObject.GetComponent<Attack>().arrowPos.transform.position;
        StartCoroutine(Invincible());
        // Random.Range(0, 2) yields 0 or 1, so a respawned bot loses its score half the time; the
        // player never does.
        if(this.gameObject.name != "player" && UnityEngine.Random.Range(0, 2) == 0) {
            this.gameObject.GetComponent<Player>().score = 0;
        }
    }

    /// <summary>
    /// Draws x in [-30, 30] and draws again while x is within 8 of the death x. Example: a death at
    /// x = 2 rejects any value between -6 and 10, and each retry is a new recursive call.
    /// </summary>
    private void CoordX() {
        coordX = UnityEngine.Random.Range(-30f, 30f);
        if (coordX > deathPos.x - 8 && coordX < deathPos.x + 8) {
            CoordX();
        }
    }
    /// <summary>
    /// The same rule as CoordX, applied to the y axis.
    /// </summary>
    private void CoordY() {
        coordY = UnityEngine.Random.Range(-30f, 30f);
        if (coordY > deathPos.y - 8 && coordY < deathPos.y + 8) {
            CoordY();
        }
    }

    /// <summary>
    /// Asks the Android video loader for a rewarded video; the static fields carry this object's
    /// name and the method name callback_name, which grants the life below.
    /// </summary>
    public void NewLife() {
        Debug.Log("!! Death NewLife ===");
        new AndroidJavaClass("org.roid.vms.media.VideoLoader").SetStatic<string>("rewardObject", name);
        new AndroidJavaClass("org.roid.vms.media.VideoLoader").SetStatic<string>("rewardFunction", "callback_name");
        new AndroidJavaClass("org.roid.vms.media.VideoLoader").SetStatic<string>("rewardId", "product_id");
        new AndroidJavaClass("org.roid.sharp.ILBridge").CallStatic("mediaLoadConfirmVideo");
    }

    public void Quit() {
        Debug.Log("!! Death Quit ===");
        // Each total is the stored value plus this run, and a key that was never saved reads as 0.
        PlayerPrefs.SetInt("totalGames", PlayerPrefs.GetInt("totalGames") + 1);
        PlayerPrefs.SetInt("totalKills", PlayerPrefs.GetInt("totalKills") + this.GetComponent<Player>().kills);
        PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + this.GetComponent<Player>().score);
        // A record in either kills or score sets NewTop to 1; nothing here sets it back.
        if (this.GetComponent<Player>().kills > PlayerPrefs.GetInt("topKills")) {
            PlayerPrefs.SetInt("NewTop", 1);
            PlayerPrefs.SetInt("topKills", this.GetComponent<Player>().kills);
        }
        if (this.GetComponent<Player>().score > PlayerPrefs.GetInt("topScore")) {
            PlayerPrefs.SetInt("NewTop", 1);
            PlayerPrefs.SetInt("topScore", this.GetComponent<Player>().score);
        }

        // Range(0, 10) gives 0 to 9, so three of the ten values, about a 30% chance, load the
        // native ad.
        if (UnityEngine.Random.Range(0, 10) < 3) {
            new AndroidJavaClass("org.roid.sharp.ILBridge").CallStatic("mediaLoadNative");
        }
    }

    public void RestartScene() {
        Debug.Log("!! Death RestartScene ===");
        // Quit runs first, so this run's stats are saved before the scene reload discards the
        // object.
        Quit();
        SceneManager.LoadScene("PartidaOffline");
    }
    public void ShowAd() {
        // If no ad is ready, nothing happens and the panel stays up.
        if (Advertisement.IsReady()) {
            string placementId = "rewardedVideo";
            var options = new ShowOptions { resultCallback = HandleAdResult };
            Advertisement.Show(placementId, options);
        }
    }

    void HandleAdResult(ShowResult result) {
        // A skipped or failed view grants nothing.
        if (result == ShowResult.Finished) {
            extraLifePanel.GetComponent<TransitionMoveTraget>().TransitionOut();
            fondoNegro.GetComponent<TransitionFade>().TransitionOut();
            this.Respawn();
            lifes = lifes - 1;
        }
    }
    /// <summary>
    /// For two seconds the body and child 0 turn half transparent and both colliders are off, so no
    /// arrow can register a hit; both are restored together afterwards.
    /// </summary>
    IEnumerator Invincible() {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.transform.GetChild(0).gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        yield return new WaitForSeconds(2f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        gameObject.transform.GetChild(0).gameObject.GetComponent<PolygonCollider2D>().enabled = true;
    }
    /// <summary>
    /// The backdrop blocks clicks on what lies behind it only while a panel is shown.
    /// </summary>
    public void FondoNegroOn() {
        fondoNegro.GetComponent<Image>().raycastTarget = true;
    }
    public void FondoNegroOff() {
        fondoNegro.GetComponent<Image>().raycastTarget = false;
    }
    /// <summary>
    /// Gives the same outcome as a finished Unity Ads view in HandleAdResult; the id argument is
    /// not used.
    /// </summary>
    private void callback_name(string id) {
        extraLifePanel.GetComponent<TransitionMoveTraget>().TransitionOut();
        fondoNegro.GetComponent<TransitionFade>().TransitionOut();
        this.Respawn();
        lifes = lifes - 1;
    }
}
