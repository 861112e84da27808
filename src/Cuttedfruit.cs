/*
 * Spins a cut fruit piece randomly when it spawns, and on Kill spawns every prefab at its position
 * with a random rotation, launch velocity and spin.
 */
using UnityEngine;

public class Cuttedfruit : MonoBehaviour {
	
	public bool killed;
	public GameObject[] prefab;

	void Start () {
		GetComponent<Rigidbody>().AddTorque (Random.onUnitSphere*0.1f, ForceMode.Impulse);
	}
	
	public void Kill () {
		// Repeat calls return early, so each piece spawns its prefabs only once.
		if (killed) {
			return;
		}
		
		killed = true;
		
		for (int i = 0; i < prefab.Length; i++) {
			GameObject go = Instantiate(prefab[i], transform.position, Random.rotation);
			
			if (go.GetComponent<Rigidbody>()) {
				go.GetComponent<Rigidbody>().velocity = (Random.onUnitSphere + Vector3.up);
				go.GetComponent<Rigidbody>().AddTorque(Random.onUnitSphere*1.0f, ForceMode.Impulse);
			}
		}
	}
}
