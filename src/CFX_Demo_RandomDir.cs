/*
 * Sets a random starting orientation, with each Euler angle drawn between its min and max values.
 */
using UnityEngine;

/// <summary>
/// Randomize X/Y/Z euler angles
/// </summary>
public class CFX_Demo_RandomDir : MonoBehaviour
{
	public Vector3 min = new Vector3(0, 0, 0);
	/// <summary>
	/// By default only the Y rotation is random, anywhere from 0 to 360 degrees.
	/// </summary>
	public Vector3 max = new Vector3(0, 360, 0);
	
	void Start()
	{
		transform.eulerAngles = new Vector3(UnityEngine.Random.Range(min.x, max.x), UnityEngine.Random.Range(min.y, max.y), UnityEngine.Random.Range(min.z, max.z));
	}
}
