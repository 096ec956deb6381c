/*
 * Walks the object at fixed speed toward bird.camobj's x plus X, faces it by bird.springPos, and
 * kills it on click or tap.
 */
using UnityEngine;

[System.Serializable()]
public class rat : MonoBehaviour {
	public bool dead = false;
	
	
	public GameObject birdobj = null;
	public GameObject birddead = null;
	
	public float X = 0;
	public float Y = 0;
	public bool started = false;
	public virtual void OnEnable () {
	}
	public virtual void Update () {
		if (dead) {
		} else {
			Vector2 velocity = rigidbody2D.velocity;
			velocity.x = bird.camobj.transform.position.x - transform.position.x + X;
			rigidbody2D.velocity = velocity;
			// Only the direction of the gap survives: speed is always 3, and a zero gap moves
			// right since Sign(0) is 1.
			float direction = Mathf.Sign(rigidbody2D.velocity.x) * 3;
			velocity = rigidbody2D.velocity;
			velocity.x = direction;
			rigidbody2D.velocity = velocity;
			// Mirrors the sprite to face left when right of bird.springPos.
			if (!(transform.position.x <= bird.springPos.x)) {
				Vector3 scale = transform.localScale;
				scale.x = -Mathf.Abs(transform.localScale.x);
				transform.localScale = scale;
			} else {
				Vector3 scale = transform.localScale;
				scale.x = Mathf.Abs(transform.localScale.x);
				transform.localScale = scale;
			}
		}
		// Mouse clicks inside the collider and touches whose raycast hits this object both go to
		// MyOnMouseDown.
		if (Input.GetMouseButtonDown(0) && collider2D.OverlapPoint(new Vector2(cam.mX, cam.mY))) {
			this.MyOnMouseDown();
		}
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
			if (hit.collider != null && hit.collider.gameObject == gameObject) {
				this.MyOnMouseDown();
			}
		}
	}
	public virtual void MyOnMouseDown () {
		// Ignored before spring.started or while time is paused; disabling the collider blocks
		// further hits, and gravity 3 makes the body fall.
		if (spring.started && Time.timeScale > 0) {
			dead = true;
			this.collider2D.enabled = false;
			birddead.active = true;
			if (birdobj != null) {
				birdobj.active = false;
			}
			rigidbody2D.gravityScale = 3;
		}
	}
}
