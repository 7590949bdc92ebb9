using System;
using SD = System.Drawing;
using SW = System.Windows;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml.Serialization;
using GarteTo.Framework.Xml;
using GarteTo.Reporting.VelneNo.Syntax.Lexer;
using GarteTo.Reporting.VelneNo.Syntax.Parsers;

namespace GarteTo.Reporting.VelneNo.Syntax.Parsers
{
	/// <summary>
	/// This class provides Html (mixed with JavaScript) parsing.
	/// </summary>
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
	public class HtmlScriptParser : HtmlParser
	{
        /// <summary>
        /// JavaScript inside Html code has state = state + javaScriptOffset.
        /// </summary>
		protected const int javaScriptOffset = 10;
        /// <summary>
        /// Set when the tag name just lexed is "script". The next symbol, normally the closing
        /// '&gt;', then switches the lexer into JavaScript state.
        /// </summary>
        private bool inScript = false;
        private string scriptTag = "script";
        /// <summary>
        /// Internal JavaScript parser.
        /// </summary>
        protected HtmlJavaScriptParser javaScriptParser;
		
		/// <summary>
		/// Initializes a new instance of the HtmlScriptParser class with default property values.
		/// </summary>
		public HtmlScriptParser()
		{
			javaScriptParser = new HtmlJavaScriptParser(this);
		}

		/// <summary>
		/// Performs lexical analysis of the Html tags.
		/// </summary>
		/// <returns>The token type: STRING, EOF, BLOCK, IDENT etc.</returns>
		protected override int LexTag()
		{
			int token = base.LexTag();
			switch (token)                        
			{
				case GarteTo.Reporting.VelneNo.Syntax.Lexer.Token.IDENT:
					// Case-insensitive match of the identifier starting at tokenPos against "script",
					// comparing scriptTag.Length characters.
					inScript = (currentPos - tokenPos == scriptTag.Length) && (String.Compare(source, tokenPos, scriptTag, 0, scriptTag.Length, true) == 0);
					break;

				case GarteTo.Reporting.VelneNo.Syntax.Lexer.Token.SYMBOL:
					// The switch happens only on the first symbol after the name. inScript is
					// cleared on every symbol, so later symbols in the same tag leave the state
					// alone.
					if (inScript)
						State = javaScriptOffset;
		            inScript = false;
					break;

				// A comment between the name and the symbol cancels the pending switch.
				case GarteTo.Reporting.VelneNo.Syntax.Lexer.Token.COMMENT:
					inScript = false;
					break;
			}
			return token;
		}

        /// <summary>
        /// Causes to shift first point on the size of the second point.
        /// </summary>
        /// <param name="destPos"></param>
        /// <param name="srcPos"></param>
        /// <returns></returns>
        protected SD.Point ShiftPoint(SD.Point destPos, SD.Point srcPos)
        {
            // Script positions count from the copied text, whose first line begins at srcPos.X and
            // whose later lines begin at column 0. So only row 0 gets the column offset. With
            // srcPos (8,3), (4,0) maps to (12,3) and (4,2) maps to (4,5).
            return new SD.Point(destPos.X + (destPos.Y == 0 ? srcPos.X : 0), destPos.Y + srcPos.Y);
        }
        /// <summary>
        /// Recursively copy node with all attributes and errors.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="node"></param>
        /// <param name="pos"></param>
        protected virtual void AddJsNode(ISyntaxNode parent, ISyntaxNode node, SD.Point pos)
        {
            // Copies instead of re-parenting, because every position must move from script-local
            // to page coordinates.
            ISyntaxNode newNode = new SyntaxNode(
                ShiftPoint( node.Position, pos),
                node.Name, 
                node.NodeType, 
                node.Options);
            newNode.Range.EndPoint = ShiftPoint(node.Range.EndPoint, pos);
            parent.AddChild(newNode);
            if (node.HasAttributes)
                foreach (ISyntaxAttribute attribute in node.AttributeList)
                    newNode.AddAttribute(new SyntaxAttribute(
                        ShiftPoint(attribute.Position, pos), 
                        attribute.Name, 
                        attribute.Value));
            if (node.HasErrors)
                foreach (ISyntaxError error in node.ErrorList)
                    newNode.AddError(new SyntaxError(
                        ShiftPoint(error.Position, pos),
                        error.Name,
                        error.Description));
            // Children are copied after the node is attached, so each child lands under the new
            // copy.
            if (node.HasChildren)
                foreach (ISyntaxNode childNode in node.ChildList)
                    AddJsNode(newNode, childNode, pos);
        }

