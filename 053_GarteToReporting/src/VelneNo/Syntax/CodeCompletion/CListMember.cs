/*
 * Builds the text a code-completion list shows for a C# member: its parameter list, its tooltip
 * description and the snippet inserted when it is picked. GetParamText renders the parameters and
 * can wrap the current one in bold tags. Desc joins type, name, parameters and overload count,
 * unless the current parameter has its own description. Description then appends the base
 * description. GetTemplate writes an override stub whose body calls the base member through
 * "base." and places the caret symbol.
 */
using GarteTo.Reporting.VelneNo.Syntax.Parsers;

namespace GarteTo.Reporting.VelneNo.Syntax.CodeCompletion {
	
	public class CListMember : ListMember {
				
		/// <summary>
		/// When false, Desc leaves out the type, name and parameters, and Description prefers Desc
		/// over the base description.
		/// </summary>
		private bool fullDescription = true;
		
		public CListMember() {
			
		}
		
		public CListMember(IListMembers owner, bool fullDescription) : base(owner) {
			this.fullDescription = fullDescription;
		}
		
		protected virtual string GetParamText(bool useFormatting, bool compact) {
			string result = string.Empty;
			
			if (Parameters != null) {
				for (int i = 0; i < Parameters.Count; i++) {
					IParameterMember member = Parameters[i];
					// Compact mode keeps only names, for the argument list of the generated base
					// call; otherwise Text is used, or "type name" when Text is empty.
					string currParam = compact ? member.Name : (member.Text != string.Empty ? member.Text : JoinWithSpace(member.DataType, member.Name));
					
					if (useFormatting && i == CurrentParamIndex) {
						currParam = SyntaxConsts.DefaultBoldTag + currParam + SyntaxConsts.DefaultBoldEndTag;
					}
					
					result = (result != string.Empty) ? result + ", " + currParam : currParam;
				}
			}
			
			// An indexer with no parameters yields an empty string, while any other member gets
			// parentheses even when empty, such as "()".
			switch (MemberType) {
				case CsMemberTypes.Indexer:
					return result != string.Empty ? "[" + result + "]" : result;
			}
			
			return "(" + result + ")";
		}
		
		protected virtual string Desc {
			get {
				string res = fullDescription ? JoinWithSpace(DataType, DisplayText) : string.Empty;
				
				switch (MemberType) {
					case CsMemberTypes.Method:
					case CsMemberTypes.Indexer:
						// The bounds check keeps a CurrentParamIndex outside the list from
						// throwing; a non-empty parameter description replaces the whole
						// description.
						if (Parameters != null && CurrentParamIndex >= 0 && CurrentParamIndex < Parameters.Count) {
							string desc = Parameters[CurrentParamIndex].Description;
							if (desc != string.Empty) {
								return desc;
							}
						}
						
						if (fullDescription) {
							res = JoinWithSpace(res, ParamText);
							
							if (Overloads > 0) {
								res = JoinWithSpace(res, string.Format(GarteTo.Reporting.VelneNo.Common.StringConsts.MethodOverloads, Overloads));
							}
						}
						break;
				}
				
				return res;
			}
		}
		
		public override string GetTemplate(bool compact) {
			string qualifierText = string.Empty;
			
			if (!compact) {
				// The lowercased keywords virtual and abstract go to RemoveStrings, and override
				// is appended only if the qualifier does not already contain it.
				qualifierText = RemoveStrings(this.Qualifier, new string[] {CsLexerToken.Virtual.ToString().ToLower(), CsLexerToken.Abstract.ToString().ToLower()}, true).Trim();
				
				string overrideKeyword = CsLexerToken.Override.ToString().ToLower();
				
				if (qualifierText.IndexOf(overrideKeyword) < 0) {
					qualifierText = JoinWithSpace(qualifierText, overrideKeyword);
				}
			}
			
			// Formatting is off here so that no bold tags end up in the inserted code.
			string itemName = JoinWithSpace(qualifierText, this.DataType, this.Name) + GetParamText(false, false);
			
			switch (MemberType) {
					
				case CsMemberTypes.Method:
					if (!compact) {
						itemName += "\r\n{";
						itemName += ("\r\n" + '\t' + SyntaxConsts.DefaultCaretSymbol);
						itemName += CsLexerToken.Base.ToString().ToLower() + "." + this.Name + GetParamText(false, true) + ";";
						itemName += "\r\n}";
					}
					break;
					
				case CsMemberTypes.Indexer:
					itemName += compact ? "{" : "\r\n{";
					
					// Each accessor is emitted only if its attribute flag is set; with both flags
					// in compact mode the body is "{ get; set;}".
					if ((this.Attributes & MemberAttribute.CanRead) != 0) {
						if (!compact) {
							itemName += ("\r\n" + '\t' + CsLexerToken.Get.ToString().ToLower());
							itemName += "\r\n" + '\t' + "{";
							itemName += ("\r\n" + '\t' + SyntaxConsts.DefaultCaretSymbol);
							itemName += CsLexerToken.Return.ToString().ToLower() + ' ' + CsLexerToken.Base.ToString().ToLower() + "." + this.Name + GetParamText(false, true) + ";";
							itemName += ("\r\n" + '\t' + "}");
						}
						else {
							itemName += ' ' + CsLexerToken.Get.ToString().ToLower() + ";";
						}
					}

					if ((this.Attributes & MemberAttribute.CanWrite) != 0) {
						if (!compact) {
							itemName += ("\r\n" + '\t' + CsLexerToken.Set.ToString().ToLower());
							itemName += "\r\n" + '\t' + "{";
							itemName += ("\r\n" + '\t' + CsLexerToken.Base.ToString().ToLower() + "." + this.Name + GetParamText(false, true) + "=" + CsLexerToken.Value.ToString().ToLower() + ";");
							itemName += "\r\n" + '\t' + "}";
						}
						else {
							itemName += ' ' + CsLexerToken.Set.ToString().ToLower() + ";";
						}
					}

					itemName += (compact ? "}" : "\r\n}");
					break;
			}
			
			return itemName;
		}
		
		public override string GetParamText(bool useFormatting) {
			string result = base.GetParamText(useFormatting);
			
			if (result == null || result == string.Empty) {
				// The member's own rendering is used only when the base returns null or empty;
				// bold is applied if there is no owner or the owner uses HTML formatting.
				return GetParamText((useFormatting && (Owner == null || Owner.UseHtmlFormatting)), false);
			}
			
			return result;
		}
		
		public override string Description {
			get {
				// With NoDescription set, Desc is skipped and only the base description is
				// returned.
				if ((Attributes & MemberAttribute.NoDescription) == 0) {
					
					string desc = Desc;
					
					if (fullDescription) {
						if (base.Description != string.Empty) {
							// The two parts are joined by the break tag when the owner uses HTML
							// formatting, otherwise by CRLF.
							return desc + ((Owner != null && Owner.UseHtmlFormatting) ? SyntaxConsts.DefaultBrTag : "\r\n") + base.Description;
						}
						return desc;
					}
					else {
						if (desc != string.Empty) {
							return desc;
						}
						return base.Description;
					}
				}
				return base.Description;
			}
		}
		
	}
}
