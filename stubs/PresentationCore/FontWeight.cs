// Stand-in for WPF's System.Windows.FontWeight (PresentationCore), which Mono does not ship.
// A font weight on the OpenType scale (1-999); its text is the weight's name, or the number.
namespace System.Windows
{
	/// <summary>
	/// Weight of a typeface.
	/// </summary>
	public struct FontWeight
	{
		private readonly int _weight;

		internal FontWeight(int weight)
		{
			_weight = weight;
		}

		/// <summary>
		/// The weight's name (Normal, Bold, ...) where it has one, else its number.
		/// </summary>
		public override string ToString()
		{
			switch (_weight)
			{
				case 100: return "Thin";
				case 200: return "ExtraLight";
				case 300: return "Light";
				case 400: return "Normal";
				case 500: return "Medium";
				case 600: return "SemiBold";
				case 700: return "Bold";
				case 800: return "ExtraBold";
				case 900: return "Black";
				default: return _weight.ToString();
			}
		}
	}
}
