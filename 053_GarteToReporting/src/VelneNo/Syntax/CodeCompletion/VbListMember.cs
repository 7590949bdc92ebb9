/*
 * Builds the Visual Basic text shown for one code-completion entry: a parameter list, a
 * description line and an override stub. GetParamText(bool, bool) renders the parameters, using
 * ByVal/ByRef, optional brackets and "As" types. Desc and Description build on that rendering to
 * produce the description, while GetTemplate builds the override stub. The fullDescription flag is
 * set by the constructor and defaults to true. It decides whether Desc yields a full signature or
 * only the current parameter's description.
 */
using System;
using GarteTo.Reporting.VelneNo.Common;
using GarteTo.Reporting.VelneNo.Syntax.Parsers;

namespace GarteTo.Reporting.VelneNo.Syntax.CodeCompletion
{
	public class VbListMember : ListMember
	{
		public VbListMember()
		{
		}

		public VbListMember(IListMembers owner, bool fullDescription)
			: base(owner)
		{			
			this.fullDescription = fullDescription;
		}

		#region Protected Methods

		/// <summary>
		/// Makes the first character upper case and the rest lower case, e.g. "PUBLIC Shared"
		/// becomes "Public shared"; an empty string comes back unchanged.
		/// </summary>
		protected string Capitalize(string s)
		{
			if (s == string.Empty)
				return string.Empty;
			else
				return s.Substring(0, 1).ToUpper() + s.Substring(1).ToLower();
		}

		/// <summary>
		/// In compact mode each parameter is just its name. Otherwise a non-empty param.Text wins;
		/// failing that, the text is built from qualifier, modifiers and type. Example: name "x",
		/// type "Integer&amp;", optional qualifier gives "[ByRef x As Integer]". With no parameters
		/// the result is "", not "()".
		/// </summary>
		protected virtual string GetParamText(bool useFormatting, bool compact)
		{
			string result = string.Empty;
			if (Parameters != null)
				for (int i = 0; i < Parameters.Count; i++)
				{
					IParameterMember param = Parameters[i] as IParameterMember;					
					string s = param.Name;
					if (!compact)
						if (param.Text != string.Empty)
							s = param.Text;						
						else
						{
							string qual = param.Qualifier.ToLower();
							ParameterModifer mod = param.Modifiers;

							// Both sides are lower-cased, so qualifier keywords match regardless
							// of case; a plain substring match is used.
							if (qual.IndexOf(VbLexerToken.ByVal.ToString().ToLower()) >= 0)
								mod |= ParameterModifer.In;
							if (qual.IndexOf(VbLexerToken.ByRef.ToString().ToLower()) >= 0)
								mod |= ParameterModifer.Retval;
							if (qual.IndexOf(VbLexerToken.Optional.ToString().ToLower()) >= 0)
								mod |= ParameterModifer.Optional;

							string dataType = param.DataType;

							if (dataType != string.Empty)
							{
								// A trailing '&' on the type is dropped from the shown type and
								// treated as by-reference.
								if (dataType[dataType.Length - 1] == '&')
								{
									dataType = dataType.Substring(0, dataType.Length - 1);
									mod |= ParameterModifer.Retval;
								}

								s += ' ' + VbLexerToken.As.ToString() + ' ' + dataType;
							}
							
							// In is tested first, so a parameter flagged both In and Retval/Out is
							// shown as ByVal.
							if ((mod & ParameterModifer.In) != 0)
								s = JoinWithSpace(VbLexerToken.ByVal.ToString(), s);
							else if ((mod & ParameterModifer.Out) != 0 || (mod & ParameterModifer.Retval) != 0)
								s = JoinWithSpace(VbLexerToken.ByRef.ToString(), s);
							
							if ((mod & ParameterModifer.Optional) != 0)
								s = '[' + s + ']';
						}
					// Only the parameter at CurrentParamIndex is bolded, marking the argument
					// being typed.
					if (useFormatting && (i == CurrentParamIndex))
						s = SyntaxConsts.DefaultBoldTag + s + SyntaxConsts.DefaultBoldEndTag;

					result = result != string.Empty ? result + ", " + s : s;
				}

			return result != string.Empty ? '(' + result + ')' : result;
		}

		#endregion Protected Methods

		#region Properties

