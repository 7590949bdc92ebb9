/*
 * Builds the C# entries shown by code completion and parameter hints, including their parameter
 * text, their descriptions and override stubs for inserting members. CsListMember does all of
 * this, reading the member's parameters, current parameter index, member type, attributes and
 * owner. The Description property calls Desc, which may return the current parameter's own
 * description. GetTemplate writes an override declaration whose body calls the base member. The
 * completion list creates entries in full-description mode, and the parameter-info container
 * creates them in short mode.
 */
using System;
using GarteTo.Reporting.VelneNo.Common;
using GarteTo.Reporting.VelneNo.Syntax.Parsers;

namespace GarteTo.Reporting.VelneNo.Syntax.CodeCompletion
{
    public class CsListMember : ListMember
    {
        /// <summary>
        /// When false, Desc leaves out the qualifier, type, name and parameter summary, so the
        /// description falls back to the current parameter's text or to base.Description.
        /// </summary>
        private bool fullDescription = true;

        public CsListMember()
        {
        }

        public CsListMember(IListMembers owner, bool fullDescription)
            : base(owner)
        {
            this.fullDescription = fullDescription;
        }

        /// <summary>
        /// With parameters "int x" and "string s", CurrentParamIndex 1 and formatting on, this
        /// gives "(int x, " followed by "string s" wrapped in the bold tags and then ")". In
        /// compact mode it gives only the names, "(x, s)", which GetTemplate uses as base-call
        /// arguments.
        /// </summary>
        protected virtual string GetParamText(bool useFormatting, bool compact)
        {
            string str = string.Empty;
            for (int i = 0; Parameters != null && i < Parameters.Count; i++)
            {
                IParameterMember member = Parameters[i];
                // A parameter's non-empty Text is used as it stands; otherwise its qualifier, type
                // and name are joined with spaces.
                string param = compact ? member.Name : member.Text != string.Empty ? member.Text :
                    JoinWithSpace(new string[] { member.Qualifier, member.DataType, member.Name });

                if (useFormatting && i == CurrentParamIndex)
                    param = SyntaxConsts.DefaultBoldTag + param + SyntaxConsts.DefaultBoldEndTag;

                str = str != string.Empty ? str + ", " + param : param;								
            }

            switch (MemberType)
            {
                case VelneNoMemberTypes.Indexer:
                    // An indexer with no parameters yields an empty string rather than "[]", while
                    // every other member type always gets parentheses, even "()".
                    return str != string.Empty ? "[" + str + "]" : str;
                default:
                    return "(" + str + ")";
            }
        }

        protected virtual string Desc
        {
            get
            {
                string str = fullDescription ? JoinWithSpace(new string[] { Qualifier, DataType, DisplayText }) : string.Empty;
                switch (MemberType)
                {
                    case VelneNoMemberTypes.Method:
                    case VelneNoMemberTypes.Indexer:
                        // If the current parameter has its own non-empty description, that alone
                        // is returned and replaces the member summary.
                        if (Parameters != null && CurrentParamIndex >= 0 && CurrentParamIndex < Parameters.Count)
                        {
                            string paramDesc = Parameters[CurrentParamIndex].Description;
                            if (paramDesc != string.Empty) return paramDesc;
                        }

                        if (fullDescription)
                        {
                            str = JoinWithSpace(str, ParamText);
                            // The overload count is appended only when it is positive.
                            if (Overloads > 0) str = JoinWithSpace(str, string.Format(StringConsts.MethodOverloads, Overloads));
                        }

                        break;
                }

                return str;
            }
        }

