using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource[] audios;
    // Start is called before the first frame update
    void Start()
    {
        audios = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
    }

    // Update is called once per frame
    void Update()
    {
        // "Sound" set to 1 means muted; any other value, including the unset 0, unmutes every
        // collected source on every frame.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            foreach (AudioSource audioSource in audios)
            {
                audioSource.mute = true;
            }
        }
        else
        {
            foreach (AudioSource audioSource in audios)
            {
                audioSource.mute = false;
            }
        }
    }
}
