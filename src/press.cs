/*
 * Keeps the Animation looping by replaying press1 whenever nothing is playing.
 */
using UnityEngine;

[System.Serializable()]
public class press : MonoBehaviour {
	public virtual void Start () {
	}
	public virtual void Update () {
		if (!animation.isPlaying) {
			animation.Play("press1");
		}
	}
}
