/*
 * Builds a row of stair points from a placeholder cube's width and, once the spring has started,
 * scrolls them sideways like a conveyor. OnEnable creates and chains the points. Update moves them
 * each frame and sends any point past local x 0 to the far end, relinking it as the chain's tail.
 */
using UnityEngine;

public class Moving : MonoBehaviour {
	public float scrollSpeed = -2;
	public GameObject pointPrefab;
	public int lastpoint;
	
	public GameObject firstPoint = null;
	public GameObject firstStepArround = null;
	public GameObject nextPoint;

	public int stairCount;
	public GameObject[] points;
	public stairPoint[] stairPoints;

	public float stepX = 1.5f;
	public GameObject cube;
	public float length;
	public spring spr;
	void OnEnable () 
	{
		length = cube.transform.localScale.x;
		Destroy(cube);
		// Example: a cube 10 wide with stepX 1.5 gives 6 points at local x 0, 1.5, … 7.5, and the
		// leftover width gets no point.
		stairCount = (int)(length / stepX);
		points = new GameObject[stairCount];	
		stairPoints = new stairPoint[stairCount];	
		for(int i = 0; i < stairCount; i++)
		{
			points[i] = Instantiate(pointPrefab, new Vector3(0,0,0), this.transform.rotation) as GameObject;
			points[i].transform.parent = transform;
			Vector3 point = points[i].transform.localPosition;
			point.x = i * stepX;
			points[i].transform.localPosition = point;
		
			point = points[i].transform.localPosition;
			point.y = 0;
			points[i].transform.localPosition = point;
			
			points[i].name = "point" + i;
			
			stairPoints[i] = points[i].GetComponent(typeof(stairPoint)) as stairPoint;
			stairPoints[i].rotat = Mathf.Tan(transform.rotation.eulerAngles.z * Mathf.Deg2Rad);
			stairPoints[i].moving = true;
		}
		for(int i = 0; i < stairCount; i++)
		{
			// The last point links out to the external nextPoint, which later always becomes the
			// link of whichever point is the tail.
			if(i != stairCount - 1)
				stairPoints[i].nextPoint = points[i + 1];
			else
				stairPoints[i].nextPoint = nextPoint;
		}
		
		
		firstPoint = points[0];
		
		// firstPoint becomes the point nearest in world x to firstStepArround. Without it, the
		// second point is used.
		if(firstStepArround != null)
		{
			for(int i = 1; i < stairCount; i++)
			{
				if(Mathf.Abs(firstStepArround.transform.position.x - firstPoint.transform.position.x) >
					Mathf.Abs(firstStepArround.transform.position.x - points[i].transform.position.x))
				{
					firstPoint = points[i];	
				}
			}
		}
		else
		{
			firstPoint = points[1];
		}
		lastpoint = stairCount - 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(spring.started == true)
		{
			for(int i = 0; i < stairCount; i++)
			{
				Vector3 point = points[i].transform.localPosition;
				point.x = points[i].transform.localPosition.x + scrollSpeed * Time.deltaTime;
				points[i].transform.localPosition = point;
				if(points[i].transform.localPosition.x >= 0)
					continue;
			
				// The spring gets a copy left at the old spot, so its target does not jump to the
				// far end with the point.
				if(spr.nowPoint == points[i])
				{
					GameObject copy = Instantiate(points[i], points[i].transform.position, points[i].transform.rotation) as GameObject;
					spr.nowPoint = copy;
				}
				if(spr.nextPoint == points[i])
				{
					GameObject copy = Instantiate(points[i], points[i].transform.position, points[i].transform.rotation) as GameObject;
					spr.nextPoint = copy;
				}
			
				// Points recycle in index order, so the previous index (wrapping to the last) is
				// the current tail.
				int previous = i - 1;
				if(previous < 0)
					previous = stairCount - 1;
				point = points[i].transform.localPosition;
				point.x = points[previous].transform.localPosition.x + stepX;
				points[i].transform.localPosition = point;
			
				if(firstStepArround != null)
				{
					firstPoint = points[0];
					for(int j = 1; j < stairCount; j++)
					{
						if(Mathf.Abs(firstStepArround.transform.position.x - firstPoint.transform.position.x) >
							Mathf.Abs(firstStepArround.transform.position.x - points[j].transform.position.x))
						{
							firstPoint = points[j];	
						}
					}
				}
				else
				{
					firstPoint = (firstPoint.GetComponent(typeof(stairPoint)) as stairPoint).nextPoint;
				}
				
				// The old tail now leads to the recycled point, and lastpoint tracks the new tail.
				stairPoints[lastpoint].nextPoint = points[i];
				lastpoint = i;							
				stairPoints[i].nextPoint = nextPoint;
			}
		}
	}
}
