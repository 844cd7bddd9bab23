/*
 * Decides when the menu starts whether to show a rating prompt, using counters kept in
 * PlayerPrefs, and shows it half a second later. Three checks each require Rate to be 0: a 1 in 10
 * chance once more than 12 games have been played, game 15 after a new top score, and game 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rate : MonoBehaviour
{
    public GameObject ratePanel;
    public GameObject fondoNegro;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt("Rate") == 0 && PlayerPrefs.GetInt("totalGames") > 12){
            // Range(0,10) returns 0 to 9, so the prompt has a 10% chance on each start that
            // qualifies.
            int numRandom = Random.Range(0,10);
            if(numRandom == 0){
                // Started by name, so this string must match the coroutine method's name exactly.
                StartCoroutine("PanelRate");

            }   
        }
        if(PlayerPrefs.GetInt("Rate") == 0 && PlayerPrefs.GetInt("NewTop") == 1 && PlayerPrefs.GetInt("totalGames") == 15){
                StartCoroutine("PanelRate");
                PlayerPrefs.SetInt("NewTop",0);

        }
        if(PlayerPrefs.GetInt("Rate") == 0 && PlayerPrefs.GetInt("totalGames") == 8){
                StartCoroutine("PanelRate");
            PlayerPrefs.SetInt("NewTop",0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
     IEnumerator PanelRate(){
        // After the half-second delay, it dims the background through Menu, then slides the panel
        // in and fades the backdrop in.
        yield return new WaitForSeconds(0.5f);
         GetComponent<Menu>().FondoNegroOn();
                ratePanel.transform.GetComponent<BeautifulTransitions.Scripts.Transitions.Components.GameObject.TransitionMoveTraget > ().TransitionIn();
        fondoNegro.transform.GetComponent<BeautifulTransitions.Scripts.Transitions.Components.GameObject.TransitionFade >().TransitionIn();
    } 
   
}
