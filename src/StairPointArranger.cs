/*
 * Gathers the children of every pointArrays object, sorts them by world height, then renames them
 * and chains them through stairPoint.nextPoint. It can also flag wide horizontal gaps and strip
 * each point's children.
 */
using UnityEngine;

public class StairPointArranger : MonoBehaviour {

	public GameObject[] pointArrays;
	public GameObject[] points;
	private int pointCount = 0;
	public bool deleteRed = false;
	public bool far = false;
	public float farStep = 1.5f;
	public bool reverse = false;
	// Use this for initialization
	void Start () 
	{
		// All collected children share this fixed buffer of 216 slots, and pointCount is how many
		// are filled.
		points = new GameObject[216];
		for(int i = 0; i < pointArrays.Length; i++)
		{
			foreach(Transform point in pointArrays[i].transform)
			{
				points[pointCount] = point.gameObject;
				pointCount++;
			}
		}
		
		// Bubble sort puts the highest point first by default, or the lowest first when reverse is
		// set.
		for(int i = 0; i < pointCount; i++)
		{
			for(int j = 0; j < pointCount - 1; j++)
			{
				if((reverse == false && points[j].transform.position.y < points[j + 1].transform.position.y) ||
				   (reverse == true && points[j].transform.position.y > points[j + 1].transform.position.y))
				{
					GameObject point = points[j];
					points[j] = points[j + 1];
					points[j + 1] = point;
		
				}
			}
		}
		for(int i = 0; i < pointCount; i++)
		{
			points[i].name = "point" + (i + 1);
			if(i < pointCount - 1)
			{
				stairPoint point = points[i].GetComponent(typeof(stairPoint)) as stairPoint;
				point.nextPoint = points[i + 1];
				
			}
			if(i > 0 && far == true)
			{
				stairPoint point = points[i].GetComponent(typeof(stairPoint)) as stairPoint;
				// A point is flagged far when its x differs from the point before it by more than
				// farStep (1.5 by default).
				if(Mathf.Abs(points[i].transform.position.x - points [i - 1].transform.position.x) > farStep)
					point.far = true;
			}
					
			foreach(Transform point in points[i].transform)
			{
				if(deleteRed)
				{
					Destroy(point.gameObject);
				}
			}
		}
	}
}
