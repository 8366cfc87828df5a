/*
 * Cleans up a finished particle effect. Every half second it checks whether the system or any of
 * its children is still alive, then deactivates or destroys the object and stops polling.
 */
using System.Collections;

using UnityEngine;

[RequireComponent (typeof (ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }
	
    IEnumerator CheckIfAlive ()
    {
        while(true) {
            yield return new WaitForSeconds(0.5f);
            if(GetComponent<ParticleSystem>().IsAlive(true) == false){
                if(OnlyDeactivate) {
                	gameObject.SetActive(false);
            	} else {
                	Destroy(gameObject);
            	}
            	break;
            }
        } 
    }	
}
