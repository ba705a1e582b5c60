// Stand-in for the Unity engine, not Unity's code: the sound player and the resources, written
// from the calls of src/GestionLivre.cs. Nothing is heard: playback only follows Time.time.
using System;
using System.IO;

namespace UnityEngine
{
	public class AudioSource
	{
		AudioClip extrait;
		bool enlecture;
		float position;
		float depuis;
		public float volume = 1;

		// Setting the clip stops and rewinds.
		public AudioClip clip
		{
			get { return extrait; }
			set { extrait = value; enlecture = false; position = 0; }
		}
		public float time
		{
			get { Avancer(); return position; }
			set { Avancer(); position = value; }
		}
		public void Play()
		{
			Avancer();
			enlecture = extrait != null;
		}
		public void Pause()
		{
			Avancer();
			enlecture = false;
		}
		// While playing, the position follows Time.time; at the clip's end playback stops at 0.
		void Avancer()
		{
			if (enlecture)
			{
				position += Time.time - depuis;
				if (position >= extrait.length)
				{
					enlecture = false;
					position = 0;
				}
			}
			depuis = Time.time;
		}
	}

	public static class Resources
	{
		// Reads Resources/NAME.wav beside the program; the clip's length comes from its header.
		public static Object Load(string chemin)
		{
			string fichier = Path.Combine(AppContext.BaseDirectory, "Resources", chemin + ".wav");
			if (!File.Exists(fichier))
				return null;
			byte[] entete = new byte[44];
			using (FileStream flux = File.OpenRead(fichier))
				flux.ReadExactly(entete);
			// Canonical header: bytes per second at 28, size of the samples at 40.
			return new AudioClip { name = chemin, length = (float) BitConverter.ToInt32(entete, 40) / BitConverter.ToInt32(entete, 28) };
		}
		// Nothing is held to unload; a coroutine that yields this waits one frame.
		public static object UnloadUnusedAssets()
		{
			return null;
		}
	}
}
