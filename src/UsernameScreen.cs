/*
 * Creates a floating name label for its owner and, every frame, keeps the label one unit above the
 * owner showing the owner's current username.
 */
using UnityEngine;

public class UsernameScreen : MonoBehaviour {
    [SerializeField] private GameObject textoPrefab;
    private GameObject textoName;

    private void Start() {
        textoName = Instantiate(textoPrefab, transform.position, Quaternion.identity);
    }

    private void Update() {
        textoName.transform.position = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z);
        // Needs a Player component on this object and a TextMeshPro inside the label prefab.
        textoName.gameObject.GetComponentInChildren<TMPro.TextMeshPro>().text = gameObject.GetComponent<Player>().username;
    }

    /// <summary>
    /// The label goes with its owner.
    /// </summary>
    private void OnDestroy() {
        Destroy(textoName);
    }
}
