/*
 * Controls a bird that waits until the shared springPos is below it, then flies toward the camera
 * object for flyTime seconds and afterwards dives at springPos. A click or touch on it while play
 * is running kills it and lets it fall.
 */
using UnityEngine;

public class bird : MonoBehaviour {

	static public GameObject  camobj;
	static public Vector3  springPos;
	
	public  bool  dead = false;
	public  float  appearTime;
	public  int  flyTime = 3;
	public  GameObject  aliveVisual ;
	public  GameObject  birddead ;
	public float X;
	public float Y;
	public bool started = false;
	public bool voron = false;
	static public GameObject  sound;
	public RaycastHit2D hit;
	
	void OnEnable () {
		appearTime = Time.time;
		rigidbody2D.gravityScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!started)
			if(springPos.y < transform.position.y)
			{
				started = true;
				appearTime = Time.time;
				if(voron && sound != null && spring.die == false)
					sound.audio.Play();
			}
		if(dead)
		{
		}
		else if(!started)
			rigidbody2D.velocity = Vector3.zero;
		
		else if(Time.time - appearTime < flyTime)
		{
			// This velocity is the offset to the camera object plus (X, Y), so the speed shrinks
			// as the bird closes in.
			rigidbody2D.velocity = camobj.transform.position - transform.position + new Vector3(X, Y, 0);
			if(transform.position.x > springPos.x)
			{
				Vector3 scale = transform.localScale;
				scale.x = -Mathf.Abs(scale.x);
				transform.localScale = scale;
			}
			else
			{
				Vector3 scale = transform.localScale;
				scale.x = Mathf.Abs(scale.x);
				transform.localScale = scale;
			}
		}
		else
		{
			// After flyTime it heads straight at springPos at a fixed speed of 3.
			rigidbody2D.velocity = springPos - transform.position;
			rigidbody2D.velocity = rigidbody2D.velocity.normalized;
			Vector2 velocity = rigidbody2D.velocity;
			velocity.x = velocity.x * 3;
			velocity.y = velocity.y * 3;
			rigidbody2D.velocity = velocity;
		}
	
		if(Input.touchCount>0)//обработка касаний
 		{
 			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Vector2 touchPoint = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
				// A zero-direction ray only reports a collider that contains the touch point.
				hit = Physics2D.Raycast(touchPoint, Vector2.zero);
				if(hit.collider != null && hit.collider.gameObject == this.gameObject)
					MyOnMouseDown();
			}
		}
		
		
	}
	
	void OnMouseDown()
	{
		MyOnMouseDown();
	}
	
	public void MyOnMouseDown()
	{
		if(spring.started == true && Time.timeScale > 0)
		{
			dead = true;
			// Turning the collider off stops further hits, and gravity 3 makes the body drop.
			collider2D.enabled = false;
			birddead.SetActive(true);
			aliveVisual.SetActive(false);
			rigidbody2D.gravityScale = 3;
		}		
	}
}
