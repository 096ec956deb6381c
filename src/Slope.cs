/*
 * Tilts a platform to the slope angK and lays a chain of stair points along it when enabled. Each
 * point links to the next, and the last links to the external nextPoint.
 */
using UnityEngine;

public class Slope : MonoBehaviour {
	public float length = 50;
	public float angK = -2;
	public float ang;	
	public GameObject platform;
	public GameObject pointPrefab;
	
	public GameObject firstPoint = null;
	public GameObject nextPoint;
	
	void  OnEnable () 
	{
		ang = Mathf.Atan(angK);
		platform.transform.localScale = new Vector3(length + 1, platform.transform.localScale.y, platform.transform.localScale.z);
		platform.transform.localRotation = Quaternion.identity;
		// The bar, one unit longer than length, is rotated by ang and then shifted half its length
		// along the slope and half a unit across it.
		platform.transform.RotateAroundLocal(Vector3.forward, ang);
		platform.transform.localPosition = new Vector3 (platform.transform.localPosition.x -
		                                                (length * Mathf.Cos(ang) / 2 * Mathf.Sign(angK) - Mathf.Sin(ang) / 2), 
														 platform.transform.localPosition.y, 
														 platform.transform.localPosition.z);
		platform.transform.localPosition = new Vector3 (platform.transform.localPosition.x, 
														platform.transform.localPosition.y -
														(length * Mathf.Sin(ang) * Mathf.Sign(angK) / 2 + Mathf.Cos(ang) / 2), 
														  platform.transform.localPosition.z);
		int i;
		int count;
		// Example: length 50 and angK -2 give cos(ang) about 0.447, so 52 × 0.447 / 2 ≈ 11.6,
		// which truncates to 11 points.
		count = (int) (Mathf.Abs((length + 2) * Mathf.Cos(ang)) / 2);
		GameObject[] points;
		points = new GameObject[count];
		for(i = 0; i < count; i++)
		{
			// Each point sits 2 units further in x, toward the side given by the sign of -angK,
			// and angK times that step in y. With angK -2 the steps are +2 in x and -4 in y.
			points[i] = Instantiate(pointPrefab, 
									new Vector3 (transform.position.x + i * 2 * Mathf.Sign(-angK),
												 transform.position.y + i * 2 * angK * Mathf.Sign(-angK), 
												 transform.position.z), 
									Quaternion.identity) as GameObject;
			points[i].name = "point" + i;							
			points[i].transform.parent = transform;
			if(i != 0)
			{
				stairPoint point = points[i - 1].GetComponent(typeof(stairPoint)) as stairPoint;
				point.nextPoint = points[i];
			}
			stairPoint point1 = points[i].GetComponent(typeof(stairPoint)) as stairPoint;
			point1.rotat = angK;
			point1.canGoFast = true;
		}
		firstPoint = points[0];
		stairPoint point2 = points[count - 1].GetComponent(typeof(stairPoint)) as stairPoint;
		point2.nextPoint = nextPoint;
	}
}
