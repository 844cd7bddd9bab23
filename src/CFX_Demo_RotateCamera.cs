using UnityEngine;

/// <summary>
/// Rotate camera around some object to show effect in environment.
/// </summary>
public class CFX_Demo_RotateCamera : MonoBehaviour
{
	public Transform rotationCenter;
	public float speed = 30;
	
	public static bool rotating = true;	// easy way for external scripts to disable the component
	
	// Update is called once per frame
	void Update()
	{
		if(rotating)
		{
			// Orbits the world up axis through rotationCenter at speed degrees per second.
			transform.RotateAround(rotationCenter.position, Vector3.up, speed * Time.deltaTime);
		}
	}
}