		/// <summary>
		/// Parses the contents of the tag.
		/// </summary>
		/// <returns>True if success, otherwise false.</returns>
		protected override bool ParseBody()
		{
			ISyntaxNode topNode = SyntaxTree.Current;
            if (String.Compare(topNode.Name, scriptTag, true) == 0)
            {
                SD.Point startTokenPos = TokenPosition;
                // Advance until the JavaScript lexer meets the closing tag and drops the state
                // below the offset, or until the text ends.
                if (State >= javaScriptOffset)
                    while (!Eof && State >= javaScriptOffset)
                        MoveNext();
                // strings array has code contains between scripts tags from last token to current token position
                ISyntaxParser jsParser = javaScriptParser;
                // One JavaScript parser is reused for every script block, so the previous block's
                // lines are dropped first.
                jsParser.Strings.Clear();
                // Lines are cut end-first so prevPosition.X still counts from the start of the
                // original line. On a single line with start X 8 and end X 12, Substring(0, 12)
                // and then Substring(8) leave the 4 characters between them.
                for (int i = startTokenPos.Y; i <= prevPosition.Y; i++)
                {
                    string s = (string)Strings[i];
                    if (i == prevPosition.Y)
                        s = s.Substring(0, prevPosition.X);
                    if (i == startTokenPos.Y)
                        s = s.Substring(startTokenPos.X);
                    jsParser.Strings.Add(s);
                }
                // BlockScope is special node type, used to build hierarchycal tree
                ISyntaxNode node = new SyntaxNode(startTokenPos, String.Empty, GarteTo.Reporting.VelneNo.Syntax.NodeType.BlockScope);
                node.AddAttribute(new SyntaxAttribute(startTokenPos, SyntaxConsts.BlockScope, null));
                // The block node is added before the script is parsed so the copied script nodes
                // can be hung under it.
                AddNode(node);
                // Parse text
                jsParser.ReparseText();
                // move parsed tree into SyntaxTree
                if (jsParser.SyntaxTree.Root.HasChildren)
                    foreach (ISyntaxNode topJsNode in jsParser.SyntaxTree.Root.ChildList)
                        AddJsNode(node, topJsNode, startTokenPos);
                // Steps past the token that ended the script so prevPosition marks the end of the
                // whole block.
                MoveNext();
                node.Range.EndPoint = prevPosition;
                topNode.Range.EndPoint = prevPosition;
                // At end of text the base method still runs on the current node.
                if (Token != GarteTo.Reporting.VelneNo.Syntax.Lexer.Token.EOF)
                    return true;
            }
            // Non-script tags, and a script reaching end of text, take the ordinary Html path.
            return base.ParseBody();
        }

        /// <summary>
        /// Builds the syntax tree.
        /// </summary>
        /// <param name="proc">Reference to the function making lexical analysis.</param>
        /// <param name="pos">Start position</param>
        /// <param name="token">Token</param>
        /// <param name="currentPos">Current position</param>
        /// <param name="tokenPos">Token position</param>
        /// <param name="style">Text style used for highlighting.</param>
        /// <param name="state">A State of the parser.</param>
        /// <remarks>
        /// This method checks current parser state. If it is JavaScript - uses its parser, otherwise uses own.
        /// </remarks>
        protected override void ParseToken(GarteTo.Reporting.VelneNo.Syntax.Lexer.LexerProc proc, ref int pos, ref int token, ref int currentPos, ref int tokenPos, ref int style, ref int state)
        {
            // States at or above javaScriptOffset belong to the JavaScript lexer. Lower states
            // belong to the Html lexer.
            if (State >= javaScriptOffset)
                javaScriptParser.DoParseToken(source, proc, ref pos, ref token, ref currentPos, ref tokenPos, ref style, ref state);
            else
                base.ParseToken(proc, ref pos, ref token, ref currentPos, ref tokenPos, ref style, ref state);
        }
             
