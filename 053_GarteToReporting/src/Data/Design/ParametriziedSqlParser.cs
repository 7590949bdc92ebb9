/*
 * Checks the SQL placeholders that start with a configured character while parsing SQL text. The
 * constructor registers that character with the identifier lexer procedure in the normal state.
 * LexIdentifier then turns a placeholder into the SQLParamter token, and ParseSimpleExpression
 * checks that token against Parameters. In named modes the check is by name, and in other modes it
 * is by counting placeholders against Parameters.Count. The count lives in _paramsCount, which
 * ParseUnit resets before each parse.
 */
using System;
using System.Collections.Generic;
using System.Text;

using GarteTo.Framework.Localization;
using GarteTo.Reporting.VelneNo.Syntax;
using GarteTo.Reporting.VelneNo.Syntax.Parsers;

namespace GarteTo.Reporting.Data.Design
{
    internal class ParametriziedSqlParser : SqlParser
    {
        private const int StateNormal = 0;
        private const int StateComment = 1;

        /// <summary>
        /// LexIdentifier returns this token code and ParseSimpleExpression tests for it, so the two
        /// methods stay linked by this one constant.
        /// </summary>
        private const int SQLParamter = 9999;

        /// <summary>
        /// Counts the positional placeholders seen in the current unit; ParseUnit resets it to
        /// zero.
        /// </summary>
        private int _paramsCount = 0;

        /// <summary>
        /// The constructor always replaces this '@' default with its argument.
        /// </summary>
        private char _paramChar = '@';

        /// <summary>
        /// The names that named placeholders are matched against; in positional modes only the
        /// count of entries matters.
        /// </summary>
        private List<string> _parameters = new List<string>();

        public ParametriziedSqlParser(char startParamChar)
        {            
            _paramChar = startParamChar;
            RegisterLexerProc(StateNormal, new [] { _paramChar }, lexIdentifierProc);            
        }

        protected override GarteTo.Reporting.VelneNo.Syntax.ISyntaxParser CreateThreadParser()
        {
            // The new parser gets its own StringList and a copy of the mode and names, so later
            // edits to one parser's Parameters leave the other unchanged.
            ParametriziedSqlParser result = new ParametriziedSqlParser(_paramChar);
            result.Strings = new GarteTo.Reporting.VelneNo.Syntax.StringList();
            CopyParameters(result);
            return result;
        }

        private void CopyParameters(ParametriziedSqlParser result)
        {
            result.ParameterMode = this.ParameterMode;
            // Clearing first makes the target list match this one instead of appending to it.
            result.Parameters.Clear();
            foreach (string item in this.Parameters)
            {
                result.Parameters.Add(item);
            }
        }

        public ParameterMode ParameterMode { get; set; }
        public List<string> Parameters { get { return _parameters; } }

        protected override int LexIdentifier()
        {
            char c = source[currentPos];
            if (c == _paramChar)
            {
                // Skips the start character; in named modes LexIdent then consumes the name, so
                // "@CustomerId" becomes one token whose text includes the start character.
                currentPos++;
                if (ParameterMode == ParameterMode.NamedCaseInsensitive || ParameterMode == ParameterMode.NamedCaseSensitive)                
                    LexIdent();                
                // In modes that are not named, the token is the start character alone, for example
                // a single "?".
                return SQLParamter;
            }
            else
                return base.LexIdentifier();
        }

        protected override bool ParseSimpleExpression(ref ISyntaxNode node)
        {
            bool result = true;
            if (Token == SQLParamter)
            {
                if (ParameterMode == ParameterMode.NamedCaseInsensitive || ParameterMode == ParameterMode.NamedCaseSensitive)
                {
                    // Substring(1) drops the start character, and the name is compared against
                    // Parameters with or without case according to the mode.
                    string paramName = TokenString.Substring(1);
                    StringComparison comparison = ParameterMode == ParameterMode.NamedCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                    // A name that is not found is reported as a syntax error, but result stays
                    // true and no node is assigned, so node keeps the value passed in.
                    if (!Parameters.Exists(p => string.Equals(p, paramName, comparison)))
                        SyntaxError(Language.CurrentLanguage.GetString(@"Reporting.Descriptions", @"ParametrizedDataSource.UnknownParameter", @"Unknown parameter (parameter was not found in Parameters collection of data source)"));
                    MoveNext();
                }
                else
                {
                    // Each positional placeholder takes the next slot; with two Parameters, the
                    // third placeholder makes the count 3, which is greater than 2 and gives an
                    // error and false.
                    _paramsCount++;                
                    if (_paramsCount > Parameters.Count)
                    {
                        result = false;
                        SyntaxError(Language.CurrentLanguage.GetString(@"Reporting.Descriptions", @"ParametrizedDataSource.TooManyParameters", @"Too many parameters"));
                        // The token is consumed even on error, so parsing moves past it.
                        MoveNext();
                    }
                    else
                    {
                        node = new SyntaxNode(
                            TokenPosition,
                            TokenString,
                            61);
                        MoveNext();
                    }
                }
            }
            else
                return base.ParseSimpleExpression(ref node);
            return result;
        }

        protected override bool ParseUnit()
        {
            // Without this reset, a reused parser would carry the count from an earlier unit and
            // report too many parameters.
            _paramsCount = 0;
            return base.ParseUnit();
        }
    }    
}
