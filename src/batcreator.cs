/*
 * Once a Coil-tagged collider enters this trigger, spawns the prefab offset by (X, Y) and destroys
 * itself.
 */
using UnityEngine;

public class batcreator : MonoBehaviour {

	public GameObject  @object;
	public float X = 0;
	public float Y = 0;
	
	
	
	void OnTriggerEnter2D (Collider2D other) {
		if(other.gameObject.CompareTag("Coil"))
		{
			Instantiate(@object, transform.position + new Vector3(X, Y, 0), @object.transform.rotation);
			Destroy(this.gameObject);
		}
	}
}
