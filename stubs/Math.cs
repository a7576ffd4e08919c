// Stand-in for the Unity engine: the vector, rotation and rectangle types that the scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t){
			t = Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
		public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v){ return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y){ this.x = x; this.y = y; z = 0; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		/// <summary>
		/// A vector shorter than 1e-5 is still divided by its length here, while Unity returns the
		/// zero vector for it.
		/// </summary>
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : this; } }
		public static float Dot(Vector3 a, Vector3 b){ return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b){ return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f){ return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator *(float f, Vector3 a){ return a * f; }
		public static Vector3 operator /(Vector3 a, float f){ return new Vector3(a.x / f, a.y / f, a.z / f); }
		public override string ToString(){ return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Degrees, applied as Unity does: z first, then x, then y.</summary>
		public static Quaternion Euler(Vector3 e){
			return Axis(new Vector3(0, 1, 0), e.y) * Axis(new Vector3(1, 0, 0), e.x) * Axis(new Vector3(0, 0, 1), e.z);
		}
		static Quaternion Axis(Vector3 axis, float degrees){
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}
		/// <summary>With the world's up as up, the turn is a heading and a pitch.</summary>
		public static Quaternion LookRotation(Vector3 forward){
			Vector3 f = forward.normalized;
			// A zero vector gives the identity rotation here with no message, while Unity also
			// logs a warning that the viewing vector is zero.
			return Euler(new Vector3((float)(-Math.Asin(Math.Clamp(f.y, -1, 1)) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0));
		}
		public static Quaternion Inverse(Quaternion q){ return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		static float Dot(Quaternion a, Quaternion b){ return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t){
			t = Math.Clamp(t, 0f, 1f);
			float s = Dot(a, b) < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
			float m = (float)Math.Sqrt(Dot(q, q));
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t){
			t = Math.Clamp(t, 0f, 1f);
			float d = Dot(a, b);
			if(d < 0){ b = new Quaternion(-b.x, -b.y, -b.z, -b.w); d = -d; }
			if(d > 0.9995f)
				return Lerp(a, b, t);
			double angle = Math.Acos(d);
			float ka = (float)(Math.Sin((1 - t) * angle) / Math.Sin(angle)), kb = (float)(Math.Sin(t * angle) / Math.Sin(angle));
			return new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
		}
		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v){
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p){ return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}
}
