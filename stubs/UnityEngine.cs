// Stand-in for the Unity engine, which can't be had here: only what the scripts and the example call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 forward => new(0, 0, 1);
	public float magnitude => System.MathF.Sqrt(x * x + y * y + z * z);
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

// Kept as its Euler angles in degrees; turns a vector about z, then x, then y.
public struct Quaternion
{
	public Vector3 eulerAngles;
	public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new(x, y, z) };
	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Turn(ref v.x, ref v.y, q.eulerAngles.z);
		Turn(ref v.y, ref v.z, q.eulerAngles.x);
		Turn(ref v.z, ref v.x, q.eulerAngles.y);
		return v;
	}
	static void Turn(ref float a, ref float b, float degrees)
	{
		float r = degrees * System.MathF.PI / 180, c = System.MathF.Cos(r), s = System.MathF.Sin(r);
		(a, b) = (a * c - b * s, a * s + b * c);
	}
}

public class Transform
{
	public Vector3 position;
	public Quaternion rotation;
}

public class GameObject
{
	public string tag;
	public Transform transform = new();
	readonly List<Component> components = new();

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	// Calls the named method, private ones too, on each component that has it.
	public void SendMessage(string methodName, object value = null)
	{
		foreach (Component component in components)
			component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(component, value == null ? null : new[] { value });
	}
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }
public class Collider : Component { }

public class Camera : Component
{
	public static Camera main;
}

// Keeps the state last played and the look-at last set.
public class Animator : Component
{
	public string state;
	public float[] lookAtWeights;
	public Vector3 lookAtPosition;
	public void Play(string stateName) => state = stateName;
	public void SetLookAtWeight(params float[] weights) => lookAtWeights = weights;
	public void SetLookAtPosition(Vector3 position) => lookAtPosition = position;
}

public class AudioClip
{
	public string name;
}

// Plays nothing: keeps the clip last played, and plays until the host clears isPlaying.
public class AudioSource : Component
{
	public AudioClip clip, played;
	public bool isPlaying;
	public void PlayOneShot(AudioClip oneShot) { played = oneShot; isPlaying = true; }
}

public static class Resources
{
	// The sound files are not in the source: a blank clip carrying the name asked for.
	public static T Load<T>(string path) where T : AudioClip, new() => new T { name = path };
}

public static class Random
{
	static readonly System.Random random = new();
	public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Time
{
	public static float deltaTime;
}
