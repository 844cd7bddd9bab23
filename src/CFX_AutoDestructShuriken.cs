using UnityEngine;
using System.Collections;

/// <summary>
/// Automatically destroy GameObject if there is no more particles alive in particle system.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		// Runs again on every enable, so an object that was only deactivated checks again when
		// reused.
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()
	{
		ParticleSystem ps = GetComponent<ParticleSystem>();
		
		while(true && ps != null)
		{
			// Polling every half second means removal trails the last particle by up to 0.5 s.
			yield return new WaitForSeconds(0.5f);
			// Passing true also counts particles in child systems.
			if(!ps.IsAlive(true))
			{
				if(OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
					break;
				}
				else
					Destroy(this.gameObject);
				break;
			}
		}
	}
}
