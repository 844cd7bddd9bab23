/*
 * Drives one skin button. Use equips the skin by saving numBoton as skinPlayer, and Update shows
 * the tick on whichever button matches the saved choice. Slot 12 behaves differently: its parent
 * is hidden while Skin12 is 0, and its coming-soon text is hidden once Skin12 is 1.
 */
using UnityEngine;

public class UseSkin : MonoBehaviour
{

    [SerializeField] private int numBoton;
    [SerializeField] private GameObject comingSoonText;
    [SerializeField] private GameObject tick;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (numBoton == 12 && PlayerPrefs.GetInt("Skin12") == 0)
        {
            // Hiding the parent takes this button and its siblings off screen until Skin12 is set.
            transform.parent.gameObject.SetActive(false);
        }
        if (numBoton == 12 && PlayerPrefs.GetInt("Skin12") == 1)
        {
            comingSoonText.SetActive(false);
        }
        if (PlayerPrefs.GetInt("skinPlayer") == numBoton)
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
        PlayerPrefs.SetInt("skinPlayer", numBoton);
    }
}
