/*
 * Provides C-language code completion on top of the shared .NET repository logic by overriding its
 * symbol lookup, type resolution and member description hooks. Types are resolved by following
 * typedef chains through FindTypeDef, which also counts pointer levels so that GetMemberAccessType
 * and GetExpressionType can accept '.' only on non-pointers and '->' only on single pointers.
 * Struct and union bodies, including anonymous ones, are searched as if their fields belonged to
 * the enclosing scope. Macros get '#define' style descriptions, optionally HTML-escaped, and
 * static helpers locate the declaration that follows a position for XML comment templates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using GarteTo.Reporting.VelneNo.Syntax;
using GarteTo.Reporting.VelneNo.Syntax.Parsers;
using GarteTo.Reporting.VelneNo.Common;

namespace GarteTo.Reporting.VelneNo.Syntax.CodeCompletion
{
	/// <summary>
	/// Repository class for C language symbol lookup and member list generation.
	/// </summary>
	public class CRepository : NETRepository
	{
		#region Private Constants

		/// <summary>
		/// HTML entity replacements that StringToHtml substitutes for the matching raw characters.
		/// </summary>
		private const string htmlLt   = "&lt;";
		private const string htmlQt   = "&gt;";
		private const string htmlAmp  = "&amp;";
		private const string htmlQuot = "&quot;";
		private const string htmlNbsp = "&nbsp;"; // space symbol

        #endregion

		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		///<param name="caseSensitive">Flag that specifies if tokens are matched with case sensitive rules.</param>
		///<param name="syntaxTree">Reference to syntax tree object instance.</param>
		public CRepository(bool caseSensitive, ISyntaxTree syntaxTree)
			: base(caseSensitive, syntaxTree)
		{
		}

		#endregion

        #region Overrides

		/// <summary>
		/// Returns true when some Modifier attribute holds the lowercased name of the Typedef lexer
		/// token, and false for nodes without attributes.
		/// </summary>
		private bool IsTypeDef(ISyntaxNode node)
		{
			if (node.HasAttributes)
				foreach (ISyntaxAttribute attr in node.AttributeList)
					if (attr.Name == NetNodeType.Modifier.ToString() && (string)attr.Value == CLexerToken.Typedef.ToString().ToLower())
						return true;
			return false;
		}

		/// <summary>
		/// Escapes '&lt;', '&gt;', '&amp;' and '"' one character at a time and copies every other
		/// character as is; null or empty input is returned unchanged. For example, "a&lt;b"
		/// becomes "a&amp;lt;b".
		/// </summary>
		private string StringToHtml(string str)
		{
			if (str == string.Empty || str == null)
				return str;
			
			StringBuilder sb = new StringBuilder();
			sb.Length = 0;

			foreach (char c in str)
			{
				switch (c)
				{
					case '<':
						sb.Append(htmlLt);
						break;
					case '>':
						sb.Append(htmlQt);
						break;
					case '&':
						sb.Append(htmlAmp);
						break;
					case '"':
						sb.Append(htmlQuot);
						break;
					case '=':
						sb.Append(c);
						break;
					default:
						sb.Append(c);
						break;
				}
			}

			return sb.ToString();
		}

        /// <summary>
		/// Obtains syntax node's (reference) attributes.
		/// </summary>
		/// <param name="node">Reference node.</param>
		/// <param name="attributes">Default attributes flags.</param>
		protected override MemberAttribute GetNodeAttributes(ISyntaxNode node, MemberAttribute attributes)
		{
			// Macro and macro-function nodes get the NoDescription flag added; a null node or any
			// other node type returns the given flags unchanged.
			if (node != null)
				switch (node.NodeType)
				{
				case (int)NetNodeType.MacroFunction:
				case (int)NetNodeType.Macro:
					return attributes | MemberAttribute.NoDescription;
				}
			return attributes;
		}

		/// <summary>
		/// For macro members outside parameter info, a full description is forced, so the '#define'
		/// text built by GetFullDescription is shown rather than a short one.
		/// </summary>
		public override string GetDescription(IListMembers members, ISyntaxNode node, object member, string name, bool fullDescription)
		{
			if (member is ISyntaxNode && !(members is IParameterInfo))
			{
				ISyntaxNode memberNode = (ISyntaxNode)member;
				if (memberNode.NodeType == (int)NetNodeType.Macro
					|| memberNode.NodeType == (int)NetNodeType.MacroFunction)
					fullDescription = true;
			}
			return base.GetDescription(members, node, member, name, fullDescription);
		}

		/// <summary>
		/// Checks whether the node references type defined by typedef.
		/// </summary>
		/// <param name="node">Node reference.</param>
		/// <param name="name">Reference type name.</param>
		/// <param name="pointerType">Pointer reference type.</param>
		/// <returns>Returns true if the <c>node</c> references type defined by typedef, false otherwise.</returns>
		protected virtual bool IsTypeDefReference(ISyntaxNode node, ref string name, ref int pointerType)
		{
			// Only typedef'd Struct nodes qualify. Such a node counts as a reference only when it
			// has no children, meaning it has no body of its own, and then its Type attribute
			// supplies the referenced name.
			bool result = (node.NodeType == (int)NetNodeType.Struct && IsTypeDef(node));
			if (result)
			{
				// search type definition
				result = !node.HasChildren;
				if (result)
				{
					ISyntaxAttribute attr = node.FindAttribute(NetNodeType.Type.ToString());
					if (attr != null)
						name = attr.Value.ToString();
				}
				// Leading stars of the TypeDeclaration attribute add to the pointer depth even
				// when the struct has a body; for example, "**p" adds 2.
				ISyntaxAttribute ptr = node.FindAttribute(NetNodeType.TypeDeclaration.ToString());
				if (ptr != null)
				{
					string s = ptr.Value.ToString();
					if (s.StartsWith("*"))
						pointerType += s.Length - s.TrimStart('*').Length;
				}
			}
			return result;
		}

		/// <summary>
		/// Checks whether the node references a type through a typedef name.
		/// </summary>
		/// <param name="node">Node reference.</param>
		/// <param name="name">Reference type name.</param>
		/// <returns>Returns true if the <c>node</c> references a type through a typedef name, false otherwise.</returns>
		protected virtual bool IsRecursiveTypeDefReference(ISyntaxNode node, ref string name)
		{
			// A childless typedef'd TypedefName counts as a reference only when its Type attribute
			// names something other than the node itself, so a self-named typedef ends the chain
			// instead of looking up itself again.
			if (node.NodeType == (int)NetNodeType.TypedefName && !node.HasChildren && IsTypeDef(node))
			{
				// search type definition
				ISyntaxAttribute attr = node.FindAttribute(NetNodeType.Type.ToString());
				if (attr != null && attr.Value.ToString() != node.Name)
				{
					name = attr.Value.ToString();
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Find declaration, which is reference by node.
		/// </summary>
		/// <param name="node">The referenced node.</param>
		/// <param name="refNode">Reference node.</param>
		/// <param name="position">The reference location.</param>
		/// <param name="pointerType">Returns the pointer type reference.</param>
		/// <returns>Returns declaration node (type def).</returns>
		public virtual ISyntaxNode FindTypeDef(ISyntaxNode node, ISyntaxNode refNode, Point position, ref int pointerType)
		{
			// Follows the typedef chain from the node until a node is neither kind of typedef
			// reference. Each step strips trailing stars from the name, adds their count to
			// pointerType, and looks the bare name up with GetDeclaration. Visited names are kept
			// so a cycle stops the loop. A non-node declaration yields null.
			object declNode = node;
			string name = string.Empty;
			IList<string> usedTypesList = null;
			while (declNode != null && (IsTypeDefReference((ISyntaxNode)declNode, ref name, ref pointerType) || IsRecursiveTypeDefReference((ISyntaxNode)declNode, ref name)))
			{
				string s = name;
				// For example, a name of "Foo**" is looked up as "Foo" and adds 2 to pointerType.
				if (name.EndsWith("*"))
				{
					s = name.TrimEnd('*');
					pointerType += name.Length - s.Length;
				}
				// When a name repeats, the loop stops and the current node is returned as the
				// result.
				if (usedTypesList != null && usedTypesList.IndexOf(s) >= 0)
					break; // do not enter infinite loop
				if (usedTypesList == null)
					usedTypesList = new List<string>();
				usedTypesList.Add(s);
				CodeCompletionScope scope;
				declNode = GetDeclaration((ISyntaxNode)declNode, refNode, position, s, out scope);
			}
			return (declNode is ISyntaxNode ? (ISyntaxNode)declNode : null);
		}
		
		/// <summary>
		/// Handles both '.' and '-&gt;': the left operand (child 0) is typed recursively, its
		/// typedef chain is followed, and then the member named by this node is looked up in that
		/// type. All out values are set first, so they are assigned even when the node has no
		/// children. Other node kinds use the base logic.
		/// </summary>
		protected override object GetExpressionType(Point position, ISyntaxNode node, ISyntaxNode refNode, out CodeCompletionScope scope, out object arrayType, out object genericType, out int pointerType)
		{
			object result = null;
			switch ((NetNodeType)node.NodeType)
			{
				case NetNodeType.MemberAccessExpression:
				case NetNodeType.PointerMemberAccessExpression:
					{
						scope = CodeCompletionScope.None;
						arrayType = null;
						genericType = null;
						pointerType = 0;
						if (node.HasChildren)
						{
							result = GetExpressionType(node.ChildList[0].Position, node.ChildList[0], refNode, out scope, out arrayType, out genericType, out pointerType);
							if (result != null)
							{
								if (result is ISyntaxNode)
									result = FindTypeDef((ISyntaxNode)result, refNode, position, ref pointerType);
								// The out arguments are assigned again by this member lookup,
								// replacing the values set by the operand lookup above.
								result = GetExpressionType((IList<string>)null, node, refNode, position, result, node.Name, out scope, out arrayType, out genericType, out pointerType);
								if (result != null && !IsValidMemberAccessType(node, scope))
									result = null;
							}
						}
					}
					break;
				default:
					result = base.GetExpressionType(position, node, refNode, out scope, out arrayType, out genericType, out pointerType);
					break;
			}
			return result;
		}

		/// <summary>
		/// After the base lookup and typedef resolution, the C access rule is applied. '.' requires
		/// a pointer depth of 0 and '-&gt;' requires exactly 1. For example, with "struct S **pp",
		/// the expression "pp-&gt;x" has depth 2 and yields null.
		/// </summary>
		protected override object GetMemberAccessType(ISyntaxNode node, ISyntaxNode refNode, ref string name, ref Point position, out CodeCompletionScope scope, out int pointerType)
		{
			object declNode = base.GetMemberAccessType(node, refNode, ref name, ref position, out scope, out pointerType);
			if (declNode is ISyntaxNode)
				declNode = FindTypeDef((ISyntaxNode)declNode, refNode, position, ref pointerType);
			if (declNode != null)
			{
				switch ((NetNodeType)node.NodeType)
				{
					case NetNodeType.MemberAccessExpression:
						if (pointerType > 0) return null;
						break;
					case NetNodeType.PointerMemberAccessExpression:
						if (pointerType != 1) return null;
						break;
				}
			}
			return declNode;
		}

		/// <summary>
		/// For a macro function with an args node, one parameter is added per
		/// MacroFunctionParameter that has a child, named after that child. The result is null when
		/// none qualifies, and the base logic is not consulted.
		/// </summary>
		protected override IParameterMembers GetNodeParameters(ISyntaxNode node, ISyntaxNode refNode)
		{
			IParameterMembers parameters = null;
			if (node.NodeType == (int)NetNodeType.MacroFunction)
			{
				ISyntaxNode args = node.FindNode((int)NetNodeType.MacroFunctionArgs);
				if (args != null)
				{
					if (args.HasChildren)
						foreach (ISyntaxNode arg in args.ChildList)
						{
							if (arg.NodeType == (int)NetNodeType.MacroFunctionParameter && arg.HasChildren)
							{
								if (parameters == null)
									parameters = new ParameterMembers();
								IParameterMember member = parameters.AddParameterMember();
								member.Name = arg.ChildList[0].Name;
							}
						}
					return parameters;
				}
			}
			// When the base finds no parameters but the node has a ParameterType child, a single
			// "void" parameter is returned, so the declaration still shows a parameter list.
			parameters = base.GetNodeParameters(node, refNode);
			if (parameters == null)
				if (node.FindNode((int)NetNodeType.ParameterType) != null)
				{
					parameters = new ParameterMembers();
					IParameterMember member = parameters.AddParameterMember();
					member.DataType = "void";
				}
			return parameters;
		}

		/// <summary>
		/// Builds a prefix such as "struct " or "union " from the lowercased node type name, and
		/// puts "typedef " in front for typedef'd nodes. For example, a typedef'd union gives
		/// "typedef union ".
		/// </summary>
		protected override string GetNodeTypeQualifier(ISyntaxNode node)
		{
			string result = string.Empty;
			switch ((NetNodeType)node.NodeType)
			{
				case NetNodeType.Struct:
				case NetNodeType.Union:
					result = ((NetNodeType)node.NodeType).ToString().ToLower() + " ";
					break;
			}
			if (IsTypeDef(node))
				result = CLexerToken.Typedef.ToString().ToLower() + " " + result;
			return result;
		}

        /// <summary>
        /// Composes the description as the type prefix plus the resolved data type, then the name
        /// and parameters. Function pointers are named "(*name)", and typedef pointers get one
        /// leading star per level. An array suffix is appended after that. Macros also get their
        /// parameter names and body, and the whole text is prefixed with "#define ".
        /// </summary>
        protected override string GetFullDescription(IListMembers members, ISyntaxNode node)
		{
			string result;
			Point position = node.Position;
			bool isArray = false;
			int pointerType = 0;
			// When a list is given, the member comes from it, so the description follows that
			// list's formatting.
			IListMember member = (members != null ? members.CreateListMember() : new ListMember());
			member.DataType = (GetNodeTypeQualifier(node) + GetNodeDataType(node, null, true, true, ref position, ref isArray, ref pointerType)).Trim();
			member.Name = node.Name;
			MemberAttribute attributes;
			member.MemberType = GetMemberIndex(node, out attributes);
			if (member.Name != string.Empty && node.FindAttribute(NetNodeType.FunctionPointer.ToString()) != null)
				member.Name = "(*" + member.Name + ")";
			else
			{
				string name = node.Name;
				// Reset so that only the typedef's own stars are counted, not those collected by
				// GetNodeDataType above.
				pointerType = 0;
				if (this.IsTypeDefReference(node, ref name, ref pointerType))
					if (pointerType > 0)
						member.Name = new string('*', pointerType) + member.Name;
			}
			member.Parameters = GetNodeParameters(node, null);
			result = member.Description;
			if (isArray)
			{
				// The array suffix comes from the ArraySpecifier attribute or, failing that, from
				// the last '[' in the Type attribute. For example, "int[3][4]" contributes "[4]".
				ISyntaxAttribute arraySpecifier = node.FindAttribute(NetNodeType.ArraySpecifier.ToString());
				if (arraySpecifier != null)
					result += arraySpecifier.Value.ToString();
				else
				{
					arraySpecifier = node.FindAttribute(NetNodeType.Type.ToString());
					int start = arraySpecifier.Value.ToString().LastIndexOf("[");
					if (start >= 0)
						result += arraySpecifier.Value.ToString().Substring(start);
				}
			}
			if (node.NodeType == (int)NetNodeType.Macro
				|| node.NodeType == (int)NetNodeType.MacroFunction)
			{
				foreach (ISyntaxNode n in node.Childs)
					if (n.NodeType == (int)NetNodeType.Parameter)
						result += " " + n.Name;
				ISyntaxAttribute bodyArg = node.FindAttribute("Macro Body");
				if (bodyArg != null)
				{
					// The macro body is escaped only when the list renders HTML.
					if (members != null && members.UseHtmlFormatting)
						result += " " + StringToHtml(bodyArg.Value.ToString());
					else
						result += " " + bodyArg.Value.ToString();
				}
				if (result != string.Empty)
					result = "#define " + result;
			}
			return result;
		}

		protected override bool SuppressDeclarationReferences(ISyntaxNode node)
		{
			return IsDeclarationNode(node);
		}

		/// <summary>
		/// Adds the node unless its name starts with "_anonymus". It descends into children when
		/// recursive, or when the node is a struct or union definition or an anonymous struct or
		/// union, so their fields show at the enclosing level. Children are skipped if they carry a
		/// block scope or start at or after the position on the same line or later.
		/// </summary>
		protected override void FillMembers(IListMembers members, ISyntaxNode node, Point position, string filter, CodeCompletionScope scope, bool recursive)
		{
			if (!IsUnnamedStruct(node))
				FillMember(members, node, filter, scope);
			bool isDataNode = (node.NodeType == (int)NetNodeType.StructDefinition || node.NodeType == (int)NetNodeType.UnionDefinition);
			bool isAnonymusData = ((node.NodeType == (int)NetNodeType.Struct || node.NodeType == (int)NetNodeType.Union) && node.FindAttribute("_anonymus") != null);
			if (recursive || isDataNode || isAnonymusData)
			{
				if (node.HasChildren)
					foreach (ISyntaxNode child in node.ChildList)
						if (child.FindAttribute(SyntaxConsts.BlockScope) == null &&
							!(child.Position.Y > position.Y || (child.Position.Y == position.Y && child.Position.X >= position.X)))
							FillMembers(members, child, position, filter, scope, recursive);
			}
		}

		/// <summary>
		/// Finds the first match in depth-first pre-order, using the same descent and child filter
		/// as FillMembers. An empty name never matches a node directly.
		/// </summary>
		protected override object FindDeclaration(ISyntaxNode node, Point position, string name, CodeCompletionScope scope, bool recursive)
		{
			if (name != string.Empty && CanFilter(null, node, name) && IsScopeValid(scope, node))
				return node;
			bool isDataNode = (node.NodeType == (int)NetNodeType.StructDefinition || node.NodeType == (int)NetNodeType.UnionDefinition);
			bool isAnonymusData = ((node.NodeType == (int)NetNodeType.Struct || node.NodeType == (int)NetNodeType.Union) && node.FindAttribute("_anonymus") != null);
			if (recursive || isDataNode || isAnonymusData)
			{
				if (node.HasChildren)
					foreach (ISyntaxNode child in node.ChildList)
						if (child.FindAttribute(SyntaxConsts.BlockScope) == null &&
							!(child.Position.Y > position.Y || (child.Position.Y == position.Y && child.Position.X >= position.X)))
						{
							object result = FindDeclaration(child, position, name, scope, recursive);
							if (result != null)
								return result;
						}
			}
			return null;
		}

		/// <summary>
		/// Error nodes add nothing. When the node's declaration is a macro with children and the
		/// filter is non-empty, the filter is replaced by the name of the macro's first child
		/// before the base fills the list.
		/// </summary>
		protected override void FillMembers(IListMembers members, IList<ISyntaxNode> types, ISyntaxNode node, Point position, string filter, CodeCompletionScope scope, ref int selIndex)
		{
			if (node.NodeType != (int)NetNodeType.Error)
			{
				object decl = FindDeclaration(string.Empty, node, node.Position);
				if (decl is ISyntaxNode)
				{
					ISyntaxNode declNode = (ISyntaxNode)decl;
					if (declNode.NodeType == (int)NetNodeType.Macro
						&& declNode.HasChildren
						&& filter != string.Empty)
						filter = declNode.ChildList[0].Name;
				}
				base.FillMembers(members, types, node, position, filter, scope, ref selIndex);
			}
		}

		/// <summary>
		/// Any found block gets the full set of scope flags listed here. If the block is a struct
		/// or union, the parents are climbed to the first ancestor that is neither, which may be
		/// null.
		/// </summary>
		protected override object GetBlockNodeType(ISyntaxNode node, ref Point position, bool checkBlock, bool updatePos, out CodeCompletionScope scope)
		{
			object result = base.GetBlockNodeType(node, ref position, checkBlock, updatePos, out scope);
			if (result != null)
				scope = CodeCompletionScope.Static | CodeCompletionScope.Instance | CodeCompletionScope.Global | CodeCompletionScope.Protected | CodeCompletionScope.Private | CodeCompletionScope.Snippets;
			if (result is ISyntaxNode)
			{
				node = (ISyntaxNode)result;
				while (node != null && (node.NodeType == (int)NetNodeType.Struct || node.NodeType == (int)NetNodeType.Union))
					node = node.Parent;
				return node;
			}
			return result;
		}

		/// <summary>
		/// Embedded structs and unions, as defined by IsEmbeddedStruct, always get member index 8
		/// in place of the base value.
		/// </summary>
		protected override int GetMemberIndex(ISyntaxNode node, out MemberAttribute attributes)
		{
			int result = base.GetMemberIndex(node, out attributes);
			if (IsEmbeddedStruct(node))
				result = 8;
			return result;
		}

		protected override ISyntaxNode GetChildByName(ISyntaxNode node, string name, Point position, bool declarations, bool recursive)
		{
			// Parameter nodes are always searched recursively.
			ISyntaxNode result = base.GetChildByName(node, name, position, declarations, recursive || node.NodeType == (int)NetNodeType.Parameter);
			if (result == null)
			{
				// find typedef name (ex. typedef struct a{...} b;)
				ISyntaxAttribute ta = node.FindAttribute(NetNodeType.TypeDeclaration.ToString());
				// Handles the second name of "typedef struct a{...} b;": when the Name attribute
				// equals the requested name, the lookup is retried with the TypeDeclaration value.
				if (ta != null)
				{
					string typeName = ta.Value.ToString();
					ta = node.FindAttribute(NetNodeType.Name.ToString());
					if (ta != null && ta.Value.ToString() == name)
						result = base.GetChildByName(node, typeName, position, declarations, recursive);
				}
			}
			return result;
		}

		/// <summary>
		/// When the base finds no type for a local variable declared directly inside a Struct, the
		/// struct's block type is used instead. The search starts at the variable's own position
		/// and does not move it.
		/// </summary>
		protected override object GetTypeOfNode(ISyntaxNode node, string typeName, Point typePos, ref string name, ref Point position, bool localVar, bool checkBlock, out CodeCompletionScope scope, bool isArray)
		{
			object type = base.GetTypeOfNode(node, typeName, typePos, ref name, ref position, localVar, checkBlock, out scope, isArray);
			if (type != null)
				return type;
			// find block area
			if (localVar && node.Parent != null
				&& node.Parent.NodeType == (int)NetNodeType.Struct)
			{
				position = node.Position;
				// find previous statement
				return GetBlockNodeType(node.Parent, ref position, checkBlock, false, out scope);
			}
			return null;
		}

		/// <summary>
		/// For variable-like nodes, the scope is invalid when the position is on the end line of a
		/// Modifier or Type attribute at or before its end column, that is, still inside the
		/// declared type. For example, an attribute ending at X=5 and a cursor at X=3 on that line
		/// give false. Every other case is valid.
		/// </summary>
		protected override bool IsValidScope(ISyntaxNode node, Point position)
		{
			bool result = true;
			if (node.HasAttributes)
			{
				switch (node.NodeType)
				{
				case (int)NetNodeType.Field:
				case (int)NetNodeType.Constant:
				case (int)NetNodeType.LocalVariable:
				case (int)NetNodeType.FixedVariable:
				case (int)NetNodeType.Indexer:
				case (int)NetNodeType.Parameter:
				case (int)NetNodeType.Attribute:
				case (int)NetNodeType.LocalConst:
				case (int)NetNodeType.ImplicitVariable:
					foreach (ISyntaxAttribute attr in node.AttributeList)
						if (attr.Name == NetNodeType.Modifier.ToString() || attr.Name == NetNodeType.Type.ToString())
							if (attr.Range.EndPoint.Y == position.Y && attr.Range.EndPoint.X >= position.X)
									return false;
					break;
				}	
			}
			return result;
		}

        /// <summary>
        /// Convenience overload that starts from the node's own position with type resolution on,
        /// and discards the array flag and pointer depth.
        /// </summary>
        protected override string GetNodeDataType(ISyntaxNode node, ISyntaxNode refNode, bool keepPointer)
        {
            Point position = node.Position;
            bool isArray = false;
            int pointerType = 0;
            return GetNodeDataType(node, refNode, keepPointer, true, ref position, ref isArray, ref pointerType);
        }

		/// <summary>
		/// Removes any array suffix from the last '[' and trims, marking isArray. Trailing stars
		/// then set pointerType, which is assigned rather than added to, and are dropped unless
		/// keepPointer is set. For example, "char*[4]" becomes "char*" and then "char", with
		/// isArray true and pointerType 1. With no trailing star, the incoming pointerType is kept.
		/// </summary>
		protected override string GetNodeDataType(ISyntaxNode node, ISyntaxNode refNode, bool keepPointer, bool resolveType, ref Point position, ref bool isArray, ref int pointerType)
		{
			string result = base.GetNodeDataType(node, refNode, keepPointer, resolveType, ref position, ref isArray, ref pointerType);
			if (result != string.Empty)
			{
				isArray = node.FindAttribute(NetNodeType.ArraySpecifier.ToString()) != null;
				int start = result.LastIndexOf("[");
				if (start >= 0)
				{
					result = result.Substring(0, start).TrimEnd();
					isArray = true;
				}
			}
			if (result.EndsWith("*"))
			{
				string elemType = result.TrimEnd('*');
				pointerType = result.Length - elemType.Length;
				if (!keepPointer)
					result = elemType;
			}
			return result;
		}

		/// <summary>
		/// Works only when the position lies inside the node's rectangle. prevChild tracks the last
		/// child starting at or before the position. The first child after the position is returned
		/// if it is a declaration reference, unless an XML comment node precedes it; otherwise
		/// null.
		/// </summary>
		protected static ISyntaxNode FindDeclarationNear(ISyntaxNode node, Point position)
		{
			if (node.HasChildren && Range.InsideRange(position, new Rectangle(node.Position, node.Range.Size)))
			{
				ISyntaxNode prevChild = null;
				foreach (ISyntaxNode child in node.ChildList)
				{
					if (!(child.Position.Y > position.Y
						|| (child.Position.Y == position.Y && child.Position.X > position.X)))
						prevChild = child;
					else
					{
						if (prevChild != null && IsXmlCommentNode(prevChild))
							break; // no declaration found, comment first
						if (IsDeclarationReference(child, false))
							return child;
						break;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Comment nodes get the plain comment template, and nodes with a declaration right after
		/// the position get that declaration's template. Any other node gives an empty string.
		/// </summary>
		public static string GetXmlCommentTemplate(Point position, ISyntaxNode node, string comment)
		{
			if (node.NodeType == (int)NetNodeType.Comment)
				return NETRepository.GetCommentTemplate(position, node, comment);
			ISyntaxNode declNode;
			if ((declNode = FindDeclarationNear(node, position)) != null)
				return NETRepository.GetCommentTemplateForNode(declNode, comment);
			return string.Empty;
		}

		/// <summary>
		/// True only for a struct or union whose parent is also a struct or union.
		/// </summary>
		public static bool IsEmbeddedStruct(ISyntaxNode node)
		{
			if (node.NodeType == (int)NetNodeType.Struct || node.NodeType == (int)NetNodeType.Union)
				if (node.Parent != null)
					return node.Parent.NodeType == (int)NetNodeType.Struct || node.Parent.NodeType == (int)NetNodeType.Union;
			return false;
		}

		/// <summary>
		/// Compares against the "_anonymus" prefix of the type name.
		/// </summary>
		public static bool IsUnnamedStruct(string type)
		{
			return type.StartsWith("_anonymus");
		}

		public static bool IsUnnamedStruct(ISyntaxNode node)
		{
			return IsUnnamedStruct(node.Name);
		}

		/// <summary>
		/// A struct or union nested in another one counts as anonymous only if it also carries the
		/// "_anonymus" attribute.
		/// </summary>
		public static bool IsAnonymusStruct(ISyntaxNode node)
		{
			return (IsEmbeddedStruct(node) && node.FindAttribute("_anonymus") != null);
		}

        #endregion
	}
}
