/*
 * Holds one player's id, score, kill count and name, and picks the sprite shown for that player at
 * start. The object named exactly "player" is treated as the local player: it gets id 1 and the
 * username stored in PlayerPrefs. Its sprite comes from a one-game trial skin index if one is set,
 * or otherwise from the saved equipped-skin index. Every other player gets a random entry from the
 * skin array of the SkinManager on the object tagged GameManager. Score and kills are public and
 * are raised by other components, such as the weapon's collision handler, which adds the hit
 * reward to its owner's score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{

    /// <summary>
    /// Set to 1 only for the local player in Start; other players keep whatever value they already
    /// had.
    /// </summary>
    public int id;
    /// <summary>
    /// Raised by hit rewards, and read to size this player's weapon and to decide whether the
    /// camera widens when this player is hit.
    /// </summary>
    public int score;
    /// <summary>
    /// Incremented once per hit this player's weapon lands on another player.
    /// </summary>
    public int kills;
    /// <summary>
    /// Filled only for the local player, from PlayerPrefs.
    /// </summary>
    public string username;

    /// <summary>
    /// Found by tag at start and used here only to reach the SkinManager's skins array.
    /// </summary>
    GameObject gameManager;
    public GameObject corona;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("!! Player Start ====");
        // Looked up once at start. Every skin assignment below depends on this finding an object
        // that has a SkinManager.
        gameManager = GameObject.FindWithTag("GameManager");
        // The object name alone decides the branch: only the object named "player" reads the saved
        // name and skin settings; every other instance takes a random skin.
        if (gameObject.name == "player")
        {
            id = 1;
            // Reads the name stored under the Username key.
            username = PlayerPrefs.GetString("Username");

            // TrySkin holds a skin index to preview for a single game, and 0 means no trial is
            // pending. The trial wins over the equipped skin.
            if(PlayerPrefs.GetInt("TrySkin") != 0){
                // Uses the trial index directly as the position in the skins array.
                gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[PlayerPrefs.GetInt("TrySkin")];
                // Cleared right after use, so the next game start falls back to the equipped skin
                // in skinPlayer.
                PlayerPrefs.SetInt("TrySkin",0);
            }else{
                  // Each case i assigns skins[i], so the saved index maps straight onto the array.
                  // For example, skinPlayer 7 shows skins[7]. A saved value outside 0 to 22
                  // matches no case, and the sprite keeps whatever the scene gave it. An unset key
                  // reads as 0, which gives skins[0].
                  switch (PlayerPrefs.GetInt("skinPlayer"))
            {
                case 0:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[0];

                    }
                    break;
                case 1:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[1];
                    }
                    break;
                case 2:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[2];
                    }
                    break;
                case 3:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[3];
                    }
                    break;
                case 4:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[4];
                    }
                    break;
                case 5:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[5];
                    }
                    break;
                case 6:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[6];
                    }
                    break;
                case 7:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[7];
                    }
                    break;
                case 8:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[8];
                    }
                    break;
                case 9:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[9];
                    }
                    break;
                case 10:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[10];
                    }
                    break;
                case 11:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[11];
                    }
                    break;
                case 12:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[12];
                    }
                    break;
                case 13:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[13];
                    }
                    break;
                case 14:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[14];
                    }
                    break;
                case 15:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[15];
                    }
                    break;
                case 16:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[16];
                    }
                    break;
                case 17:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[17];
                    }
                    break;
                case 18:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[18];
                    }
                    break;
                case 19:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[19];
                    }
                    break;
                case 20:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[20];
                    }
                    break;
                case 21:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[21];
                    }
                    break;
                case 22:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[22];
                    }
                    break;
            }
            }
        
        }
        else
        {
            // With int arguments, Random.Range excludes the upper bound, so the roll runs from 0
            // to Length-1. Rolls of 0 to 22 hit the cases below, and any higher roll matches none
            // and leaves the scene's sprite in place.
            switch (Random.Range(0, gameManager.GetComponent<SkinManager>().skins.Length))
            {
                // Each case below sets the sprite from the skin array for that roll and then
                // breaks out, since C# does not allow falling through from a case that has
                // statements.
                case 0:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[0];
                    }
                    break;
                case 1:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[1];
                    }
                    break;
                case 2:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[2];
                    }
                    break;
                case 3:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[3];
                    }
                    break;
                case 4:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[4];
                    }
                    break;
                case 5:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[5];
                    }
                    break;
                case 6:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[6];
                    }
                    break;
                case 7:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[7];
                    }
                    break;
                case 8:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[8];
                    }
                    break;
                case 9:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[9];
                    }
                    break;
                case 10:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[10];
                    }
                    break;
                case 11:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[11];
                    }
                    break;
                case 12:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[0];
                    }
                    break;
                case 13:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[13];
                    }
                    break;
                case 14:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[14];
                    }
                    break;
                case 15:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[15];
                    }
                    break;
                case 16:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[16];
                    }
                    break;
                case 17:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[17];
                    }
                    break;
                case 18:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[18];
                    }
                    break;
                case 19:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[19];
                    }
                    break;
                case 20:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[20];
                    }
                    break;
                case 21:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[21];
                    }
                    break;
                case 22:
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = gameManager.GetComponent<SkinManager>().skins[22];
                    }
                    break;

            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

}