		/// <summary>
		/// For methods and properties, a non-empty description of the parameter at
		/// CurrentParamIndex is returned alone, skipping everything else. Otherwise, with
		/// fullDescription, the text is: capitalized qualifier, display text, parameter list, "As"
		/// type, then the overload note. Without fullDescription the result is empty.
		/// </summary>
		protected virtual string Desc
		{
			get
			{				
				string result = fullDescription ? JoinWithSpace(Capitalize(Qualifier), DisplayText) : string.Empty;

				switch (MemberType)
				{
					// method
					case (int)VbSyntaxConst.Method :
					// property
					case (int)VbSyntaxConst.Property :

						if (Parameters != null && CurrentParamIndex >=0 && CurrentParamIndex < Parameters.Count)
						{
							string s = Parameters[CurrentParamIndex].Description;
							if (s != string.Empty)
								return s;
						}

						if (fullDescription)
							result = JoinWithSpace(result, ParamText);

						break;						
				}

				if (fullDescription)
				{
					if (DataType != string.Empty)
						result += ' ' + VbLexerToken.As.ToString() + ' ' + DataType;

					switch (MemberType)
					{
						// method
						case (int)VbSyntaxConst.Method :
						// property
						case (int)VbSyntaxConst.Property :							
							if (Overloads > 0)
								result = JoinWithSpace(result, 
									string.Format(StringConsts.MethodOverloads, Overloads));

							break;
					}
				}					
					
				return result;
			}
		}

		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Non-compact mode strips MustOverride, MustInherit, Overridable and "virtual" from the
		/// qualifier and appends lower-case "overrides" unless that text is already present. The
		/// keyword is Function when DataType is non-empty and not "void" (case-insensitive), Sub
		/// otherwise, or Property for properties. The body forwards to MyBase and ends with a
		/// matching End line.
		/// </summary>
		public override string GetTemplate(bool compact)
		{			
			string qual = string.Empty;

			if (!compact)
			{
				qual = RemoveStrings(Qualifier,
								new string[] { VbLexerToken.MustOverride.ToString(), VbLexerToken.MustInherit.ToString(), 
											 VbLexerToken.Overridable.ToString(), "virtual"},
								false).Trim();
			
				string s = VbLexerToken.Overrides.ToString().ToLower();

				if (qual.IndexOf(s) < 0)
					qual = JoinWithSpace(qual, s);
			}

			string type = string.Empty;
			
			if (!compact)
				switch (MemberType)
				{
					// function
					case (int)VbSyntaxConst.Method :
					// sub
						type = DataType != string.Empty && string.Compare(DataType, "void", true) != 0 ?
							VbLexerToken.Function.ToString() : VbLexerToken.Sub.ToString();
						break;
					// property
					case (int)VbSyntaxConst.Property :
						type = VbLexerToken.Property.ToString();
						break;
				}
		
			string result = JoinWithSpace(qual, type, Name) + GetParamText(false, false);

			if (DataType != string.Empty && string.Compare(DataType, "void", true) != 0)
				result += ' ' + VbLexerToken.As.ToString() + ' ' + DataType;

			if (!compact)
				switch (MemberType)
				{
					// method
					case (int)VbSyntaxConst.Method :
						result += "\r\n" +
							'\t' + SyntaxConsts.DefaultCaretSymbol;
						// Compact parameter text yields bare names, so the stub passes its own
						// parameters straight to MyBase.
						result += VbLexerToken.MyBase + "." + Name + GetParamText(false, true);
						result += "\r\n" +
							VbLexerToken.End + ' ' + type;
						break;
					// property
					case (int)VbSyntaxConst.Property :
						// Get and Set blocks appear only for the read and write abilities the
						// member's Attributes grant.
						if ((Attributes & MemberAttribute.CanRead) != 0)
						{
							result += "\r\n" +
								'\t' + VbLexerToken.Get;
							result += "\r\n" + '\t' +
								SyntaxConsts.DefaultCaretSymbol;
							result += VbLexerToken.Return.ToString() + ' ' + VbLexerToken.MyBase + "." + Name + GetParamText(false, true);
						 	result += "\r\n" +
								'\t' + VbLexerToken.End + ' ' + VbLexerToken.Get;
						}

						if ((Attributes & MemberAttribute.CanWrite) != 0)
						{
							result += "\r\n" +
								'\t' + VbLexerToken.Set;
							result += "\r\n" +
								'\t' + VbLexerToken.MyBase + "." + Name + GetParamText(false, true) + "=value";
						   	result += "\r\n" +
								'\t' + VbLexerToken.End + ' ' + VbLexerToken.Set;
						}


						result += "\r\n" +
							VbLexerToken.End + ' ' + type;
						break;
				}

			return result;
		}

		/// <summary>
		/// The base rendering is preferred; the VB rendering is the fallback. Bolding is applied
		/// only when there is no owner or the owner uses HTML formatting.
		/// </summary>
		public override string GetParamText(bool useFormatting)
		{
			string s = base.GetParamText(useFormatting);

			return s != null && s != string.Empty ? s :
				GetParamText(useFormatting && (Owner == null || Owner.UseHtmlFormatting), false);
		}
		#endregion Public Methods

		#region Properties

		/// <summary>
		/// With NoDescription set, only the base description is used. With fullDescription, Desc
		/// and a non-empty base description are joined by an HTML break or CRLF, depending on the
		/// owner. Otherwise Desc is used, falling back to the base text when Desc is empty.
		/// </summary>
		public override string Description
		{
			get
			{
			
				if ((Attributes & MemberAttribute.NoDescription) == 0)
				{
					string s = Desc;

					if (fullDescription)
					{
						return (base.Description != string.Empty) ? s + (Owner != null && Owner.UseHtmlFormatting ? SyntaxConsts.DefaultBrTag : "\r\n") +
							base.Description : s;
					}
					else
						return (s != string.Empty) ? s : base.Description;
				}

				return base.Description;
			}
		}
		#endregion Properties
		
		/// <summary>
		/// The parameterless constructor leaves this true.
		/// </summary>
		private bool fullDescription = true;
	}
}
