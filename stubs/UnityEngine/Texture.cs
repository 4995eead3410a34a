// Stand-in for the Unity engine: textures with their size and pixels.
using System;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		protected int mWidth;
		protected int mHeight;

		public int width { get { return mWidth; } }
		public int height { get { return mHeight; } }
	}

	public class Texture2D : Texture
	{
		// Size of a blank placeholder that Resources.Load gives for a texture of the absent project.
		public const int BlankSize = 128;

		Color[] mPixels;

		public TextureFormat format;

		internal Texture2D() : this(BlankSize, BlankSize, TextureFormat.RGBA32, false) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			mWidth = width;
			mHeight = height;
			this.format = format;
		}

		Color[] Pixels
		{
			get
			{
				if (mPixels == null)
				{
					mPixels = new Color[mWidth * mHeight];
					Color blank = format == TextureFormat.RGB24 ? Color.black : Color.clear;
					for (int i = 0; i < mPixels.Length; i++) mPixels[i] = blank;
				}
				return mPixels;
			}
		}

		Color Store(Color c)
		{
			if (format == TextureFormat.RGB24) c.a = 1f;
			c.r = Mathf.Clamp01(c.r); c.g = Mathf.Clamp01(c.g); c.b = Mathf.Clamp01(c.b); c.a = Mathf.Clamp01(c.a);
			return c;
		}

		// Outside coordinates repeat, as with the default wrap mode.
		int Index(int x, int y)
		{
			x = ((x % mWidth) + mWidth) % mWidth;
			y = ((y % mHeight) + mHeight) % mHeight;
			return y * mWidth + x;
		}

		public Color GetPixel(int x, int y) { return mWidth == 0 || mHeight == 0 ? Color.clear : Pixels[Index(x, y)]; }

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= mWidth || y >= mHeight) return;
			Pixels[y * mWidth + x] = Store(color);
		}

		/// <summary>
		/// Apply does nothing in this stub; in Unity it uploads the changed pixels to the graphics
		/// card.
		/// </summary>
		public void Apply() { }
	}

	public class RenderTexture : Texture
	{
		/// <summary>
		/// depth is ignored here; Unity uses it for the depth buffer bits.
		/// </summary>
		public RenderTexture(int width, int height, int depth)
		{
			mWidth = width;
			mHeight = height;
			name = "RenderTexture";
		}
	}
}
