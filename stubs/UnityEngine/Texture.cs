// Stand-in for the Unity engine: textures with their size and pixels.
using System;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14 }

	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public class Texture : Object
	{
		protected int mWidth;
		protected int mHeight;

		public virtual int width { get { return mWidth; } set { mWidth = value; } }
		public virtual int height { get { return mHeight; } set { mHeight = value; } }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
	}

	public class Texture2D : Texture
	{
		// Size of a blank placeholder that Resources.Load gives for a texture of the absent project.
		public const int BlankSize = 128;

		Color[] mPixels;

		public TextureFormat format;
		public bool applied;

		public Texture2D() : this(BlankSize, BlankSize) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			mWidth = width;
			mHeight = height;
			this.format = format;
		}

		public override int width { get { return mWidth; } set { } }
		public override int height { get { return mHeight; } set { } }

		Color[] Pixels
		{
			get
			{
				if (mPixels == null)
				{
					mPixels = new Color[mWidth * mHeight];
					Color blank = format == TextureFormat.RGB24 || format == TextureFormat.RGB565 ? Color.black : Color.clear;
					for (int i = 0; i < mPixels.Length; i++) mPixels[i] = blank;
				}
				return mPixels;
			}
		}

		Color Store(Color c)
		{
			if (format == TextureFormat.RGB24 || format == TextureFormat.RGB565) c.a = 1f;
			c.r = Mathf.Clamp01(c.r); c.g = Mathf.Clamp01(c.g); c.b = Mathf.Clamp01(c.b); c.a = Mathf.Clamp01(c.a);
			return c;
		}

		// Outside coordinates repeat, as with the default wrap mode.
		int Index(int x, int y)
		{
			if (wrapMode == TextureWrapMode.Clamp)
			{
				x = Mathf.Clamp(x, 0, mWidth - 1);
				y = Mathf.Clamp(y, 0, mHeight - 1);
			}
			else
			{
				x = ((x % mWidth) + mWidth) % mWidth;
				y = ((y % mHeight) + mHeight) % mHeight;
			}
			return y * mWidth + x;
		}

		public Color GetPixel(int x, int y) { return mWidth == 0 || mHeight == 0 ? Color.clear : Pixels[Index(x, y)]; }

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= mWidth || y >= mHeight) return;
			Pixels[y * mWidth + x] = Store(color);
		}

		public Color[] GetPixels() { return (Color[])Pixels.Clone(); }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > mWidth || y + blockHeight > mHeight)
				throw new ArgumentException("Texture rectangle is out of bounds");
			Color[] r = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(Pixels, (y + j) * mWidth + x, r, j * blockWidth, blockWidth);
			return r;
		}

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != mWidth * mHeight) throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data provided");
			for (int i = 0; i < colors.Length; i++) Pixels[i] = Store(colors[i]);
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			if (x < 0 || y < 0 || x + blockWidth > mWidth || y + blockHeight > mHeight)
				throw new ArgumentException("Texture rectangle is out of bounds");
			if (colors == null || colors.Length < blockWidth * blockHeight)
				throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data provided");
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					Pixels[(y + j) * mWidth + x + i] = Store(colors[j * blockWidth + i]);
		}

		public void Apply() { applied = true; }
		public void Apply(bool updateMipmaps) { applied = true; }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { applied = true; }

		public bool Resize(int width, int height)
		{
			mWidth = width;
			mHeight = height;
			mPixels = null;
			return true;
		}

		internal override Object Clone()
		{
			Texture2D t = (Texture2D)MemberwiseClone();
			if (mPixels != null) t.mPixels = (Color[])mPixels.Clone();
			return t;
		}
	}

	public class RenderTexture : Texture
	{
		public int depth;

		public RenderTexture(int width, int height, int depth)
		{
			mWidth = width;
			mHeight = height;
			this.depth = depth;
			name = "RenderTexture";
		}

		public bool Create() { return true; }
		public void Release() { }
	}
}
