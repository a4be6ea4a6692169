// Stand-in for the Unity engine's media (AudioClip, AudioSource, Sprite, SpriteRenderer, Animator,
// Texture2D, WWW). There is no sound card or renderer here: sources only keep their state, the
// screen reads as blank pixels; PNG coding is real (StbImageSharp, StbImageWriteSharp).
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		/// <summary>A blank placeholder clip of the given length.</summary>
		public AudioClip (string name, float length = 1)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop, playOnAwake = true;
		public float volume = 1;
		bool playing;
		float startedAt;

		public bool isPlaying {
			get { return playing && clip != null && (loop || Time.unscaledTime - startedAt < clip.length); }
		}

		public void Play ()
		{
			playing = true;
			startedAt = Time.unscaledTime;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class Sprite : Object
	{
		public Bounds bounds;

		/// <summary>A blank placeholder sprite of the given size in world units.</summary>
		public Sprite (string name, float width = 1, float height = 1)
		{
			this.name = name;
			bounds = new Bounds (Vector3.zero, new Vector3 (width, height, 0));
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	/// <summary>No animation is played here.</summary>
	public class Animator : Behaviour
	{
		public void SetTrigger (string name)
		{
		}
	}

	public class Texture2D : Object
	{
		public int width, height;
		internal byte[] pixels;

		public Texture2D (int width, int height)
		{
			Resize (width, height);
		}

		void Resize (int w, int h)
		{
			width = w;
			height = h;
			pixels = new byte[w * h * 4];
		}

		/// <summary>Reads the screen: blank (opaque black), as nothing is rendered.</summary>
		public void ReadPixels (Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height && y + destY < height; y++)
				for (int x = 0; x < (int)source.width && x + destX < width; x++)
					pixels[((y + destY) * width + x + destX) * 4 + 3] = 255;
		}

		public void Apply ()
		{
		}

		public byte[] EncodeToPNG ()
		{
			using (var stream = new MemoryStream ()) {
				new StbImageWriteSharp.ImageWriter ().WritePng (pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
				return stream.ToArray ();
			}
		}

		internal bool LoadImage (byte[] data)
		{
			try {
				var image = StbImageSharp.ImageResult.FromMemory (data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				Resize (image.Width, image.Height);
				pixels = image.Data;
				return true;
			} catch (Exception) {
				return false;
			}
		}
	}

	/// <summary>Reads a file:// or http(s) address at once; error holds why it could not.</summary>
	public class WWW
	{
		public string url, error;
		public byte[] bytes;

		public WWW (string url)
		{
			this.url = url;
			try {
				if (url.StartsWith ("file://", StringComparison.OrdinalIgnoreCase))
					bytes = File.ReadAllBytes (url.Substring (7));
				else
					using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) })
						bytes = client.GetByteArrayAsync (url).GetAwaiter ().GetResult ();
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public void LoadImageIntoTexture (Texture2D tex)
		{
			if (bytes == null || !tex.LoadImage (bytes)) Debug.Log ("WWW: " + url + " is not an image");
		}
	}
}
