/*
 * Gives each direct child a small tilt at start: a generator seeded with the child's instance ID
 * rotates it 0 to 4.99 degrees about its y, x and z axes.
 */
using UnityEngine;

public class Random_touch : MonoBehaviour {

	System.Random rand;

	void Start () {
		for (int i = 0; i < transform.childCount; i++)
		{
			rand = new System.Random(transform.GetChild(i).GetInstanceID());

			float rnd = rand.Next(500) / 100f; //generate unique random value based on feild object
			transform.GetChild(i).Rotate(Vector3.up * rnd);
			rnd = rand.Next(500) / 100f; 
			transform.GetChild(i).Rotate(Vector3.right * rnd);
			rnd = rand.Next(500) / 100f;
			transform.GetChild(i).Rotate(Vector3.forward * rnd);
		}
	}
	
	
}
