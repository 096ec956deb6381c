/*
 * Ping-pongs the target object's vertical texture offset through a strip of frames, advancing one
 * frame per updateTime seconds.
 */
using UnityEngine;

[System.Serializable()]
public class VerticalTextureScroller : MonoBehaviour {
	public float lastTime = 0.0f;
	public float updateTime = 0.1f;
	public int frames = 5;
	public int frame = 0;
	public int step = 1;
	public GameObject  @object;
	public virtual void Update () {
		if (!(Time.time - lastTime <= updateTime)) {
			frame += step;
			if (frame == 0) {
				step = 1;
			}
			if (frame == frames - 1) {
				step = -1;
			}
			// With frames 5, frame runs 1,2,3,4,3,2,1,0,1…, so the offset goes 0.2 up to 0.8 and
			// back.
			float offset = 1.0f / frames * frame;
			Vector2 tempVect = @object.renderer.material.mainTextureOffset;
			tempVect.y = offset;
			@object.renderer.material.mainTextureOffset = tempVect;
			lastTime = Time.time;
		}
	}
}
