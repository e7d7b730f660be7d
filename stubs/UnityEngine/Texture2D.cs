// Stand-in for Unity's Texture2D: a pixel array, shelf packing into an atlas, and PNG encoding.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine {
	/// <summary>
	/// Keeps a flat pixel array, packs other textures into it as a power-of-two atlas, and writes
	/// its pixels out as a PNG.
	/// </summary>
	public class Texture2D : Texture {
		// Row by row from the bottom left, as in Unity: pixels[y * width + x].
		private Color[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			this.pixels = new Color[Math.Max(0, width) * Math.Max(0, height)];
		}

		// Places every texture in this atlas (rows of textures, tallest first, `padding` pixels
		// apart), doubling the sides until they all fit; returns each one's rect in 0..1 units.
		public Rect[] PackTextures(Texture2D[] textures, int padding) {
			int count = textures.Length;
			int[] w = new int[count];
			int[] h = new int[count];
			Color[][] src = new Color[count][];
			int maxW = 1;
			int maxH = 1;
			for (int i = 0; i < count; i++) {
				Texture2D t = textures[i];
				w[i] = Math.Max(0, t.width);
				h[i] = Math.Max(0, t.height);
				src[i] = t.pixels;
				maxW = Math.Max(maxW, w[i]);
				maxH = Math.Max(maxH, h[i]);
			}
			int[] order = new int[count];
			for (int i = 0; i < count; i++) {
				order[i] = i;
			}
			Array.Sort(order, (a, b) => h[b] != h[a] ? h[b].CompareTo(h[a]) : a.CompareTo(b));

			int sideW = NextPowerOfTwo(maxW);
			int sideH = NextPowerOfTwo(maxH);
			int[] px = new int[count];
			int[] py = new int[count];
			// The sides double with no upper bound in this stub, unlike Unity, whose PackTextures
			// takes a maximum atlas size (2048 by default) and scales the textures down to fit
			// within it.
			while (!Place(order, w, h, padding, sideW, sideH, px, py)) {
				if (sideW <= sideH) {
					sideW *= 2;
				} else {
					sideH *= 2;
				}
			}

			width = sideW;
			height = sideH;
			pixels = new Color[sideW * sideH];
			Rect[] rects = new Rect[count];
			for (int i = 0; i < count; i++) {
				for (int y = 0; y < h[i]; y++) {
					for (int x = 0; x < w[i]; x++) {
						pixels[(py[i] + y) * sideW + px[i] + x] = src[i][y * w[i] + x];
					}
				}
				rects[i] = new Rect((float)px[i] / sideW, (float)py[i] / sideH, (float)w[i] / sideW, (float)h[i] / sideH);
			}
			return rects;
		}

		private static bool Place(int[] order, int[] w, int[] h, int padding, int sideW, int sideH, int[] px, int[] py) {
			int x = 0;
			int y = 0;
			int rowHeight = 0;
			foreach (int i in order) {
				if (x > 0 && x + w[i] > sideW) {
					x = 0;
					y += rowHeight + padding;
					rowHeight = 0;
				}
				if (x + w[i] > sideW || y + h[i] > sideH) {
					return false;
				}
				px[i] = x;
				py[i] = y;
				x += w[i] + padding;
				rowHeight = Math.Max(rowHeight, h[i]);
			}
			return true;
		}

		private static int NextPowerOfTwo(int n) {
			int p = 1;
			while (p < n) {
				p *= 2;
			}
			return p;
		}

		// An 8-bit RGBA PNG of the texture, top row first.
		public byte[] EncodeToPNG() {
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true)) {
				byte[] row = new byte[1 + width * 4];
				for (int y = height - 1; y >= 0; y--) {
					row[0] = 0;
					for (int x = 0; x < width; x++) {
						Color c = pixels[y * width + x];
						row[1 + x * 4] = ToByte(c.r);
						row[2 + x * 4] = ToByte(c.g);
						row[3 + x * 4] = ToByte(c.b);
						row[4 + x * 4] = ToByte(c.a);
					}
					z.Write(row, 0, row.Length);
				}
			}

			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			PutInt(header, 0, width);
			PutInt(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			header[10] = 0;
			header[11] = 0;
			header[12] = 0;
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", raw.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		private static byte ToByte(float v) {
			if (v <= 0f) {
				return 0;
			}
			if (v >= 1f) {
				return 255;
			}
			return (byte)Math.Round(v * 255f);
		}

		private static void PutInt(byte[] b, int at, int v) {
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		private static void WriteChunk(Stream s, string type, byte[] data) {
			byte[] buf = new byte[12 + data.Length];
			PutInt(buf, 0, data.Length);
			for (int i = 0; i < 4; i++) {
				buf[4 + i] = (byte)type[i];
			}
			Array.Copy(data, 0, buf, 8, data.Length);
			PutInt(buf, 8 + data.Length, (int)Crc(buf, 4, 4 + data.Length));
			s.Write(buf, 0, buf.Length);
		}

		private static uint[] crcTable;

		private static uint Crc(byte[] b, int start, int length) {
			if (crcTable == null) {
				uint[] table = new uint[256];
				for (uint n = 0; n < 256; n++) {
					uint c = n;
					for (int k = 0; k < 8; k++) {
						c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					}
					table[n] = c;
				}
				crcTable = table;
			}
			uint crc = 0xFFFFFFFFu;
			for (int i = start; i < start + length; i++) {
				crc = crcTable[(crc ^ b[i]) & 0xFF] ^ (crc >> 8);
			}
			return crc ^ 0xFFFFFFFFu;
		}
	}
}
