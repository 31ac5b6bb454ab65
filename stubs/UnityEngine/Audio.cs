// Stands in for Unity's AudioSource, AudioClip and Resources: Unity is not on these machines.
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		bool paused;

		public bool isPlaying { get; private set; }

		// The clip of the last PlayOneShot, for the player to show.
		public AudioClip oneShotClip { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			paused = false;
		}

		public void Pause ()
		{
			if (isPlaying) {
				isPlaying = false;
				paused = true;
			}
		}

		public void UnPause ()
		{
			if (paused)
				Play ();
		}

		public void Stop ()
		{
			isPlaying = false;
			paused = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			// A null clip is skipped silently here, whereas Unity logs an error.
			if (clip != null)
				oneShotClip = clip;
		}
	}

	public static class Resources
	{
		static readonly string[] audioFiles = { ".wav", ".ogg", ".mp3" };

		// An asset of a Resources folder of the game's data, by its path without extension; null where there is none.
		public static Object Load (string path)
		{
			// Finds only .wav, .ogg and .mp3 files on disk and always returns an AudioClip, unlike
			// Unity, which loads any asset type.
			string file = Path.Combine (Application.dataPath, "Resources", path);
			string found = audioFiles.Select (extension => file + extension).FirstOrDefault (File.Exists);
			return found == null ? null : new AudioClip { name = Path.GetFileNameWithoutExtension (found) };
		}
	}
}
