// Stand-in for the Unity engine, not Unity's code: the plain types and the small static parts
// that the scripts in src/ call, written from those calls for the start in player/.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}
	public class Texture2D : Object {}
	public class Font : Object {}
	public class GUISkin : Object {}
	public class GUIStyle : Object
	{
		public Font font;
	}
	public class AudioClip : Object
	{
		public float length;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}

	public enum ScaleMode { StretchToFill }
	public enum ScreenOrientation { Portrait }
	public enum TouchPhase { Moved, Ended, Canceled }
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}
	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// The phone's screen; the start sets its size.
	public static class Screen
	{
		public static int width, height, sleepTimeout;
		public static ScreenOrientation orientation;
	}
	// Seconds since the start, moved on by the start's fixed step each frame.
	public static class Time
	{
		public static float time;
	}
	// The touches of this frame, handed in by the start.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
	}
	public static class Mathf
	{
		// .5 goes to the even number, as Unity's does.
		public static float Round(float f) { return (float) Math.Round(f, MidpointRounding.ToEven); }
	}
	public static class Application
	{
		// The scene asked for, switched to by the start at the end of the frame; -1 for none.
		public static int niveauDemande = -1;
		// There is no phone store to open: the address is kept for the start to print.
		public static string adresseOuverte;
		public static void LoadLevel(int niveau) { niveauDemande = niveau; }
		public static void OpenURL(string adresse) { adresseOuverte = adresse; }
	}

	public class MonoBehaviour
	{
		public AudioSource audio;
		// The coroutines under way, resumed by the start each frame after Update.
		public List<IEnumerator> coroutines = new List<IEnumerator>();
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add(routine);
		}
	}
}