        /// <summary>
        /// Outside compact mode the qualifier loses virtual and abstract and gains override. The
        /// IndexOf check is a substring match, so override is added at most once. For example,
        /// "public virtual int Foo(int x)" becomes "public override int Foo(int x)" followed by a
        /// body whose line begins with the caret marker and then holds "base.Foo(x);".
        /// </summary>
        public override string GetTemplate(bool compact)
        {
            string str = string.Empty;
            if (!compact)
            {
                str = RemoveStrings(Qualifier, new string[] {
                            CsLexerToken.Virtual.ToString().ToLower(),
							CsLexerToken.Abstract.ToString().ToLower()}, true).Trim();

                string comp = CsLexerToken.Override.ToString().ToLower();
                if (str.IndexOf(comp) < 0) str = JoinWithSpace(str, comp);
            }

            // Only methods and indexers get a body; any other member type returns just this
            // declaration line.
            string result = JoinWithSpace(new string[] { str, DataType, Name }) + GetParamText(false, false);
            switch (MemberType)
            {
                case VelneNoMemberTypes.Method:
                    if (!compact)
                    {
                        result += "\r\n{";
                        result += "\r\n" + '\t' + SyntaxConsts.DefaultCaretSymbol;
                        result += CsLexerToken.Base.ToString().ToLower() + "." + Name + GetParamText(false, true) + ";";
                        result += "\r\n}";
                    }
                    break;

                case VelneNoMemberTypes.Indexer:
                    // In compact mode a readable and writable indexer ends as "{ get; set;}".
                    // Outside compact mode, each accessor gets its own braced body.
                    result += compact ? "{" : "\r\n{";
                    if ((Attributes & MemberAttribute.CanRead) != 0)
                    {
                        if (!compact)
                        {
                            result += "\r\n" + '\t' + CsLexerToken.Get.ToString().ToLower();
                            result += "\r\n" + '\t' + "{";
                            result += "\r\n" + '\t' + SyntaxConsts.DefaultCaretSymbol;
                            result += CsLexerToken.Return.ToString().ToLower() + ' ' + CsLexerToken.Base.ToString().ToLower() + "." + Name + GetParamText(false, true) + ";";
                            result += "\r\n" + '\t' + "}";
                        }
                        else
                        {
                            result += ' ' + CsLexerToken.Get.ToString().ToLower() + ";";
                        }
                    }
                    if ((Attributes & MemberAttribute.CanWrite) != 0)
                    {
                        if (!compact)
                        {
                            result += "\r\n" + '\t' + CsLexerToken.Set.ToString().ToLower();
                            result += "\r\n" + '\t' + "{";
                            // The setter stub assigns value through the base indexer using the
                            // compact argument list.
                            result += "\r\n" + '\t' + CsLexerToken.Base.ToString().ToLower() + "." + Name + GetParamText(false, true) + "=" + CsLexerToken.Value.ToString().ToLower() + ";";
                            result += "\r\n" + '\t' + "}";
                        }
                        else
                        {
                            result += ' ' + CsLexerToken.Set.ToString().ToLower() + ";";
                        }
                    }
                    result += compact ? "}" : "\r\n}";
                    break;
            }

            return result;
        }

        public override string GetParamText(bool useFormatting)
        {
            string str = base.GetParamText(useFormatting);
            // The base text is preferred, and only a null or empty result falls back to this
            // class's own builder. Bolding stays on only when there is no owner or the owner uses
            // HTML formatting.
            if (str == null || str == string.Empty)
                return GetParamText(useFormatting && (Owner == null || Owner.UseHtmlFormatting), false);

            return str;
        }

        public override string Description
        {
            get
            {
                // Members flagged NoDescription skip Desc entirely and return base.Description.
                if ((Attributes & MemberAttribute.NoDescription) == 0)
                {
                    string str = Desc;
                    if (fullDescription)
                    {
                        // In full mode, Desc comes first and base.Description follows, separated
                        // by the break tag under HTML formatting or by CRLF otherwise.
                        return base.Description == string.Empty ? str :
                            str + (Owner != null && Owner.UseHtmlFormatting ? SyntaxConsts.DefaultBrTag : "\r\n") + base.Description;
                    }
                    else
                    {
                        return str == string.Empty ? base.Description : str;
                    }
                }
                {
                    return base.Description;
                }
            }
        }
    }

    public class CsListMembers : ListMembers
    {
        public override IListMember CreateListMember()
        {
            // Completion list entries use full descriptions.
            return new CsListMember(this, true);
        }

        public CsListMembers()
        {

        }
    }

    public class CsParameterInfo : Syntax.CodeCompletion.ParameterInfo
    {
        public override IListMember CreateListMember()
        {
            // Parameter-hint entries use short descriptions, so they show the current parameter's
            // description or fall back to base.Description.
            return new CsListMember(this, false);
        }

        public CsParameterInfo()
        {

        }
    }
}
