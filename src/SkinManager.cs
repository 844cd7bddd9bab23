/*
 * Holds the skin sprites, seven slots by default, and has no behavior of its own.
 */
using UnityEngine;

public class SkinManager : MonoBehaviour {
    public Sprite[] skins = new Sprite[7];
    
    private void Start() {
        
    }

    private void Update() {
        
    }
}
