// Engine stand-in: GUI elements, textures, materials and sound. Nothing is drawn or heard; the sound
// sources record what they played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour { }

	public sealed class GUITexture : GUIElement
	{
		public Texture texture;

		// A rect centred at the position, sized by the scale, both in screen fractions.
		public bool HitTest(Vector3 screenPosition)
		{
			if (!enabled || !gameObject.activeInHierarchy)
				return false;
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			float x = screenPosition.x / Screen.width, y = screenPosition.y / Screen.height;
			return Mathf.Abs(x - p.x) <= s.x / 2f && Mathf.Abs(y - p.y) <= s.y / 2f;
		}
	}

	public sealed class GUIText : GUIElement
	{
		public string text = string.Empty;
		public int fontSize;
	}

	public class Texture : Object { }

	// A blank placeholder.
	public sealed class Texture2D : Texture { }

	public sealed class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class AudioSource : Behaviour
	{
		// What every source played, in order: the clip's name and the volume asked for.
		public static List<string> PlayLog = new List<string>();

		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public float time;
		bool mPlaying;
		public bool isPlaying { get { return mPlaying; } }

		public void Play()
		{
			mPlaying = clip != null;
			if (clip != null)
				PlayLog.Add(clip.name + " " + volume.ToString("0.##"));
		}
		public void Pause() { mPlaying = false; }
		public void Stop()
		{
			mPlaying = false;
			time = 0f;
		}
		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
		{
			if (oneShot != null)
				PlayLog.Add(oneShot.name + " " + volumeScale.ToString("0.##"));
		}
	}
}
