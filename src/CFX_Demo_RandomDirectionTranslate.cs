using UnityEngine;

/// <summary>
/// Randomly rotate GameObject on X/Y/Z axis then translate.
/// </summary>
public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public float speed = 30;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;
	
	private Vector3 dir;
	
	void Start()
	{
		// All three components start in 0..360, so the normalized direction never has a negative
		// component.
		dir = new Vector3(UnityEngine.Random.Range(0f, 360), UnityEngine.Random.Range(0f, 360), UnityEngine.Random.Range(0f, 360)).normalized;
		// Scaling by axis happens after normalizing, so the result may not be unit length.
		dir.Scale(axis);
		dir += baseDir;
	}
	
	void Update()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		
		// Apply gravity if enabled in inspector.
		if(gravity)
		{
			// Gravity moves at a constant rate here and does not build up speed over time.
			transform.Translate(Physics.gravity * Time.deltaTime);
		}
	}
}
