/*
 * Ping-pongs the target object's horizontal texture offset back and forth through frames,
 * advancing one step at a time.
 */
using UnityEngine;

[System.Serializable()]
public class myanimator : MonoBehaviour {
	public float lastTime = 0.0f;
	public float updateTime = 0.1f;
	public int frames = 5;
	public int frame = 0;
	public int step = 1;
	public GameObject  @object;
	public virtual void Update () {
		// Steps only once more than updateTime seconds have passed since lastTime, which is reset
		// after each step.
		if (!(Time.time - lastTime <= updateTime)) {
			frame += step;
			if (frame == 0) {
				step = 1;
			}
			if (frame == frames - 1) {
				step = -1;
			}
			// Offset is frame/frames, e.g. frame 3 of 5 gives 0.6.
			float offset = 1.0f / frames * frame;
			Vector2 tempVect = @object.renderer.material.mainTextureOffset;
			tempVect.x = offset;
			@object.renderer.material.mainTextureOffset = tempVect;
			lastTime = Time.time;
		}
	}
}
