/*
 * Empty component whose per-frame Update does nothing.
 */
using UnityEngine;

[System.Serializable()]
public class soundanim : MonoBehaviour {
	public virtual void Update () {
	}
}
