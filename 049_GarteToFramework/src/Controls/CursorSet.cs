/*
 * A single shared holder of hand cursors, created on first access: a fixed Grab cursor, plus
 * grabbed-image cursors built on demand and cached.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
#pragma warning disable 1591

namespace GarteTo.Framework.Controls
{
	public class CursorSet
	{
		 Dictionary<Image, Cursor> grabbedCache;
	
		public Cursor Grab { get; set; }

		public Cursor GetGrabbed(Image image)
		{
		  if(grabbedCache == null)
		    grabbedCache = new Dictionary<Image, Cursor>();

		  Cursor res;
		  if(grabbedCache.ContainsKey(image))
		  {
		     return grabbedCache[image];
		  }

		  // Copies the image and draws the grabbed overlay on it, centered and shifted 5 pixels
		  // right and down; the cache key is the image instance.
		  var pattern1 = new Bitmap(image);
		  var grph = Graphics.FromImage(pattern1);
		  grph.DrawImage(Resources.grabbed, ((pattern1.Width - Resources.grabbed.Width)/2 + 5), ((pattern1.Height - Resources.grabbed.Height)/2 + 5));
		  grph.Dispose();

		  res = new Cursor(pattern1.GetHicon());

		  grabbedCache.Add(image, res);

		  return res;
		}

		private static CursorSet _singleton;

		public static CursorSet Instance
		{
			get 
			{
				if (_singleton == null)
					_singleton = new CursorSet();
				return _singleton;
			}
		}

		private CursorSet()
		{
			Grab = new Cursor(Resources.grab.GetHicon());
		}
	}
}