        /// <summary>
        /// Returns lexical state by state number.
        /// </summary>
        /// <param name="state">State of the parser</param>
        /// <returns>Lexical state</returns>
        /// <remarks>
        /// The <b>HtmlScriptParser</b> class uses <see cref="javaScriptParser"/> if state is equal or more then javaScriptOffset.
        /// </remarks>
        protected override SyntaxParser.LexerState GetLexerState(int state)
        {
            return state < javaScriptOffset ? base.GetLexerState(state) : javaScriptParser.GetState(state);
        }

        /// <summary>
        /// Checks if a specified node is a node wherein the <b>JavaScript</b> parser is used.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        protected virtual bool IsScriptNode(ISyntaxNode node)
        {
            return node.NodeType == GarteTo.Reporting.VelneNo.Syntax.NodeType.BlockScope &&          // node is BlockScope
                node.Parent != null && String.Compare(node.Parent.Name, scriptTag, true) == 0; // has correct parent
        }

        /// <summary>
        /// Returns if at a specified position exists a node wherein the <b>JavaScript</b> parser is used.
        /// </summary>
        /// <param name="position">Position</param>
        protected ISyntaxNode GetScriptNode(SD.Point position)
        {
            // Walks up from the innermost node to the script block. It returns that block's
            // parent, the script tag, or null when the position is not inside a script.
            ISyntaxNode node = GetNodeAt(position);
            while (node != null)
            {
                if (IsScriptNode(node))
                {
                    node = node.Parent;
                    break;
                }
                node = node.Parent;
            }
            return node;
        }

        /// <summary>
        /// Resets parser options.
        /// </summary>
		public override void ResetOptions()
		{
			// Replaces any options set earlier instead of adding to them.
			Options = SyntaxOptions.Outline
				| SyntaxOptions.SmartIndent
				| SyntaxOptions.CodeCompletion
				| SyntaxOptions.SyntaxErrors;
		}


        /// <summary>
        /// Returns text style. Calls text parsing function for appropriate parser.
        /// </summary>
        /// <param name="state">State of parser</param>
        /// <param name="line">Number of line that is being parsed</param>
        /// <param name="s">Text in lexical syntax on line that is being parsed</param>
        /// <param name="pos">Position that is being parsed</param>
        /// <param name="len">Length line that is being parsed</param>
        /// <param name="token">Token what is not intercepted yet</param>
        /// <returns>Structure of style</returns>
        public override int ParseText(int state, int line, string s, ref int pos, ref int len, ref int token)
        {
            return state < javaScriptOffset ? base.ParseText(state, line, s, ref pos, ref len, ref token) : javaScriptParser.ParseText(state, line, s, ref pos, ref len, ref token);
        }

        /// <summary>
        /// Reparses block at a position and updates SyntaxTree.
        /// </summary>
        /// <param name="position">Position</param>
        /// <remarks>
        /// ReparseBlock is used if a cursor is within block scipts.
        /// Otherwise ReparseText is used.
        /// </remarks>
        public override bool ReparseBlock(SD.Point position)
        {
            ISyntaxNode node = GetScriptNode(position);
            if (node != null)
            {
                // Parsing restarts at the script tag itself, so the tag and its body are rebuilt
                // into the cleared node.
                Reset(node.Position.Y, node.Position.X, 0);
                node.Clear();
                MoveNext();
                ParseTag(node);
            }
            // False tells the caller the position is outside any script block.
            return node != null;
        }
                    
        /// <summary>
        /// Gets completion state.
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="textData">Lexemes>text.</param>
        /// <param name="position">Position</param>
        /// <param name="useThread">Reserved.</param>
        /// <param name="e">Assign to variable null if completion is not necessary.</param>
        /// <remarks>
        /// A character on a position may be change by calling the method 
        /// and this change may match with a JavaScript completion.
        /// </remarks>
        public override void CodeCompletion(string text, short[] textData, SD.Point position, bool useThread, CodeCompletionArgs e)
        {
            // Completion is routed by whether the cursor lies inside a script tag's block.
            ISyntaxNode node = GetScriptNode(position);
            if (node != null)
                javaScriptParser.CodeCompletion(text, textData, position, useThread, e);
            else
                base.CodeCompletion(text, textData, position, useThread, e);
        }

