// A stand-in for the Unity engine: input, time, and the host's frame loop. The host sets Input
// and Time; a click or a touch lasts one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool clicked;
		public static Touch[] touches = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && clicked;
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Host
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		// Empties the scene and sets input and time back, as a newly loaded scene has them.
		public static void NewScene()
		{
			GameObject.scene.Clear();
			touching.Clear();
			Input.mousePosition = Vector3.zero;
			Input.clicked = false;
			Input.touches = new Touch[0];
			Time.time = 0;
			Time.deltaTime = 0.02f;
			Time.timeScale = 1;
		}

		// One frame: OnEnable then Start for components that have not begun, OnMouseDown for a
		// click on a collider, Update, then OnTriggerEnter2D for colliders that begin to overlap.
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			List<Component> fresh = new List<Component>();
			foreach (GameObject gameObject in GameObject.scene)
			{
				foreach (Component component in gameObject.components)
				{
					if (gameObject.active && !component.begun)
						fresh.Add(component);
				}
			}
			foreach (Component component in fresh)
			{
				component.begun = true;
				component.Send("OnEnable");
			}
			foreach (Component component in fresh)
				component.Send("Start");
			if (Input.clicked)
			{
				Collider2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
				if (hit != null)
					hit.gameObject.Send("OnMouseDown");
			}
			foreach (GameObject gameObject in GameObject.scene.ToArray())
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					if (gameObject.active && component.begun)
						component.Send("Update");
				}
			}
			List<Collider2D> colliders = Physics2D.Colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in colliders)
			{
				foreach (Collider2D b in colliders)
				{
					if (a != b && a.Overlaps(b.transform.position, b.transform.localScale))
					{
						now.Add((a, b));
						if (!touching.Contains((a, b)))
							a.gameObject.Send("OnTriggerEnter2D", b);
					}
				}
			}
			touching = now;
			Input.clicked = false;
			Input.touches = new Touch[0];
		}
	}
}
