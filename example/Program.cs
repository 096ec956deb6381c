/*
 * Builds one of each game piece with Make and fills in the references a scene file would set. It
 * then drives thirty host frames of 0.15 seconds each, clicks on three of them, and prints the
 * state on every fifth frame.
 */
using UnityEngine;

// Plays Unity's part: builds a small scene from the game's classes, wired as a Unity scene would
// wire them, and runs frames through the stand-in's frame loop. The camera sits at the origin,
// so a click's screen point is its world point.
public static class Program
{
	/// <summary>
	/// Every object lies on the z = 0 plane. The listed components are added in the order given,
	/// after the Transform.
	/// </summary>
	static GameObject Make(string name, float x, float y, params System.Type[] components)
	{
		GameObject gameObject = new GameObject(name, components);
		gameObject.transform.position = new Vector3(x, y, 0);
		return gameObject;
	}

	public static void Main()
	{
		GameObject camera = Make("camera", 0, 0, typeof(Camera), typeof(cam));
		camera.tag = "MainCamera";
		spring player = Make("spring", 1, 1, typeof(spring)).GetComponent(typeof(spring)) as spring;

		Moving row = Make("row", 0, 0, typeof(Moving)).GetComponent(typeof(Moving)) as Moving;
		row.cube = Make("cube", 0, 0);
		row.cube.transform.localScale = new Vector3(6, 1, 1);
		row.pointPrefab = Make("pointPrefab", 0, -20, typeof(stairPoint));
		row.nextPoint = Make("end", 8, -2);
		row.spr = player;

		bird crow = Make("bird", 6, 4, typeof(Rigidbody2D), typeof(Collider2D), typeof(bird)).GetComponent(typeof(bird)) as bird;
		crow.aliveVisual = Make("birdAlive", 6, 4);
		crow.birddead = Make("birdDead", 6, 4);
		crow.birddead.SetActive(false);
		rat mouse = Make("rat", 9, -1, typeof(Rigidbody2D), typeof(Collider2D), typeof(rat)).GetComponent(typeof(rat)) as rat;
		mouse.birdobj = Make("ratAlive", 9, -1);
		mouse.birddead = Make("ratDead", 9, -1);
		mouse.birddead.SetActive(false);
		GameObject floor = Make("brokenfloor", -3, 0, typeof(brokenfloor));

		Vector3[] clicks = { new Vector3(0, 5, 0), new Vector3(-3, 0, 0), new Vector3(6, 4, 0) };
		// Thirty frames of 0.15 seconds bring Time.time to about 4.5.
		Time.deltaTime = 0.15f;
		for (int frame = 1; frame <= 30; frame++)
		{
			// frame % 10 == 5 picks frames 5, 15 and 25, and frame / 10 maps them to clicks 0, 1
			// and 2.
			bool click = frame % 10 == 5;
			if (click)
				Input.mousePosition = clicks[frame / 10];
			Input.clicked = click;
			Host.Frame();
			// row.points is read only after the first frame, once the host has run every Start, so
			// the spring's first Update runs with both of its points null.
			if (frame == 1)
			{
				player.nowPoint = row.points[0];
				player.nextPoint = row.points[1];
			}
			// Reports come on frames 5, 10, 15, 20, 25 and 30, and three of them fall on click
			// frames.
			if (frame % 5 != 0)
				continue;
			string points = "";
			foreach (GameObject point in row.points)
				points += point.name + " " + point.transform.localPosition.x.ToString("0.00") + "  ";
			string chain = row.firstPoint.name;
			// Follows nextPoint from the first point and stops at the first one that carries no
			// stairPoint, such as end, which was made with none.
			for (stairPoint point = row.firstPoint.GetComponent(typeof(stairPoint)) as stairPoint; point != null; point = point.nextPoint.GetComponent(typeof(stairPoint)) as stairPoint)
				chain += " > " + point.nextPoint.name;
			System.Console.WriteLine("frame " + frame + (click ? ", a click at " + Input.mousePosition.x + " " + Input.mousePosition.y : "") + ": " + points);
			System.Console.WriteLine("  chain: " + chain);
			// floor != null goes through Object's operator, so a destroyed floor prints False.
			System.Console.WriteLine("  bird velocity (" + crow.rigidbody2D.velocity.x.ToString("0.00") + ", " + crow.rigidbody2D.velocity.y.ToString("0.00") +
				") dead " + crow.dead + "; rat velocity " + mouse.rigidbody2D.velocity.x.ToString("0.00") + "; broken floor standing " + (floor != null));
		}
	}
}
