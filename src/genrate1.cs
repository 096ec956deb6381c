/*
 * Keeps the first gridPointCount of 200 slots filled with randomly chosen point prefabs placed
 * along a diagonal line. Their positions are rewritten every frame, and any objects in later slots
 * are destroyed.
 */
using UnityEngine;
public class genrate1 : MonoBehaviour {
	public GameObject[] point;
	public GameObject parent;

	public GameObject[] points1;
	
	public int gridPointCount = 12;
	public float startX1 = -2.51f, startY1 = -2.86f;
	public float stepX1 = 0.47f, stepY1 = -0.468f;
	public string pname = "point";
	// Use this for initialization
	void Start () 
	{
		points1 = new GameObject[200];
	}
	// Update is called once per frame
	void Update () 
	{
		for(int i = 0; i < points1.Length; i++)
		{
			
			if(i < gridPointCount)
			{
				if(points1[i] == null)
				{
					// The int Random range excludes the upper bound, so any prefab index can be
					// picked.
					points1[i] = Instantiate(point[Random.RandomRange(0, point.Length)], Vector3.zero, Quaternion.identity) as GameObject;
					points1[i].transform.parent = parent.transform;
					
					Vector3 position = points1[i].transform.position;
					position.z = transform.position.z;
					points1[i].transform.position = position;
					points1[i].name = pname + (i + 1);
				}
				Vector3 pos = points1[i].transform.position;
				// Example: slot 2 lands at x = -2.51 + 2 × 0.47 = -1.57 and y = -2.86 + 2 × -0.468
				// = -3.796.
				pos.x = startX1 + i * stepX1;
				points1[i].transform.position = pos;
				
				pos = points1[i].transform.position;
				pos.y = startY1 + i * stepY1;
				points1[i].transform.position = pos;
			}
			else
			{
				if(points1[i] != null)
					Destroy(points1[i]);
			}
		}
	}
}
