/*
 * Shared drawing helpers: standard bitmaps loaded on first use, and a nine-slice stretch that
 * scales a bordered pattern to any size. There are also per-pixel gray and white-alpha filters,
 * and colored copies of the cover image. DrawBorders and GetColoredPattern keep their results in
 * static dictionaries, emptied wholesale once they grow past five entries. Callers therefore share
 * the cached bitmaps. StdCover is itself built through ToAlphaWhite and feeds GetColoredPattern.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using GarteTo.Framework.Drawing;
#pragma warning disable 1591

namespace GarteTo.Framework.Controls
{
	class GraphicProcessor
	{
		/// <summary>
		/// Filled on first access to the matching property; StdHighlight and StdCheckImage can also
		/// be replaced through their setters.
		/// </summary>
		private static Bitmap stdBack;
		private static Bitmap stdLightBack;
		private static Bitmap stdDarkBack;
		private static Bitmap stdCheckBack;
		private static Bitmap stdCover;
		private static Bitmap stdHighlight;
		private static Bitmap stdCheckImage;

		public static Bitmap StdBack
		{
			get 
			{
				if (stdBack == null)
					stdBack = Resources.back; 
				return stdBack;
			}
		}

		public static Bitmap StdLightBack
		{
			get 
			{
				if (stdLightBack == null)
					stdLightBack = Resources.lightBack;
				return stdLightBack;
			}
		}
		
		public static Bitmap StdDarkBack
		{
			get 
			{
				if (stdDarkBack == null)
					stdDarkBack = Resources.darkBack;
				return stdDarkBack;
			}
		}

		public static Bitmap StdCheckBack
		{
		  get 
		  {
		    if (stdCheckBack == null)
		      stdCheckBack = Resources.checkBack;
		    return stdCheckBack;
		  }
		}

		public static Bitmap StdCover
		{
			get 
			{
				if (stdCover == null)
					stdCover = ToAlphaWhite(Resources.alpha);
				return stdCover;
			}
		}

		public static Bitmap StdHighlight
		{
			get
			{
				if (stdHighlight == null)
					stdHighlight = Resources.highlightBack;
				return stdHighlight;
			}
			set { stdHighlight = value; }
		}

		public static Bitmap StdCheckImage
		{
			get
			{
				if (stdCheckImage == null)
					stdCheckImage = Resources.checkImage;
				return stdCheckImage;
			}
			set { stdCheckImage = value; }
		}
		
		/// <summary>
		/// The outer key is the pattern bitmap, the inner key the requested output size.
		/// </summary>
		static Dictionary<Bitmap, Dictionary<Size, Bitmap>> bordersCache;

		private static void AddToCache(Bitmap pattern, Size size, Bitmap result)
		{
			if(bordersCache == null)
			    bordersCache = new Dictionary<Bitmap, Dictionary<Size, Bitmap>>();

			if(!bordersCache.ContainsKey(pattern))
			    bordersCache.Add(pattern, new Dictionary<Size, Bitmap>());

			if(!bordersCache[pattern].ContainsKey(size))
			{
				// Holds up to six sizes per pattern: adding a seventh first empties that pattern's
				// whole inner cache.
				if (bordersCache[pattern].Count > 5)
					bordersCache[pattern].Clear();

				bordersCache[pattern].Add(size, result);
			}
		}

		private static Bitmap GetFromCache(Bitmap pattern, Size size)
		{
		   if(bordersCache == null)
		      bordersCache = new Dictionary<Bitmap, Dictionary<Size, Bitmap>>();

		   if (!bordersCache.ContainsKey(pattern))
		      return null;

		   if (!bordersCache[pattern].ContainsKey(size))
		      return null;

		   return bordersCache[pattern][size];
		}
	   
		public static Bitmap DrawBorders(Bitmap pattern, Rectangle inners, Size size)
		{
		   // Locking on the pattern serializes calls that share it. The lock covers both the cache
		   // lookup and the SetResolution change made to the pattern below.
		   lock (pattern)
		   {
		      var bmp = GetFromCache(pattern, size);
			  
		      if (bmp != null)
			      return bmp;

			  bmp = new Bitmap(size.Width, size.Height);
			  
			  
			  #region rect rect rect rect rect rect rect rect rect rect rect rect rect rect rect rect rect 

			  // Nine source regions in pattern coordinates: corners outside inners, edges beside
			  // it, and inners itself as the center.
			  var tl1 = new Rectangle(0, 0, inners.X, inners.Y);
			  var tc1 = new Rectangle(inners.X, 0, inners.Width, inners.Y);
			  var tr1 = new Rectangle(inners.X + inners.Width, 0, pattern.Width - (inners.X + inners.Width), inners.Y);
			  
			  var ml1 = new Rectangle(0, inners.Y, inners.X, inners.Height);
			  var mc1 = new Rectangle(inners.X, inners.Y, inners.Width, inners.Height);
			  var mr1 = new Rectangle(inners.X + inners.Width, inners.Y, pattern.Width - (inners.X + inners.Width), inners.Height);
			  
			  var bl1 = new Rectangle(0, inners.Y + inners.Height, inners.X, pattern.Height - (inners.Y + inners.Height));
			  var bc1 = new Rectangle(inners.X, inners.Y + inners.Height, inners.Width, pattern.Height - (inners.Y + inners.Height));
			  var br1 = new Rectangle(inners.X + inners.Width, inners.Y + inners.Height, pattern.Width - (inners.X + inners.Width), pattern.Height - (inners.Y + inners.Height));

			  // The center grows by the difference between output and pattern size, while the
			  // borders keep their thickness. E.g. pattern 100x60, inners (10,10,80,40) and size
			  // 200x100 give a 180x80 center at (10,10). The 80x10 top edge then stretches to
			  // 180x10, and the 10x10 corners copy unchanged.
			  var newInners = new Rectangle(inners.Location, new Size(bmp.Width - (pattern.Width - inners.Width), bmp.Height - (pattern.Height - inners.Height)));
			  inners = newInners;
			  
			  var tl = new Rectangle(0, 0, inners.X, inners.Y);
			  var tc = new Rectangle(inners.X, 0, inners.Width, inners.Y);
			  var tr = new Rectangle(inners.X + inners.Width, 0, bmp.Width - (inners.X + inners.Width), inners.Y);
			  
			  var ml = new Rectangle(0, inners.Y, inners.X, inners.Height);
			  var mc = new Rectangle(inners.X, inners.Y, inners.Width, inners.Height);
			  var mr = new Rectangle(inners.X + inners.Width, inners.Y, bmp.Width - (inners.X + inners.Width), inners.Height);

			  var bl = new Rectangle(0, inners.Y + inners.Height, inners.X, bmp.Height - (inners.Y + inners.Height));
			  var bc = new Rectangle(inners.X, inners.Y + inners.Height, inners.Width, bmp.Height - (inners.Y + inners.Height));
			  var br = new Rectangle(inners.X + inners.Width, inners.Y + inners.Height, bmp.Width - (inners.X + inners.Width), bmp.Height - (inners.Y + inners.Height));

			  #endregion
			  
			  var grph = Graphics.FromImage(bmp);
			  grph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
			 
			  // Both bitmaps take the drawing surface's DPI before the pixel-unit copies.
			  pattern.SetResolution(grph.DpiX, grph.DpiY);
			  bmp.SetResolution(grph.DpiX, grph.DpiY);
			  
			  // Each DrawImage scales one source region onto its matching destination region.
			  grph.DrawImage(pattern, mc, mc1, GraphicsUnit.Pixel);
			  grph.DrawImage(pattern, ml, ml1, GraphicsUnit.Pixel);
			  grph.DrawImage(pattern, mr, mr1, GraphicsUnit.Pixel);
			  grph.DrawImage(pattern, tc, tc1, GraphicsUnit.Pixel);
			  grph.DrawImage(pattern, bc, bc1, GraphicsUnit.Pixel);
			  grph.DrawImage(pattern, tl, tl1, GraphicsUnit.Pixel);
			  grph.DrawImage(pattern, tr, tr1, GraphicsUnit.Pixel);
			  grph.DrawImage(pattern, bl, bl1, GraphicsUnit.Pixel);
			  grph.DrawImage(pattern, br, br1, GraphicsUnit.Pixel);
			  
			  AddToCache(pattern, size, bmp);
			  
			  return bmp;
		   }
		}
		
		public static Bitmap MakeImageGray(Bitmap bmp)
		{
			var result = new Bitmap(bmp);
			for (int i = 0; i < bmp.Width; i++)
			{
				for (int j = 0; j < bmp.Height; j++)
				{
					Color c = bmp.GetPixel(i, j);
					
					// Channel average brightened by 50 and capped, with alpha kept. E.g.
					// (100,150,200) gives 200, while (250,250,250) gives 300, capped to 255.
					int x = (((int) c.R + c.G + c.B)/3) + 50;

					if (x > 0xff)
						x = 0xff;
					
					Color col = Color.FromArgb(c.A, x, x, x);
					result.SetPixel(i, j, col);
				}
			}
			return result;
		}

		public static Bitmap ToAlphaWhite(Bitmap bmp)
		{
			var result = new Bitmap(bmp);
			for (int i = 0; i < bmp.Width; i++)
			{
				for (int j = 0; j < bmp.Height; j++)
				{
					Color c = bmp.GetPixel(i, j);

					// A white pixel whose alpha is the red channel times 2.5, turning the source's
					// brightness into opacity; e.g. red 80 gives alpha 200.
					Color col = Color.FromArgb((byte)(c.R * 2.5), 0xff, 0xff, 0xff);

					result.SetPixel(i, j, col);
				}
			}
			return result;
		}

		private static Dictionary<Color, Bitmap> colorCache;

		public static Bitmap GetColoredPattern(Color color)
		{
		   if(colorCache == null)
		   {
		      colorCache = new Dictionary<Color, Bitmap>();
		   }

		   if (colorCache.ContainsKey(color))
		      return colorCache[color];

		   // Like the borders cache, it holds up to six colors before being emptied.
		   if(colorCache.Count > 5)
		      colorCache.Clear();
		   
		   var result = new Bitmap(StdCover.Width, StdCover.Height);
		   var grph = Graphics.FromImage(result);
		   
		   // Solid color under the white-alpha cover, so opaque cover areas turn white and
		   // transparent ones show the plain color.
		   grph.FillRectangle(new SolidBrush(color), 0, 0, StdCover.Width, StdCover.Height);
		   grph.DrawImage(StdCover, 0, 0);
		   
		   grph.Dispose();

		   colorCache.Add(color, result);

		   return result;
		}
   }
}
