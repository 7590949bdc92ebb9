using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using GarteTo.Framework.Serialization;
using GarteTo.Framework;

namespace GarteTo.Olap
{
    /// <summary>
    /// Persistent object that contains style sheet for pivot table report
    /// </summary>
	public class StyleSheet
	{
		#region fields
		/// <summary>
		/// While the name is empty, ToString falls back to the type name.
		/// </summary>
		string name = "";
		CellStyle xDimensionStyle = new CellStyle();
		CellStyle yDimensionStyle = new CellStyle();
		CellStyle evenRowfactStyle = new CellStyle();
		CellStyle oddRowfactStyle = new CellStyle();
		CellStyle groupTotalStyle = new CellStyle();
		CellStyle totalStyle = new CellStyle();
		CellStyle mainTotalStyle = new CellStyle();
		CellStyle fieldCaptionStyle = new CellStyle();
		CellStyle tableCaptionStyle = new CellStyle();
		/// <summary>
		/// Only the active cell starts with explicit colours; every other style uses the CellStyle
		/// defaults.
		/// </summary>
		CellStyle activeCellStyle = new CellStyle(Color.Black, Color.White);
		CellBorder dimensionBorder = new CellBorder();
		CellBorder factBorder = new CellBorder();
		#endregion

		#region properties

		/// <summary>
		/// Sheet name
		/// </summary>
		[Browsable(false), XSerializable]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// X Dimensions cell style
		/// </summary>
		[XSerializable]
		public CellStyle XDimensionStyle
		{
			get { return xDimensionStyle; }
			set { xDimensionStyle = value; }
		}

		/// <summary>
		/// Y Dimensions cell style
		/// </summary>
		[XSerializable]
		public CellStyle YDimensionStyle
		{
			get { return yDimensionStyle; }
			set { yDimensionStyle = value; }
		}

		/// <summary>
		/// Fact cell style on even rows
		/// </summary>
		[XSerializable]
		public CellStyle EvenRowFactStyle
		{
			get { return evenRowfactStyle; }
			set { evenRowfactStyle = value; }
		}

		/// <summary>
		/// Fact cell style on odd rows
		/// </summary>
		[XSerializable]
		public CellStyle OddRowFactStyle
		{
			get { return oddRowfactStyle; }
			set { oddRowfactStyle = value; }
		}

		/// <summary>
		/// Group total fact cell style
		/// </summary>
		[XSerializable]
		public CellStyle GroupTotalStyle
		{
			get { return groupTotalStyle; }
			set { groupTotalStyle = value; }
		}

		/// <summary>
		/// Total fact cell style
		/// </summary>
		[XSerializable]
		public CellStyle TotalStyle
		{
			get { return totalStyle; }
			set { totalStyle = value; }
		}

		/// <summary>
		/// Grand total fact cell style
		/// </summary>
		[XSerializable]
		public CellStyle MainTotalStyle
		{
			get { return mainTotalStyle; }
			set { mainTotalStyle = value; }
		}

		/// <summary>
		/// Field caption cell style
		/// </summary>
		[XSerializable]
		public CellStyle FieldCaptionStyle
		{
			get { return fieldCaptionStyle; }
			set { fieldCaptionStyle = value; }
		}

		/// <summary>
		/// Table caption cell style
		/// </summary>
		[XSerializable]
		public CellStyle TableCaptionStyle
		{
			get { return tableCaptionStyle; }
			set { tableCaptionStyle = value; }
		}

		/// <summary>
		/// Active cell style
		/// </summary>
		[XSerializable]
		public CellStyle ActiveCellStyle
		{
			get { return activeCellStyle; }
			set { activeCellStyle = value; }
		}

		/// <summary>
		/// Dimension cells border style
		/// </summary>
		[XSerializable]
		public CellBorder DimensionBorder
		{
			get { return dimensionBorder; }
			set 
			{
                // Null is rejected, so with the non-null default set at construction the border is
                // never null.
                if (value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("DimensionBorder");
                }
				dimensionBorder = value; 
			}
		}

		/// <summary>
		/// Should serialize dimension border
		/// </summary>
		[ExcludeDocumentation]
		public bool ShouldSerializeDimensionBorder()
		{
			// A border equal to CellBorder.Black is left out of the serialized output.
			return !CellBorder.Black.Equals(dimensionBorder);
		}

		/// <summary>
		/// Fact cells border style
		/// </summary>
		[XSerializable]
		public CellBorder FactBorder
		{
			get { return factBorder; }
			set 
			{
                if (value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("FactBorder");
                }
				factBorder = value; 
			}
		}

		/// <summary>
		/// Should serialize fact border
		/// </summary>
		[ExcludeDocumentation]
		public bool SmhouldSerializeFactBorder()
		{
			return !CellBorder.Black.Equals(factBorder);
		}
		#endregion

		#region methods

		[ExcludeDocumentation]
		public override string ToString()
		{
			if (name.Length != 0)
				return name;
			return base.ToString();
		}

		/// <summary>
		/// Collects every style sheet embedded as a .dcl resource under "GarteTo.Olap.Styles.". A
		/// resource that fails to read or holds no sheet is skipped. Any wider failure returns what
		/// was gathered so far, so the result may be empty but is never null.
		/// </summary>
		public static StyleSheet[] GetStyles()
		{
			ArrayList styles = new ArrayList();
			try
			{
                string[] names = typeof(StyleSheet).Assembly.GetManifestResourceNames();
				using (DataCube cube = new DataCube())
				{
					foreach (string name in names)
					{
						// IndexOf returning 0 is a prefix test.
						if (name.IndexOf("GarteTo.Olap.Styles.") == 0)
						{
							// Compares the last three characters, so the test is case-sensitive
							// and does not include the dot. The prefix already guarantees the name
							// is longer than three characters.
							if (name.Substring(name.Length - 3) == "dcl")
							{
								try
								{
                                    Stream stream = typeof(StyleSheet).Assembly.GetManifestResourceStream(name);
									// Each resource is a complete serialized DataCubeSettings, and
									// only its StyleSheet is kept.
									DataCubeSettings settings = (DataCubeSettings)XSerializationManager.Read(stream);
									if (settings.StyleSheet != null)
									{
										styles.Add(settings.StyleSheet);
									}
								}
								catch
								{
								}
							}
						}
					}
				}
			}
			catch
			{
			}
			// Sheets come out in the order GetManifestResourceNames listed them.
			StyleSheet[] result = new StyleSheet[styles.Count];

			for (int n = 0; n < styles.Count; n++)
			{
				result[n] = (StyleSheet)styles[n];
			}
			return result;
		}


		#endregion
	}
}
