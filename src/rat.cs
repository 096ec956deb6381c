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
			float vel = ((float)(bird.camobj.transform.position.x) - (float)(transform.position.x) + (float)(X)) ;
			Vector2 tempVect = rigidbody2D.velocity;
			tempVect.x = vel;
			rigidbody2D.velocity = tempVect;
			// Only the sign of the follow speed survives, so the rat always moves at speed 3.
			// Mathf.Sign(0) is 1, so zero counts as rightward.
			float direction = Mathf.Sign((float)(rigidbody2D.velocity.x)) * 3;
			tempVect = rigidbody2D.velocity;
			tempVect.x = direction;
			rigidbody2D.velocity = tempVect;
			// Negative x scale when right of the spring, so the sprite faces it.
			if (!((float)(transform.position.x) <= (float)(bird.springPos.x))) {
				float scale = -Mathf.Abs((float)(transform.localScale.x));
				Vector3 tempVect1 = transform.localScale;
				tempVect1.x = scale;
				transform.localScale = tempVect1;
			} else {
				float scale1 = Mathf.Abs((float)(transform.localScale.x));
				Vector3 tempVect2 = transform.localScale;
				tempVect2.x = scale1;
				transform.localScale = tempVect2;
			}
		}
		if (Input.GetMouseButtonDown(0) && (bool)collider2D.OverlapPoint(new Vector2(cam.mX, cam.mY))) {
			this.MyOnMouseDown();
		}
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
			if (!((System.Object)(hit.collider) == (System.Object)(null)) && hit.collider.gameObject == gameObject) {
				this.MyOnMouseDown();
			}
		}
	}
	public virtual void MyOnMouseDown () {
		// Only kills while spring.started is set and the game is not paused.
		if ((spring.started && (float)(Time.timeScale) > (float)(0))) {
			dead = true;
			// Stops further taps and collisions, so gravityScale 3 drops it freely.
			this.collider2D.enabled = false;
			birddead.active = true;
			if ((System.Object)(birdobj) != (System.Object)(null)) {
				birdobj.active = false;
			}
			rigidbody2D.gravityScale = 3;
		}
	}
}
