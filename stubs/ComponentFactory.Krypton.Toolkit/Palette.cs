// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), which no registry serves:
// the palette side. There is no theme renderer: KryptonManager keeps the chosen palette mode as a
// plain setting, the global palette answers the system colours, and the state objects of the
// controls (StateCommon, StateNormal) pass the colours, alignment and padding that the callers set
// on to the WinForms control beneath; the rest (borders, roundings, styles) is kept as settings.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>
	/// The built-in palettes.
	/// </summary>
	public enum PaletteModeManager
	{
		ProfessionalSystem,
		ProfessionalOffice2003,
		Office2007Blue,
		Office2007Silver,
		Office2007Black,
		Office2010Blue,
		Office2010Silver,
		Office2010Black
	}

	public enum PaletteState
	{
		Normal
	}

	public enum PaletteBackStyle
	{
		ControlClient,
		ControlRibbon,
		ControlDocument,
		FormMain,
		GridHeaderColumnList,
		PanelClient
	}

	public enum PaletteContentStyle
	{
		GroupFormTitle
	}

	public enum LabelStyle
	{
		NormalControl,
		NormalPanel,
		ItalicControl,
		ItalicPanel,
		AlternateControl
	}

	public enum ButtonStyle
	{
		Standalone,
		LowProfile
	}

	public enum PaletteButtonStyle
	{
		Standalone
	}

	public enum PaletteRelativeAlign
	{
		Near,
		Center,
		Far
	}

	[Flags]
	public enum PaletteDrawBorders
	{
		None = 0,
		Top = 1,
		Bottom = 2,
		Left = 4,
		Right = 8,
		TopBottom = Top | Bottom,
		All = Top | Bottom | Left | Right
	}

	public enum InheritBool
	{
		Inherit,
		True,
		False
	}

	public enum PaletteTrackBarSize
	{
		Small,
		Medium,
		Large
	}

	public enum SeparatorStyle
	{
		LowProfile,
		HighProfile
	}

	public enum TabBorderStyle
	{
		SquareEqualSmall
	}

	/// <summary>
	/// The colours of a palette.
	/// </summary>
	public interface IPalette
	{
		Color GetBackColor1(PaletteBackStyle style, PaletteState state);

		Color GetContentShortTextColor1(PaletteContentStyle style, PaletteState state);

		Color GetContentShortTextColor2(PaletteContentStyle style, PaletteState state);
	}

	/// <summary>
	/// Sets the palette of every Krypton control of the program.
	/// </summary>
	public class KryptonManager : Component
	{
		private static PaletteModeManager globalPaletteMode = PaletteModeManager.Office2007Blue;
		private static IPalette currentGlobalPalette = new SystemPalette();

		public KryptonManager(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// Gets or sets the palette of all the Krypton controls; a change raises
		/// <see cref="GlobalPaletteChanged"/>.
		/// </summary>
		public PaletteModeManager GlobalPaletteMode
		{
			get { return globalPaletteMode; }
			set
			{
				if (globalPaletteMode == value)
					return;
				globalPaletteMode = value;
				if (GlobalPaletteChanged != null)
					GlobalPaletteChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets the palette in use.
		/// </summary>
		public static IPalette CurrentGlobalPalette
		{
			get { return currentGlobalPalette; }
		}

		public static event EventHandler GlobalPaletteChanged;

		/// <summary>
		/// Every palette mode draws with the system colours here.
		/// </summary>
		private class SystemPalette : IPalette
		{
			public Color GetBackColor1(PaletteBackStyle style, PaletteState state)
			{
				return style == PaletteBackStyle.ControlDocument ? SystemColors.Window : SystemColors.Control;
			}

			public Color GetContentShortTextColor1(PaletteContentStyle style, PaletteState state)
			{
				return SystemColors.ControlText;
			}

			public Color GetContentShortTextColor2(PaletteContentStyle style, PaletteState state)
			{
				return SystemColors.ControlText;
			}
		}
	}

	/// <summary>
	/// A colour setting; where it belongs to a control it is applied at once.
	/// </summary>
	public class PaletteColor
	{
		private Color color1 = Color.Empty;
		private Action<Color> apply;

		internal PaletteColor(Action<Color> apply)
		{
			this.apply = apply;
		}

		public Color Color1
		{
			get { return color1; }
			set
			{
				color1 = value;
				if (apply != null)
					apply(value);
			}
		}
	}

	/// <summary>
	/// How a border is drawn.
	/// </summary>
	public class PaletteBorder
	{
		private InheritBool draw = InheritBool.Inherit;
		private PaletteDrawBorders drawBorders = PaletteDrawBorders.All;
		private int rounding;
		private int width = 1;

		public InheritBool Draw
		{
			get { return draw; }
			set { draw = value; }
		}

		public PaletteDrawBorders DrawBorders
		{
			get { return drawBorders; }
			set { drawBorders = value; }
		}

		public int Rounding
		{
			get { return rounding; }
			set { rounding = value; }
		}

		public int Width
		{
			get { return width; }
			set { width = value; }
		}
	}

	/// <summary>
	/// The colours and alignment of a control's text.
	/// </summary>
	public class PaletteContentText
	{
		private Control owner;
		private Color color1 = Color.Empty;
		private Color color2 = Color.Empty;
		private PaletteRelativeAlign textH = PaletteRelativeAlign.Near;
		private PaletteRelativeAlign textV = PaletteRelativeAlign.Center;

		internal PaletteContentText(Control owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Gets or sets the colour of the text.
		/// </summary>
		public Color Color1
		{
			get { return color1; }
			set
			{
				color1 = value;
				owner.ForeColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the second colour of a gradient text; without gradients it is kept only.
		/// </summary>
		public Color Color2
		{
			get { return color2; }
			set { color2 = value; }
		}

		public PaletteRelativeAlign TextH
		{
			get { return textH; }
			set
			{
				textH = value;
				Align();
			}
		}

		public PaletteRelativeAlign TextV
		{
			get { return textV; }
			set
			{
				textV = value;
				Align();
			}
		}

		private void Align()
		{
			// ContentAlignment holds the nine positions as bits: row (top, middle, bottom) by
			// column (left, center, right).
			ContentAlignment alignment = (ContentAlignment)((1 << (int)textH) << (4 * (int)textV));
			if (owner is Label)
				((Label)owner).TextAlign = alignment;
			else if (owner is ButtonBase)
				((ButtonBase)owner).TextAlign = alignment;
		}
	}

	/// <summary>
	/// The text and padding of a control.
	/// </summary>
	public class PaletteContent
	{
		private Control owner;
		private PaletteContentText shortText;
		private PaletteContentText longText;

		internal PaletteContent(Control owner)
		{
			this.owner = owner;
			shortText = new PaletteContentText(owner);
			longText = new PaletteContentText(owner);
		}

		public PaletteContentText ShortText
		{
			get { return shortText; }
		}

		public PaletteContentText LongText
		{
			get { return longText; }
		}

		public Padding Padding
		{
			get { return owner.Padding; }
			set { owner.Padding = value; }
		}
	}

	/// <summary>
	/// The border and content of a control in a state.
	/// </summary>
	public class PaletteTriple
	{
		private PaletteBorder border = new PaletteBorder();
		private PaletteContent content;

		internal PaletteTriple(Control owner)
		{
			content = new PaletteContent(owner);
		}

		public PaletteBorder Border
		{
			get { return border; }
		}

		public PaletteContent Content
		{
			get { return content; }
		}
	}

	/// <summary>
	/// The look of a grid.
	/// </summary>
	public class PaletteDataGridView
	{
		private PaletteColor background;
		private PaletteBackStyle backStyle = PaletteBackStyle.ControlClient;

		internal PaletteDataGridView(DataGridView owner)
		{
			background = new PaletteColor(delegate(Color color) { owner.BackgroundColor = color; });
		}

		public PaletteColor Background
		{
			get { return background; }
		}

		public PaletteBackStyle BackStyle
		{
			get { return backStyle; }
			set { backStyle = value; }
		}
	}

	/// <summary>
	/// The look of a split container.
	/// </summary>
	public class PaletteSplitContainer
	{
		private PaletteTriple separator;

		internal PaletteSplitContainer(Control owner)
		{
			separator = new PaletteTriple(owner);
		}

		public PaletteTriple Separator
		{
			get { return separator; }
		}
	}

	/// <summary>
	/// The look of a track bar.
	/// </summary>
	public class PaletteTrackBar
	{
		private PaletteColor tick = new PaletteColor(null);

		public PaletteColor Tick
		{
			get { return tick; }
		}
	}
}