        /// <summary>
        /// Returns a type of compeletion should be performed.
        /// </summary>
        /// <param name="ch">Character before a cursor.</param>
        /// <returns>Type of compeletion</returns>
        public override CodeCompletionType GetCompletionType(char ch)
        {
            // These two characters trigger completion wherever the cursor is, inside a script or
            // not.
            switch (ch)
            {
                case SyntaxConsts.Dot:
                    return CodeCompletionType.ListMembers;
                case SyntaxConsts.LeftParen:
                    return CodeCompletionType.ParameterInfo;
            }
            return base.GetCompletionType(ch);
        }

        /// <summary>
        /// Provides the behavior for an internal javaScript parser.
        /// </summary>
        protected class HtmlJavaScriptParser : JavaScriptParser
        {
            private HtmlScriptParser owner;
            private string endScriptTag = "/script>";

            /// <summary>
            /// Initialized a new instance of the HtmlJavaScriptParser class with a specified owner.
            /// </summary>
            /// <param name="owner">Owner</param>
            public HtmlJavaScriptParser(HtmlScriptParser owner)
            {
                this.owner = owner;
                // Gets its own line list, which holds only the text copied from the current script
                // block.
                Strings = new StringList();
                // Starts in JavaScript state so fresh text is lexed as script, not Html.
                DefaultState = javaScriptOffset;
            }

            /// <summary>
            /// Initializes an internal lexer.
            /// </summary>
            protected override void InitLexer()
            {
                // Moves every JavaScript state above the Html range so one state number tells
                // which lexer owns a line. These are assigned before the base initialisation runs.
                stateNormal = javaScriptOffset;
                stateDefine = javaScriptOffset + 1;
                stateComment = javaScriptOffset + 2;
                base.InitLexer();
            }
             
            /// <summary>
            /// Gets a lexer state by state number.
            /// </summary>
            /// <param name="state"></param>
            /// <returns></returns>
            public SyntaxParser.LexerState GetState(int state)
            {
                return GetLexerState(state);
            }

            /// <summary>
            /// Processes lexemes.
            /// </summary>
            /// <returns>Number of lexeme</returns>
            protected override int LexSymbol()
            {
                char c = source[this.currentPos];
                // The length check needs at least one character after '<'. The case-insensitive
                // compare looks for "/script>".
                if (c == '<' && currentPos < source.Length - 1 && String.Compare(source, currentPos + 1, endScriptTag, 0, endScriptTag.Length, true) == 0)
                {
                    // Both parsers are reset to state 0 so the closing tag and the text after it
                    // are lexed as Html.
                    State = 0;
                    owner.State = 0;
                    return GarteTo.Reporting.VelneNo.Syntax.Lexer.Token.BLOCK;
                }
                return base.LexSymbol();
            }

            /// <summary>
            /// Performs lexical analysis of the source text by the JavaScript parser.
            /// </summary>
            /// <param name="source">Text.</param>
            /// <param name="proc">Reference to the function making lexical analysis.</param>
            /// <param name="pos">Start position</param>
            /// <param name="token">Token</param>
            /// <param name="currentPos">Current position</param>
            /// <param name="tokenPos">Token position</param>
            /// <param name="style">Text style used for highlighting.</param>
            /// <param name="state">A State of the parser.</param>
            public void DoParseToken(string source, GarteTo.Reporting.VelneNo.Syntax.Lexer.LexerProc proc, ref int pos, ref int token, ref int currentPos, ref int tokenPos, ref int style, ref int state)
            {
                // Lexes straight from the owner's text, so tokens and positions are those of the
                // page.
                this.source = source;
                ParseToken(proc, ref pos, ref token, ref currentPos, ref tokenPos, ref style, ref state);
            }
            /// <summary>
            /// Reparses block at a position.
            /// </summary>
            /// <param name="position">Position</param>
            /// <param name="text">Text block</param>
            /// <param name="node">Parent node</param>
            /// <param name="completionType">Member required.</param>
            /// <returns>True if success, otherwise false.</returns>
            public override bool ReparseBlock(SD.Point position, string text, out ISyntaxNode node, CodeCompletionType completionType)
            {
                // Forwards to the owner, whose text and tree cover the whole page and not just the
                // copied script.
                return owner.ReparseBlock(position, text, out node, completionType);
            }
        }
	}
}
