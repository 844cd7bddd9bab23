/*
 * Gives the object a random starting rotation, then moves it steadily along its own local axis.
 */
using UnityEngine;

/// <summary>
/// Randomly rotate GameObject then translate on defined axis.
/// </summary>
public class CFX_Demo_Translate : MonoBehaviour
{
	public float speed = 30;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;
	
	private Vector3 dir;
	
	void Start()
	{
		dir = new Vector3(UnityEngine.Random.Range(0f, 360), UnityEngine.Random.Range(0f, 360), UnityEngine.Random.Range(0f, 360));
		// Component-wise scaling keeps only the axes set in rotation; the default forward vector
		// leaves only Z random, from 0 to 360.
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}
	
	void Update()
	{
		// speed is in units per second along axis, in local space.
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
