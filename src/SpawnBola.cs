/*
 * Keeps the field stocked with objects tagged Bola: once a second it counts them and creates
 * enough copies of the bola prefab to bring the total back to 400, each at a random spot with a
 * random sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnBola : MonoBehaviour {
    private GameObject bolaInstantiated;
    public GameObject bola;
    public GameObject[] bolaCount;
    private Vector3 pos;
    private float coordX;
    private float coordY;
    public Sprite[] spritesBola;
    
    private void Start() {
        StartCoroutine(Spawn());
    }

    private void Update() {
    }

    private IEnumerator Spawn() {
        while (true) {
            bolaCount = GameObject.FindGameObjectsWithTag("Bola");
            // Starting at the current count creates exactly the shortfall; for example, 380 found
            // gives 20 new ones. New copies are counted only if the prefab carries the Bola tag.
            for (int a = bolaCount.Length; a < 400; a++) {
                coordX = Random.Range(-35f, 35f);
                coordY = Random.Range(-35f, 35f);
                // Positions fall in a 70 by 70 square around the origin at z = 1.
                pos = new Vector3(coordX, coordY, 1);
                bolaInstantiated = Instantiate(bola, pos, Quaternion.identity);
                // The integer Range excludes its upper bound, so the index is always valid,
                // provided spritesBola is not empty.
                int randomIndexBola = Random.Range(0, spritesBola.Length);
                bolaInstantiated.gameObject.GetComponent<SpriteRenderer>().sprite = spritesBola[randomIndexBola];
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
