/*
 * Sits as a child of a stair point and starts 0.7 units lower while the parent's moved flag is
 * set. A click inside a box sized by localScale around its center raises it back by 0.7 and clears
 * the flag.
 */
using UnityEngine;

public class StepShifterY : MonoBehaviour {
	
	void Start () {
		GameObject point = this.transform.parent.gameObject;
		stairPoint s = point.GetComponent(typeof(stairPoint)) as stairPoint;
		if(s.moved == true)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y - 0.7f, transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
			if(cam.mX > transform.position.x - transform.localScale.x/2)
				if(cam.mX < transform.position.x + transform.localScale.x/2)
			 		if(cam.mY > transform.position.y - transform.localScale.y/2)
						if(cam.mY < transform.position.y + transform.localScale.y/2)
							MyOnMouseDown();	
	}
	
	public void MyOnMouseDown()
	{
		GameObject point = this.transform.parent.gameObject;
		stairPoint s = point.GetComponent(typeof(stairPoint)) as stairPoint;
	
		// The flag check keeps repeated clicks from raising it twice.
		if(s.moved == true)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y + 0.7f, transform.position.z);
			s.moved = false;
		}
	}
}
