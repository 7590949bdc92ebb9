using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace GarteTo.Reporting.VelneNo.Syntax.Lexer
{
	/// <summary>
	/// A parser that finds tokens by the regular expressions of its scheme's states.
	/// </summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class Lexer : Parser
	{
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(LexScheme));

		/// <summary>
		/// Gets or sets the scheme as XML (see <see cref="LexScheme"/>).
		/// </summary>
		[Description("Lexical scheme in XML form.")]
		public virtual string XmlScheme
		{
			get
			{
				StringWriter writer = new StringWriter();
				serializer.Serialize(writer, Scheme);
				return writer.ToString();
			}
			set { Scheme = (LexScheme)serializer.Deserialize(new StringReader(value)); }
		}

		/// <summary>
		/// Finds the token at <paramref name="pos"/> by the first rule of the state that matches
		/// there; a character no rule matches is a token of its own with no style. A state the
		/// scheme does not have takes the rest of the line with no style.
		/// </summary>
		public override int ParseText(int state, int line, string s, ref int pos, ref int len, ref int token)
		{
			State = state;
			ILexScheme scheme = Scheme;
			token = -1;
			if (state < 0 || state >= scheme.States.Count)
			{
				len = s.Length - pos;
				return -1;
			}
			LexState lexState = scheme.States[state];
			if (lexState.Expression == null)
				Compile(scheme, lexState);
			Match match = lexState.Expression.Match(s, pos);
			if (match.Success && match.Length > 0)
			{
				for (int i = 0; i < lexState.Styles.Length; i++)
				{
					if (match.Groups["b" + i].Success)
					{
						len = match.Length;
						token = i;
						if (lexState.LeaveStates[i] >= 0)
							State = lexState.LeaveStates[i];
						return lexState.Styles[i];
					}
				}
			}
			len = 1;
			return -1;
		}

		/// <summary>
		/// Joins the state's rules into one expression anchored where the token starts, and looks up
		/// the style and following state of each by name.
		/// </summary>
		private static void Compile(ILexScheme scheme, LexState lexState)
		{
			int count = lexState.SyntaxBlocks.Count;
			string[] patterns = new string[count];
			int[] styles = new int[count];
			int[] leaveStates = new int[count];
			for (int i = 0; i < count; i++)
			{
				LexSyntaxBlock block = lexState.SyntaxBlocks[i];
				patterns[i] = "(?<b" + i + ">" + block.Expression + ")";
				styles[i] = scheme.Styles.FindIndex(delegate(LexStyle style) { return style.Name == block.Style; });
				leaveStates[i] = scheme.States.FindIndex(delegate(LexState other) { return other.Name == block.LeaveState; });
			}
			RegexOptions options = RegexOptions.ExplicitCapture | RegexOptions.CultureInvariant;
			if (!lexState.CaseSensitive)
				options |= RegexOptions.IgnoreCase;
			lexState.Styles = styles;
			lexState.LeaveStates = leaveStates;
			lexState.Expression = new Regex(@"\G(?:" + (count == 0 ? "(?!)" : string.Join("|", patterns)) + ")", options);
		}
	}
}
