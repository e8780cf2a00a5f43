// Stand-in for UnityEngine's audio, rendering, texture and screen types (Unity can't run here): they keep the values they are given; PNG files are real.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public static class Microphone
	{
		static readonly HashSet<string> recording = new HashSet<string>();
		public static string[] devices => new[] { "StandIn Microphone" };
		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			recording.Add(deviceName ?? "");
			return new AudioClip { name = "Microphone", length = lengthSec };
		}
		public static void End(string deviceName) { recording.Remove(deviceName ?? ""); }
		public static bool IsRecording(string deviceName) => recording.Contains(deviceName ?? "");
		// Answers a sample position past 0 while recording, as a real microphone soon would (callers wait for it).
		public static int GetPosition(string deviceName) => IsRecording(deviceName) ? 1 : 0;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() { }
		public Material(Material source)
		{
			if (source == null) return;
			foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
			mainTexture = source.mainTexture; mainTextureScale = source.mainTextureScale; name = source.name;
		}
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : (name == "_Color" ? Color.white : Color.clear);
		public void SetColor(string name, Color value) { colors[name] = value; }
	}

	public class Renderer : Component
	{
		Material mat;
		public bool enabled { get; set; } = true;
		public Material material { get => mat ??= new Material(); set => mat = value; }
		public int sortingOrder { get; set; }
		public Bounds bounds { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();
		public float GetBlendShapeWeight(int index) => weights.TryGetValue(index, out var w) ? w : 0f;
		public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, ETC_RGB4 = 34 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = Math.Max(width, 0); this.height = Math.Max(height, 0); pixels = new Color[this.width * this.height];
		}
		internal void SetAll(int w, int h, Color[] px) { width = w; height = h; pixels = px; }
		public Color GetPixel(int x, int y)
		{
			if (width == 0 || height == 0) return Color.clear;
			x = Math.Clamp(x, 0, width - 1); y = Math.Clamp(y, 0, height - 1);
			return pixels[y * width + x];
		}
		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= width || y >= height) return;
			pixels[y * width + x] = color;
		}
		public Color[] GetPixels() => (Color[])pixels.Clone();
		public void SetPixels(Color[] colors)
		{
			if (colors == null) return;
			Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
		}
		/// <summary>
		/// Apply does nothing in this stub, while Unity uploads the edited pixels to the GPU; here
		/// SetPixel and SetPixels already change what GetPixels and EncodeToPNG read.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
		/// <summary>
		/// The rect and pixelsPerUnit are ignored, and pivot keeps the value as passed (normalized,
		/// such as 0.5, 0.5), unlike Unity, whose Sprite.pivot is given in pixels of the rect.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
			new Sprite { texture = texture, pivot = pivot };
	}

	public static class ImageConversion
	{
		static readonly uint[] crcTable = MakeCrcTable();
		static uint[] MakeCrcTable()
		{
			var t = new uint[256];
			for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[n] = c; }
			return t;
		}
		static uint Crc(byte[] data, int start, int len)
		{
			uint c = 0xFFFFFFFFu;
			for (int i = start; i < start + len; i++) c = crcTable[(c ^ data[i]) & 0xFF] ^ (c >> 8);
			return c ^ 0xFFFFFFFFu;
		}
		static void BE(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
		static uint ReadBE(byte[] b, int i) => (uint)(b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]);
		static void Chunk(Stream s, string type, byte[] data)
		{
			BE(s, (uint)data.Length);
			var buf = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) buf[i] = (byte)type[i];
			Array.Copy(data, 0, buf, 4, data.Length);
			s.Write(buf, 0, buf.Length);
			BE(s, Crc(buf, 0, buf.Length));
		}
		static byte B(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);

		// Real PNG: 8-bit RGBA, no filtering, rows top-down (Unity's row 0 is the bottom).
		public static byte[] EncodeToPNG(this Texture2D tex)
		{
			int w = tex.width, h = tex.height;
			var px = tex.GetPixels();
			var raw = new MemoryStream();
			for (int row = h - 1; row >= 0; row--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < w; x++) { var c = px[row * w + x]; raw.WriteByte(B(c.r)); raw.WriteByte(B(c.g)); raw.WriteByte(B(c.b)); raw.WriteByte(B(c.a)); }
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var ms = new MemoryStream();
			ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var ihdr = new MemoryStream();
			BE(ihdr, (uint)w); BE(ihdr, (uint)h); ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(ms, "IHDR", ihdr.ToArray());
			Chunk(ms, "IDAT", z.ToArray());
			Chunk(ms, "IEND", new byte[0]);
			return ms.ToArray();
		}

		/// <summary>
		/// markNonReadable is ignored and the texture stays readable, unlike Unity, where true
		/// frees the CPU copy of the pixels.
		/// </summary>
		public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable) => LoadImage(tex, data);

		// Reads PNG size (and pixels for 8-bit RGB/RGBA, non-interlaced) and JPEG size; other content leaves the texture alone.
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 137 && data[1] == 80 && data[2] == 78 && data[3] == 71) return LoadPng(tex, data);
			if (data[0] == 0xFF && data[1] == 0xD8) return LoadJpegSize(tex, data);
			return false;
		}

		static bool LoadPng(Texture2D tex, byte[] d)
		{
			int w = (int)ReadBE(d, 16), h = (int)ReadBE(d, 20);
			if (w <= 0 || h <= 0 || w > 16384 || h > 16384) return false;
			int depth = d[24], type = d[25], interlace = d[28];
			var px = new Color[w * h];
			tex.SetAll(w, h, px);
			int bpp = type == 6 ? 4 : type == 2 ? 3 : 0;
			// When true is returned here for a PNG that is not 8-bit, or is grey, paletted or
			// interlaced, the size is already set and every pixel is left as a default Color (all
			// zero), while Unity decodes such images.
			if (depth != 8 || bpp == 0 || interlace != 0) return true;
			try
			{
				var idat = new MemoryStream();
				for (int p = 8; p + 8 <= d.Length;)
				{
					int len = (int)ReadBE(d, p); string ct = System.Text.Encoding.ASCII.GetString(d, p + 4, 4);
					if (ct == "IDAT") idat.Write(d, p + 8, len);
					if (ct == "IEND") break;
					p += 12 + len;
				}
				idat.Position = 0;
				var raw = new MemoryStream();
				using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(raw);
				byte[] r = raw.ToArray();
				int stride = w * bpp;
				var prev = new byte[stride]; var cur = new byte[stride];
				for (int row = 0; row < h; row++)
				{
					int o = row * (stride + 1), f = r[o];
					for (int i = 0; i < stride; i++)
					{
						int a = i >= bpp ? cur[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0, x = r[o + 1 + i];
						if (f == 1) x += a;
						else if (f == 2) x += b;
						else if (f == 3) x += (a + b) / 2;
						else if (f == 4) { int pp = a + b - c, pa = Math.Abs(pp - a), pb = Math.Abs(pp - b), pc = Math.Abs(pp - c); x += pa <= pb && pa <= pc ? a : pb <= pc ? b : c; }
						cur[i] = (byte)x;
					}
					int y = h - 1 - row;
					for (int x = 0; x < w; x++)
						px[y * w + x] = new Color(cur[x * bpp] / 255f, cur[x * bpp + 1] / 255f, cur[x * bpp + 2] / 255f, bpp == 4 ? cur[x * bpp + 3] / 255f : 1f);
					var t = prev; prev = cur; cur = t;
				}
			}
			catch (Exception) { }
			return true;
		}

		static bool LoadJpegSize(Texture2D tex, byte[] d)
		{
			for (int p = 2; p + 9 < d.Length;)
			{
				if (d[p] != 0xFF) { p++; continue; }
				int m = d[p + 1], len = d[p + 2] << 8 | d[p + 3];
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
				{
					int h = d[p + 5] << 8 | d[p + 6], w = d[p + 7] << 8 | d[p + 8];
					// Only the size is read and the pixels stay default Color (all zero), while
					// Unity decodes the JPEG.
					tex.SetAll(w, h, new Color[w * h]);
					return true;
				}
				p += 2 + len;
			}
			return false;
		}
	}

	public struct CharacterInfo
	{
		public int index;
		public float width;
		public int size;
	}

	public class Font : Object
	{
		public const float Advance = 10f;
		public bool GetCharacterInfo(char ch, out CharacterInfo info) => GetCharacterInfo(ch, out info, 0, FontStyle.Normal);
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) => GetCharacterInfo(ch, out info, size, FontStyle.Normal);
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
		{
			// Every character reports width Advance and true, unlike Unity, which answers false
			// for a character not yet in the font texture.
			info = new CharacterInfo { index = ch, width = Advance, size = size };
			return true;
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public float characterSize { get; set; } = 1f;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
		/// <summary>
		/// Only Play and Stop are tracked, unlike Unity, where IsAlive stays true after Stop while
		/// emitted particles are still alive.
		/// </summary>
		public bool IsAlive() => isPlaying;
		public bool IsAlive(bool withChildren) => isPlaying;
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// These are settable here with fixed portrait defaults, while Unity's Screen.width and
		/// height are read-only and give the real display size.
		/// </summary>
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
		public static int sleepTimeout { get; set; }
	}

	public static class ScreenCapture
	{
		public static void CaptureScreenshot(string filename) => CaptureScreenshot(filename, 1);
		// As on mobile, the file goes under Application.persistentDataPath; writes a blank (black) screen-sized PNG.
		public static void CaptureScreenshot(string filename, int superSize)
		{
			try
			{
				string root = Application.persistentDataPath;
				string path = filename.StartsWith(root, StringComparison.Ordinal) ? filename : Path.Combine(root, filename.TrimStart('/', '\\'));
				string dir = Path.GetDirectoryName(path);
				if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
				int k = Math.Max(superSize, 1);
				var tex = new Texture2D(Screen.width * k, Screen.height * k);
				var px = new Color[tex.width * tex.height];
				for (int i = 0; i < px.Length; i++) px[i] = Color.black;
				tex.SetPixels(px);
				File.WriteAllBytes(path, tex.EncodeToPNG());
			}
			catch (Exception e) { Debug.Log("ScreenCapture failed: " + e.Message); }
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel => "StandIn";
	}
}
