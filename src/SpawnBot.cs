/*
 * Places 29 copies of the bot prefab at scene start, at random points in [-30, 30] on each axis
 * and away from the origin.
 */
using UnityEngine;

public class SpawnBot : MonoBehaviour {
    public GameObject bot;
    private Vector3 pos;
    private float coordX;
    private float coordY;
    private int numBots = 29;
    
    private void Start() {
        for(int a = 0;  a < numBots;  a++) {
            CoordX();
            CoordY();
            pos = new Vector3(coordX, coordY, 0);
            Instantiate(bot, pos, Quaternion.identity);
        }
    }

    private void Update() {
    }
    private void CoordX() {
        coordX = Random.Range(-30f, 30f);
        // Values within 5 of zero are drawn again, so every bot ends up with both |x| and |y| of
        // at least 5.
        if (coordX > -5 && coordX < 5) {
            CoordX();
        }
    }
    private void CoordY() {
        coordY = Random.Range(-30f, 30f);
        if (coordY > -5 && coordY < 5) {
            CoordY();
        }
    }
}
