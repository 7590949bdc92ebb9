using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Drawing = System.Drawing;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Base class for controls drawn in a static and a dynamic layer.
	/// </summary>
	public abstract class Widget : System.Windows.Forms.Control
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Cached image of the static layer.
		/// </summary>
		private Bitmap staticLayer = null;


		/// <summary>
		/// Off-screen buffer that is composed and then copied to the screen.
		/// </summary>
		private Bitmap buffer = null;

		/// <summary>
		/// Set when the static layer has to be redrawn.
		/// </summary>
		private bool updateStatic = true;

		/// <summary>
		/// The default bevel has style None. WorkRectangle subtracts its margin from every side.
		/// </summary>
		private Bevel bevel = new Bevel(BevelStyle.None, false, false);

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}


		/// <summary>
		/// Every widget is drawn in two layers. The static layer holds the
		/// background, bevel and other parts that rarely change and is cached.
		/// The dynamic layer is drawn over it on every paint.
		/// </summary>
		protected Widget() 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Bevel property indicates the style of the edge lines. Changing this property causes the control to be redrawn.
		/// </summary>
		public Bevel Bevel
		{
			get 
			{
				return bevel;
			}
			set 
			{
				bevel = value;
				// The bevel is drawn into the cached static layer, so a new bevel needs that layer
				// rebuilt and not just a repaint.
				InvalidateStatic();
			}
		}


		/// <summary>
		/// The client area reduced by the bevel margin.
		/// </summary>
		protected virtual Rectangle WorkRectangle 
		{
			get 
			{
				Rectangle rect = new Rectangle(0, 0, Size.Width, Size.Height);
				int margin = bevel.GetMargin();
				// A negative inflate shrinks each side. A 100x100 control with margin 3 gives a
				// 94x94 rectangle at (3,3).
				rect.Inflate(-margin, -margin); 
				return rect;
			}
		}

		/// <summary>
		/// The default control size.
		/// </summary>
		protected virtual Size DefaultControlSize
		{
			get 
			{
				return new Size(
					100, 100
				);
			}
		}

	

		/// <summary>
		/// Override for drawing the static layer.
		/// </summary>
		protected virtual void DrawStatic(Graphics g)
		{
		}

		/// <summary>
		/// Override for drawing the dynamic layer.
		/// The dynamic layer is drawn in the buffer to avoid flickering.
		/// </summary>
		protected virtual void DrawDynamic(Graphics g)
		{
		}

		/// <summary>
		/// Marks the static layer for redrawing and invalidates the control.
		/// </summary>
		protected void InvalidateStatic()
		{
			updateStatic = true;

			// Dropping the bitmap makes the next paint allocate it again at the current size.
			// updateStatic then forces it to be redrawn.
			if(staticLayer != null)
			{
				staticLayer.Dispose();
				staticLayer = null;
			}

			Invalidate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			if(buffer != null)
			{
				buffer.Dispose();
				buffer = null;
			}
			
			if(staticLayer != null)
			{
				staticLayer.Dispose();
				staticLayer = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Draws the bevel.
		/// </summary>
		protected virtual void DrawBevel(Graphics g)
		{
			// Width-1 and Height-1 keep the right and bottom edge lines inside the bitmap, because
			// a rectangle outline also covers its far edge pixel.
			bevel.Draw(g, new Rectangle(0, 0, Size.Width-1, Size.Height-1));
		}

		/// <summary>
		/// This is static, so the design-time check runs at most once per process for all widgets,
		/// whatever its result.
		/// </summary>
		static bool validated = false;

		/// <summary>
		/// Redefine the paint method.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			if(!validated && this.Site != null && this.Site.DesignMode)
			{
				// checkError starts true. Only a stored value that matches clears it.
				bool checkError = this.Site != null && this.Site.DesignMode;
				try 
				{
					System.Reflection.Assembly targetAssembly = typeof(Widget).Assembly;
					string assemblyName = targetAssembly.GetName().Name.ToLower()+".dll";
					byte[] buf = System.Text.Encoding.ASCII.GetBytes(assemblyName);
					System.Security.Cryptography.HashAlgorithm checksum = new System.Security.Cryptography.SHA1CryptoServiceProvider();
					byte[] sum1 = checksum.ComputeHash(buf);
					// A missing key or value throws into the empty catch and leaves checkError
					// set, so the about box is shown.
					Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Alvolia Software");
					byte[] sum2 = (byte[])key.GetValue("Instrumentation Widgets for PDA (CF 2.0)");
					// SHA-1 gives 20 bytes, so only a 20-byte value equal to the hash of the
					// lower-case assembly file name passes.
					if(sum2.Length == 20)
					{
						int i = 0;
						for( ; i<sum1.Length && i<sum2.Length && sum1[i] == sum2[i]; i++);
						if(i == 20)
						{
							checkError = false; 
						}
					}
				}
				catch {}

				if(checkError)
				{
					using(Design.AboutForm aboutForm = new Design.AboutForm())
					{
						aboutForm.ShowDialog(); 
					}
				}

				// This is set even after the dialog is shown, so the dialog appears only once.
				validated = true;
			}

			base.OnPaint(pe);

			// The buffer and the static layer are created lazily at the current size. OnResize
			// drops them so they get rebuilt.
			if (buffer == null) 
			{
				buffer = new Bitmap(Width, Height);
			}

			if(staticLayer == null)
			{
				staticLayer = new Bitmap(Width, Height);
			}
			// Without InvalidateStatic the cached image is reused on every paint.
			if(updateStatic) 
			{
				Graphics sg = Graphics.FromImage(staticLayer);
				// Clear the layer with the back color.
				sg.FillRectangle(
					new SolidBrush(BackColor), 
					0, 0, 
					Width, Height);

				DrawStatic(sg);
				// The bevel is drawn after DrawStatic so it lies on top of the static content.
				DrawBevel(sg);
				sg.Dispose();
				updateStatic = false;				
			}

			Graphics bg = Graphics.FromImage(buffer);
			// Copying the static layer over the whole buffer first erases the dynamic drawing of
			// the previous paint.
			bg.DrawImage(staticLayer, 0, 0);
			DrawDynamic(bg);
			// The buffer covers the whole control in one copy, which is why OnPaintBackground can
			// skip erasing.
			pe.Graphics.DrawImage(buffer, 0, 0);
			bg.Dispose();
		}

		//This method intentionally left empty.
		protected override void OnPaintBackground(PaintEventArgs e)
		{

		}


		/// <summary>
		/// We will redefine the resize method.
		/// </summary>
		protected override void OnResize(EventArgs e) 
		{
			// The old bitmaps have the old size.
			if (buffer != null) 
			{
				buffer.Dispose();
				buffer = null;
			}

			if(staticLayer != null)
			{
				staticLayer.Dispose();
				staticLayer = null;
			}
			
			// The static layer has to be redrawn, since it
			// depends on the size.
			
			InvalidateStatic();

			base.OnResize(e);
		}
   
		/// <summary>
		/// Method that rounds the number and returns the whole part.
		/// </summary>
		protected int Round(decimal value) 
		{
			// Math.Round on decimal rounds halves to even: 2.5 gives 2 and 3.5 gives 4.
			return (int)System.Math.Round(value, 0);
		}

		/// <summary>
		/// Sets the back color and redraws the control.
		/// </summary>
		public override Color BackColor 
		{
			get 
			{
				return base.BackColor;
			}
			set 
			{
				// Only a real change rebuilds the static layer, which is filled with BackColor.
				if (base.BackColor != value) 
				{
					base.BackColor = value;
					InvalidateStatic();
				}
			}
		}
	}
}
