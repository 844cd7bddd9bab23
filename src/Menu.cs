/*
 * Main menu controller wired to UI buttons. Start and MenuPrincipal show the main panel, hide the
 * skins panel and hide a fixed set of option objects found by name. Start also restores the saved
 * username, the sound icon and the coupon-unlocked skin 12. Sound toggles the "Sound" key that
 * AudioManager reads, where 1 mutes every audio source. Several handlers call static methods on an
 * Android Java class to load banner or native ads, which requires the Android player. Coupon reads
 * typed text and unlocks skins by writing PlayerPrefs flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{

    [SerializeField] GameObject menuPrincipal;
    [SerializeField] GameObject menuSkins;
    [SerializeField] Text usernameText;
    [SerializeField] Text inputfieldText;
    [SerializeField] Image fondoNegro;
    [SerializeField] Image soundBoton;
    public Sprite soundOn;
    public Sprite soundOff;
    [SerializeField] GameObject skin12Boton;
    [SerializeField] GameObject skin12Candado;
    [SerializeField] GameObject skin12Panel;
    [SerializeField] Text skin12Nombre;
    [SerializeField] AudioSource couponYes;
    [SerializeField] AudioSource couponNo;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("!! Menu Start =======");
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.SetInt("Rate", 1);

        menuSkins.SetActive(false);
        menuPrincipal.SetActive(true);
        // The name is restored only when a non-empty one is saved. The InputField is found as a
        // parent of the username Text.
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("Username"))){ usernameText.gameObject.GetComponentInParent<InputField>().text = PlayerPrefs.GetString("Username"); }

        // Skin 12 is unlocked only by coupon, and its panel, button and label are scene objects,
        // so they are set up again on every load.
        if (PlayerPrefs.GetInt("Skin12") == 1)
        {
            skin12Panel.SetActive(true);
            skin12Boton.SetActive(true);
            skin12Candado.SetActive(false);
            skin12Nombre.text = "Roto2";
        }

        //icono music
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            // Sound 0 means audio on, which is also the default when the key is missing, because
            // GetInt returns 0.
            soundBoton.sprite = soundOn;
        }
        else
        {
            soundBoton.sprite = soundOff;
        }

        // -- 隐藏一些gameobject ==
        GameObject.Find("Boton Rate").SetActive(false);
        // Find returns null for missing or inactive objects. Unlike the ?. calls in MenuPrincipal,
        // these calls throw in that case, so each named object must exist and be active when Start
        // runs.
        GameObject.Find("InputField").SetActive(false);
        GameObject.Find("No Ads").SetActive(false);
        GameObject.Find("Boton Privacy Policy").SetActive(false);
        GameObject.Find("Twitter").SetActive(false);
        GameObject.Find("Instagram").SetActive(false);
        GameObject.Find("YouTube").SetActive(false);
        GameObject.Find("CUPON").SetActive(false);
        // Transform.Find resolves a path under menuPrincipal and can reach inactive children. Zero
        // scale hides the Rate button without deactivating it.
        if (menuPrincipal.transform.Find("OPCIONES/Panel/Boton Rate"))
        {
            menuPrincipal.transform.Find("OPCIONES/Panel/Boton Rate").localScale = Vector3.zero;                               // 隐藏5顆星
            Debug.Log("!! Menu Start =1111======");
        }
        Debug.Log("!! end Menu Start =======");
        // -- 隐藏一些gameobject ==
    }

    // Update is called once per frame
    void Update()
    {

    }

    //進入單人模式
    public void Play()
    {
        Debug.Log("!! Menu Play =============");
        PlayerPrefs.SetString("Username", "你");
        // The offline game scene is loaded by name, so it must be included in the build's scene
        // list.
        SceneManager.LoadScene("PartidaOffline");
    }



    public void MenuPrincipal()
    {
        Debug.Log("!! Menu MenuPrincipal =========");
        // -- 設置Banner State ======
        AndroidJavaClass javaClass = new AndroidJavaClass("org.roid.sharp.ILBridge");
        int flag = javaClass.CallStatic<int>("getMediaFlag");
        // The banner call is made only when the Java side reports a nonzero flag.
        if (flag != 0)
        {
            javaClass.CallStatic("mediaLoadBanner", false);
        }
        // -- 設置Banner State ======

        menuPrincipal.SetActive(true);
        // The option objects must be found after menuPrincipal is active, because Find skips
        // inactive objects.
        menuSkins.SetActive(false);
        //隐藏opciones
        GameObject.Find("Boton Rate")?.SetActive(false);
        GameObject.Find("InputField")?.SetActive(false);
        GameObject.Find("No Ads")?.SetActive(false);
        GameObject.Find("Boton Privacy Policy")?.SetActive(false);
        GameObject.Find("Twitter")?.SetActive(false);
        GameObject.Find("Instagram")?.SetActive(false);
        GameObject.Find("YouTube")?.SetActive(false);
        GameObject.Find("CUPON")?.SetActive(false);
        GameObject.Find("Boton Rate")?.SetActive(false);                 // 隐藏5顆星

        if (menuPrincipal.transform.Find("OPCIONES/Panel/Boton Rate"))
        {
            menuPrincipal.transform.Find("OPCIONES/Panel/Boton Rate").localScale = Vector3.zero;                               // 隐藏5顆星
        }
    }


    public void MenuSkins()
    {
        Debug.Log("!! Menu MenuSkins =========");
        menuPrincipal.SetActive(false);
        menuSkins.SetActive(true);
        // -- 設置Banner State ======
        AndroidJavaClass javaClass = new AndroidJavaClass("org.roid.sharp.ILBridge");
        int flag = javaClass.CallStatic<int>("getMediaFlag");
        if (flag != 0)
        {
            javaClass.CallStatic("mediaLoadBanner", false);
        }
        // Integer Random.Range excludes its maximum, so it returns 0 to 9, and values below 2 give
        // a 20% chance per visit.
        if (Random.Range(0, 10) < 2)
        {
            javaClass.CallStatic("mediaLoadNative");
        }
        // -- 設置Banner State ======
    }



    //Mute the sound
    public void Sound()
    {
        Debug.Log("!! Menu Sound =========");
        // Each press flips the key between 0 and 1 and swaps the icon to match, so the icon
        // matches what Start shows on the next load.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            soundBoton.sprite = soundOff;
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
            soundBoton.sprite = soundOn;
        }
    }




    //Go to the url of the privacy policy
    public void PrivacyPolicy()
    {
        Application.OpenURL("https://www.freeprivacypolicy.com/privacy/view/EXAMPLE_POLICY_ID");
    }




    public void Rate()
    {
    }

    public void Twitter()
    {
        Application.OpenURL("https://twitter.com/studio_example");
    }

    public void Instagram()
    {
        Application.OpenURL("https://instagram.com/studio.example");
    }

    public void YouTube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    public void Coupon()
    {
        Debug.Log("!! Menu Coupon ====");
        // The whole typed text is compared exactly, with no trimming and with case sensitivity.
        var coupon = inputfieldText.gameObject.GetComponentInParent<InputField>().text;
        switch (coupon)
        {
            case "FC288":
                // This code unlocks skin 12 and updates its UI immediately, because no BuySkin
                // button covers that skin.
                couponYes.Play();
                PlayerPrefs.SetInt("Skin12", 1);
                skin12Panel.gameObject.SetActive(true);
                skin12Boton.gameObject.SetActive(true);
                skin12Candado.gameObject.SetActive(false);
                skin12Nombre.text = "Roto2";
                break;
            case "2808":
                // Only flags are written here, with no sound. BuySkin buttons react to them on
                // their next Update.
                PlayerPrefs.SetInt("Skin5", 1);
                PlayerPrefs.SetInt("Skin6", 1);
                PlayerPrefs.SetInt("Skin7", 1);
                PlayerPrefs.SetInt("Skin8", 1);
                PlayerPrefs.SetInt("Skin9", 1);
                PlayerPrefs.SetInt("Skin10", 1);
                PlayerPrefs.SetInt("Skin11", 1);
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
                break;
            default:
                couponNo.Play();
                break;
        }
    }

    public void FondoNegroOn()
    {
        Debug.Log("!! Menu FondoNegroOn ====");
        // When raycastTarget is true, the black background image catches clicks and blocks the UI
        // behind it; FondoNegroOff releases it.
        fondoNegro.raycastTarget = true;
        // Values 0 to 9 with a threshold of 5 give a 50% chance of loading a native ad.
        if (Random.Range(0, 10) < 5)
        {
            AndroidJavaClass javaClass = new AndroidJavaClass("org.roid.sharp.ILBridge");
            javaClass.CallStatic("mediaLoadNative");
        }
    }
    public void FondoNegroOff()
    {
        fondoNegro.raycastTarget = false;
    }

    // -- 顯示 所有物件 ======
    // --- 遍歷子物體 ---
    private void OnShowChild(Transform parent)
    {
        // The walk is depth-first: each child is logged, then its own children are walked through
        // the recursive call before its next sibling.
        for (int i = 0; i < parent.childCount; i++)
        {
            Debug.Log("!!父对象的名字是" + parent.name + "子对象的名字是" + parent.GetChild(i).name);
            // 如果还想访问子物体的子类, 那就递归调用这个函数 OnShowChild --- 
            this.OnShowChild(parent.GetChild(i));
        }
    }

    // --- 遍歷字體 ---
    private void OnShowText(Transform parent)
    {
        // Without includeInactive, inactive texts are skipped. The parent's own Text, if any, is
        // included.
        Text[] textList = parent.GetComponentsInChildren<Text>();
        for(int i=0; i< textList.Length; i++)
        {
            Debug.Log("!!字体父对象的名字是：" + textList[i].transform.parent.name + "字体的名字是：" + textList[i].transform.name + "字体是"+ textList[i].text );
        }
    }





}
