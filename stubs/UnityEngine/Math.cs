// A stand-in for the Unity engine: vectors, rotations and the math helpers the scripts call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public Vector2 normalized
		{
			get
			{
				float length = (float)System.Math.Sqrt(x * x + y * y);
				// Only a length of exactly zero gives zero in this stub, while Unity also gives
				// zero for lengths below a small epsilon.
				return length > 0 ? new Vector2(x / length, y / length) : zero;
			}
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	// Kept as Euler angles in degrees, unlike Unity's four components.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(System.Math.PI / 180);
		public const float Rad2Deg = (float)(180 / System.Math.PI);

		public static float Abs(float f)
		{
			return System.Math.Abs(f);
		}

		public static float Sign(float f)
		{
			return f >= 0 ? 1 : -1;
		}

		public static float Sin(float f)
		{
			return (float)System.Math.Sin(f);
		}

		public static float Cos(float f)
		{
			return (float)System.Math.Cos(f);
		}

		public static float Tan(float f)
		{
			return (float)System.Math.Tan(f);
		}

		public static float Atan(float f)
		{
			return (float)System.Math.Atan(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// From min up to, not including, max.
		public static int RandomRange(int min, int max)
		{
			return random.Next(min, max);
		}
	}
}
