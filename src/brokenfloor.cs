/*
 * Destroys itself on a click within 0.8 of its scale on each side of its center, which is a box
 * 1.6 times its scale.
 */
using UnityEngine;

public class brokenfloor : MonoBehaviour {
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
			if(cam.mX > transform.position.x - transform.localScale.x*0.8f)
				if(cam.mX < transform.position.x + transform.localScale.x*0.8f)
			 		if(cam.mY > transform.position.y - transform.localScale.y * 0.8f)
						if(cam.mY < transform.position.y + transform.localScale.y * 0.8f)
							Destroy(this.gameObject);	
	}
}
