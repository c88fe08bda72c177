// Stand-in for what Unity shows and plays (UnityEngine): sprites, the speaker and the animator
// print what a player would see and hear; GUI, Screen and textures go only as far as a full-screen
// overlay needs. Nothing is rendered.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	/// <summary>A placeholder picture, known by its name.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string name) { Engine.Print("animate " + gameObject.name + " " + name); }
	}

	/// <summary>
	/// The speaker: what a source plays is heard at the end of the frame, as the mixer would; a muted
	/// source is silent, and muting music that was heard prints that it went quiet.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		bool playing;
		bool restarted;
		bool heard;
		readonly List<AudioClip> shots = new List<AudioClip>();

		public void Play()
		{
			playing = true;
			restarted = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip == null) { Engine.Error("PlayOneShot was called with a null AudioClip."); return; }
			shots.Add(clip);
		}

		internal static void Flush()
		{
			foreach (AudioSource s in Engine.Objects().SelectMany(g => g.components.OfType<AudioSource>()).ToList())
			{
				if (s.destroyed) continue;
				if (!s.mute) foreach (AudioClip c in s.shots) Engine.Print("sound " + c.name);
				s.shots.Clear();
				bool audible = s.playing && s.clip != null && !s.mute;
				if (audible && (!s.heard || s.restarted)) Engine.Print("music " + s.clip.name);
				if (!audible && s.heard && s.mute) Engine.Print("music " + s.clip.name + " muted");
				s.heard = audible;
				s.restarted = false;
			}
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;

		/// <summary>Nothing is drawn: the host shows overlays by their level instead.</summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
