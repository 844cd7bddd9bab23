using UnityEngine;

public class CheckPurchase : MonoBehaviour
{
    [SerializeField] GameObject[] WatchAdButtons = new GameObject[4];

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once ads are removed, every watch-ad button hides. All array slots must be assigned.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            for(int i = 0; i < WatchAdButtons.Length; i++)
            {
                WatchAdButtons[i].SetActive(false);
            }
        }
    }
}
