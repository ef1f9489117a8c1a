// Stand-in for the Unity engine (not Unity's code): Texture2D (with a real PNG encoder), RenderTexture, Rect, Sprite.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	/// <summary>A rectangle: x, y of its bottom-left corner, width, height.</summary>
	public struct Rect
	{
		public float x { get; set; }
		public float y { get; set; }
		public float width { get; set; }
		public float height { get; set; }

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>Base of the textures: the size in pixels.</summary>
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	/// <summary>
	/// A picture in memory: RGBA32 pixels, row 0 at the bottom. The parameterless constructor gives the
	/// blank 1x1 picture that stands for missing art.
	/// </summary>
	public class Texture2D : Texture
	{
		Color32[] mPixels;

		public Texture2D() : this(1, 1)
		{
		}

		/// <summary>A width x height texture, transparent black.</summary>
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			mPixels = new Color32[width * height];
		}

		/// <summary>
		/// Copies the source area of the active RenderTexture (the screen when none is active, which
		/// nothing draws: black) to this texture at destX, destY.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture active = RenderTexture.active;
			Color32 color = active != null ? (Color32)active.FillColor : (Color32)Color.black;
			int sourceWidth = active != null ? active.width : Screen.width;
			int sourceHeight = active != null ? active.height : Screen.height;
			int x0 = (int)source.x, y0 = (int)source.y;
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = x0 + x, sy = y0 + y, dx = destX + x, dy = destY + y;
					if (sx < 0 || sy < 0 || sx >= sourceWidth || sy >= sourceHeight)
						continue;
					if (dx < 0 || dy < 0 || dx >= width || dy >= height)
						continue;
					mPixels[dy * width + dx] = color;
				}
			}
		}

		/// <summary>Would upload the pixels to the graphics card; there is none, so nothing to do.</summary>
		public void Apply()
		{
		}

		/// <summary>The pixels as a PNG file (8-bit RGBA).</summary>
		public byte[] EncodeToPNG()
		{
			byte[] raw = new byte[height * (1 + width * 4)];
			int i = 0;
			for (int y = height - 1; y >= 0; y--)
			{
				raw[i++] = 0;
				for (int x = 0; x < width; x++)
				{
					Color32 c = mPixels[y * width + x];
					raw[i++] = c.r;
					raw[i++] = c.g;
					raw[i++] = c.b;
					raw[i++] = c.a;
				}
			}
			MemoryStream compressed = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
			{
				zlib.Write(raw, 0, raw.Length);
			}

			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			WriteInt(header, 0, width);
			WriteInt(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", compressed.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteChunk(Stream png, string type, byte[] data)
		{
			byte[] typeAndData = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, typeAndData, 0);
			Array.Copy(data, 0, typeAndData, 4, data.Length);
			byte[] number = new byte[4];
			WriteInt(number, 0, data.Length);
			png.Write(number, 0, 4);
			png.Write(typeAndData, 0, typeAndData.Length);
			WriteInt(number, 0, (int)Checksum.Crc32(typeAndData));
			png.Write(number, 0, 4);
		}

		/// <summary>Big-endian.</summary>
		static void WriteInt(byte[] buffer, int offset, int value)
		{
			buffer[offset] = (byte)(value >> 24);
			buffer[offset + 1] = (byte)(value >> 16);
			buffer[offset + 2] = (byte)(value >> 8);
			buffer[offset + 3] = (byte)value;
		}
	}

	/// <summary>CRC-32 (polynomial 0xEDB88320), as PNG chunks end with; Animator.StringToHash uses it too.</summary>
	internal static class Checksum
	{
		internal static uint Crc32(byte[] data)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1u) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
			}
			return crc ^ 0xFFFFFFFFu;
		}
	}

	/// <summary>A texture a camera renders into. Its content is one color: the stand-in camera only clears.</summary>
	public class RenderTexture : Texture
	{
		/// <summary>The render texture ReadPixels reads from; null for the screen.</summary>
		public static RenderTexture active { get; set; }

		internal Color FillColor = Color.clear;

		public RenderTexture() : this(1, 1, 0)
		{
		}

		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Fills the whole texture with color (Camera.Render does this with its background color).</summary>
		internal void Fill(Color color)
		{
			FillColor = color;
		}
	}

	/// <summary>A picture for the UI; the art is missing, so it is blank and known by its name.</summary>
	public class Sprite : Object
	{
	}
}
