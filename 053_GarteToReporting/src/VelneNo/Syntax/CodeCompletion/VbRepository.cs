/*
 * Adapts the reflection-based completion repository to Visual Basic. It lets bracketed identifiers
 * resolve and formats generic arguments as "(Of ...)". It resolves default properties when an
 * object is invoked like a method and fills in partial names of imported namespaces. It also lists
 * VB conversion functions among global members. Override completion runs in two steps:
 * GetSpecialMemberType spots "Overrides" typed in a declaration and returns an Overrides scope.
 * FillMembers then hooks CompleteBaseMember, which replaces the whole line with the chosen
 * member's template when the popup closes.
 */
using System;
using System.Collections.Generic;
using GarteTo.Reporting.VelneNo.Common;
using GarteTo.Reporting.VelneNo.Common.Collections;
using System.Drawing;
using GarteTo.Reporting.VelneNo.Syntax.Parsers;

namespace GarteTo.Reporting.VelneNo.Syntax.CodeCompletion
{
	public class VbRepository : ReflectionRepository
	{
		public VbRepository(bool caseSensitive, ISyntaxTree syntaxTree)
			: base(caseSensitive, syntaxTree)
		{			
		}

		#region Private Methods

		/// <summary>
		/// Strips one pair of surrounding brackets, e.g. "[Date]" becomes "Date"; text lacking
		/// either bracket is returned as is.
		/// </summary>
		protected string RemoveBrackets(string s)
		{
			if (!s.StartsWith("[") || !s.EndsWith("]"))
				return s;

			return s.Substring(1, s.Length - 2);
		}

		#endregion Private Methods

		#region Protected Methods

		protected override CodeCompletionScope GetValidScope()
		{
			return CodeCompletionScope.Protected | CodeCompletionScope.Friend;
		}

		protected override string GetVirtualModifier()
		{
			return VbLexerToken.Overridable.ToString().ToLower();
		}

		/// <summary>
		/// Start column 0 and end column int.MaxValue on the start row make the template replace
		/// the entire current line. UseFormat is set because the template embeds the caret symbol.
		/// </summary>
		protected virtual void CompleteBaseMember(object sender, ClosingEventArgs e)
		{
			if (e.Provider != null)
			{
				int n = e.Provider.SelIndex;
				if (n >= 0 && n < e.Provider.Count)
				{
					IListMember member = e.Provider[n] as IListMember;

					e.Text = member.GetTemplate(false);
					e.StartPosition = new Point(0, e.StartPosition.Y);
					e.EndPosition = new Point(int.MaxValue, e.StartPosition.Y);
					
					e.UseFormat = true;
				}
			}
		}
		/// <summary>
		/// Only the VB "(Of T)" form is produced; the description and HTML flags do not affect it.
		/// </summary>
		protected override string GetGenericArgs(string args, bool useDescription, bool useHtmlFormatting)
		{
			return "(" + VbLexerToken.Of + " " + args + ")";
		}
		/// <summary>
		/// Names are unbracketed first so escaped identifiers such as "[Error]" resolve like plain
		/// ones.
		/// </summary>
		protected override object GetExpressionType(IList<string> types, ISyntaxNode node, ISyntaxNode refNode, Point position, object member, string name, out CodeCompletionScope scope, out object arrayType, out object genericType, out int pointerType)
		{
			return base.GetExpressionType (types, node, refNode, position, member, RemoveBrackets(name), out scope, out arrayType, out genericType, out pointerType);
		}

		protected override bool IsValidMemberAccessType(ISyntaxNode node, CodeCompletionScope scope)
		{
			return true;
		}

		/// <summary>
		/// Searches only direct children for a property whose Modifier attribute is "default"
		/// (case-insensitive). Member regions are searched recursively, and the first match wins.
		/// </summary>
		protected virtual ISyntaxNode GetDefaultProperty(ISyntaxNode node)
		{
			ISyntaxNode result = null;
			if (node.HasChildren)
				foreach (ISyntaxNode item in node.ChildList)
					switch (item.NodeType)
					{
						case (int)NetNodeType.PropertyDeclaration	:							
							if (item.HasAttributes)
								foreach (ISyntaxAttribute attr in item.AttributeList)
									if (attr.Name == NetNodeType.Modifier.ToString() && attr.Value.ToString().ToLower() == "default")
										return item;							
							break;
						case (int)NetNodeType.TypeMemberRegion :							
							result = GetDefaultProperty(item);
							if (result != null)
								return result;														
							break;
					}
			return result;
		}
		
		/// <summary>
		/// Only declaration syntax nodes are searched; any other type object yields null.
		/// </summary>
		protected virtual ISyntaxNode GetDefaultProperty(object type)
		{
			if (type is ISyntaxNode)
			{
				ISyntaxNode node = type as ISyntaxNode;
				if (NETRepository.IsDeclarationNode(node))
					return GetDefaultProperty(node);
			}
			return null;
		}
		
		/// <summary>
		/// "this" access widens the scope with Friend. An invocation is typed from its first child;
		/// a generic type gives its element type, and an array gives its element type. Otherwise a
		/// type with a default property resolves, so obj(1) takes the default property's type. Any
		/// invocation result is treated as an instance.
		/// </summary>
		protected override object GetExpressionType(Point position, ISyntaxNode node, ISyntaxNode refNode, out CodeCompletionScope scope, out object arrayType, out object genericType, out int pointerType)
		{
			NetNodeType type = (NetNodeType)node.NodeType;
			switch (type)
			{
				case NetNodeType.ThisAccessExpression	:
					object result = base.GetExpressionType(position, node, refNode, out scope, out arrayType, out genericType, out pointerType);
					scope |= CodeCompletionScope.Friend;
					return result;

				case NetNodeType.InvocationExpression	:
					if (node.HasChildren)
					{
						object res = GetExpressionType(node.ChildList[0].Position, node.ChildList[0], refNode, out scope, out arrayType, out genericType, out pointerType);						
						if (arrayType == null && genericType != null)
							res = GetElementAccessType(res, genericType, refNode);
						else if (arrayType != null)
							res = arrayType;
						else if (res != null)
						{
							ISyntaxNode prop = GetDefaultProperty(res);
							if (prop != null)
								res = GetChildType(prop, refNode, position, out scope, out arrayType, out genericType, out pointerType);
						}
						scope = CodeCompletionScope.Instance;
						return res;
					}
					break;
			}
			return base.GetExpressionType(position, node, refNode, out scope, out arrayType, out genericType, out pointerType);
		}

		/// <summary>
		/// isArray is reset first, and without a Type attribute the result is "". The template is
		/// looked up in the node, or else in a leading DomMemberType child. For example, Type
		/// "List" with template "Integer" yields "List&lt;Integer&gt;". position is moved to the
		/// Type attribute.
		/// </summary>
		protected override string GetNodeDataType(ISyntaxNode node, ISyntaxNode refNode, bool keepPointer, bool resolveType, ref Point position, ref bool isArray, ref int pointerType)
		{
			ISyntaxAttribute attr = node.FindAttribute(NetNodeType.Type.ToString());
			isArray = false;

			if (attr != null)
			{
				position = attr.Position;
				isArray = node.FindAttribute(NetNodeType.ArraySpecifier.ToString()) != null;
				ISyntaxNode textnode = node.FindNode((int)NetNodeType.Template);
				if (textnode == null && node.HasChildren && node.ChildList[0].NodeType == (int)NetNodeType.DomMemberType)
					textnode = node.ChildList[0].FindNode((int)NetNodeType.Template);

				return attr.Value.ToString() + (textnode != null ? '<' + textnode.Name + '>' : string.Empty);
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Keeps only the first segment of a relative namespace, e.g. "Collections.Generic" becomes
		/// "Collections", and adds it as a namespace entry if CanAddMember allows.
		/// </summary>
		protected virtual void FillSubspace(IListMembers members, string space)
		{
			int n = space.IndexOf(StringConsts.Dot);
			if (n >= 0)
				space = space.Substring(0, n);

			if (space != string.Empty && CanAddMember(members, MemberAttribute.None, space, SyntaxParserConsts.CicNamespace, false))
			{
				IListMember member = AddMember(members, space, (int)VbSyntaxConst.Namespace);
				member.DataType = SyntaxParserConsts.NamespaceDataType;
			}
		}

		/// <summary>
		/// Outside type-name scope, lists child namespaces of each imported namespace. With
		/// "System" imported and "System.Collections.Generic" known, "Collections" is added; the
		/// inner loop stops at the first matching import.
		/// </summary>
		protected override void FillNamespaceTypes(IListMembers members, IList<INetNamespace> namespaces, IList<INetNamespace> allspaces, string filter, bool shortName, CodeCompletionScope scope)
		{
			base.FillNamespaceTypes (members, namespaces, allspaces, filter, shortName, scope);

			if ((scope & CodeCompletionScope.TypeName) == 0)
			{
				foreach (INetNamespace nspace in allspaces)
				{
					string s1 = nspace.Namespace.ToLower();
					foreach (INetNamespace nsp in namespaces)
						if (s1.StartsWith(nsp.Namespace.ToLower() + StringConsts.Dot))
						{
							FillSubspace(members, nspace.Namespace.Substring(nsp.Namespace.Length + 1));
							break;
						}
				}
			}
		}

		/// <summary>
		/// The first three casts pass "Type" and true; the others pass their fixed target type and
		/// false.
		/// </summary>
		protected override void FillGlobalTypes(IListMembers members, IList<INetNamespace> namespaces, CodeCompletionScope scope)
		{
			base.FillGlobalTypes (members, namespaces, scope);
			if ((scope & CodeCompletionScope.TypeName) == 0)
			{
				FillCastExpressionMember(members, "DirectCast", "Type", true);
				FillCastExpressionMember(members, "CType", "Type", true);
				FillCastExpressionMember(members, "TryCast", "Type", true);
				FillCastExpressionMember(members, "CBool", "Boolean", false);
				FillCastExpressionMember(members, "CByte", "Byte", false);
				FillCastExpressionMember(members, "CChar", "Char", false);
				FillCastExpressionMember(members, "CDate", "Date", false);
				FillCastExpressionMember(members, "CDbl", "Double", false);
				FillCastExpressionMember(members, "CDec", "Decimal", false);
				FillCastExpressionMember(members, "CInt", "Integer", false);
				FillCastExpressionMember(members, "CLng", "Long", false);
				FillCastExpressionMember(members, "CObj", "Object", false);
				FillCastExpressionMember(members, "CShort", "Short", false);
				FillCastExpressionMember(members, "CSng", "Single", false);
				FillCastExpressionMember(members, "CStr", "String", false);
			}
		}
		/// <summary>
		/// Falls back to a partial name under an import, compared case-insensitively. With "System"
		/// imported, name "IO" and known "System.IO.Compression", the remainder "IO.Compression" is
		/// cut to "IO". That matches, so "System.IO" is returned.
		/// </summary>
		protected override object GetNamespace(string name, ISyntaxNode node, IList<INetNamespace> spaces)
		{
			object result = base.GetNamespace (name, node, spaces);

			if (result == null)
			{
				IList<INetNamespace> spaces2 = GetNamespaces(node, false, true);

				foreach (INetNamespace space in spaces2)
				{
					string nspace = space.Namespace.ToLower();
					foreach (INetNamespace space2 in spaces)
						if (space2.Namespace.ToLower().StartsWith(nspace + StringConsts.Dot))
						{
							string s = space2.Namespace.Substring(nspace.Length + 1);
							int n = s.IndexOf(StringConsts.Dot);
							if (n >= 0)
								s = s.Substring(0, n);
							if (string.Compare(s, name, true) == 0)
								return new NetNamespace(space.Namespace + StringConsts.Dot + s, true);
						}
				}
			}
			
			return result;
		}
		/// <summary>
		/// Text ending in "overrides" inside a declaration reference returns the enclosing
		/// declaration, with scope set to Instance, Protected, Overrides and Friend. For an
		/// argument at index 1 of an invocation whose node is a DomMemberReference, type names are
		/// offered instead, with static, short-name scope.
		/// </summary>
		public override object GetSpecialMemberType(string text, ISyntaxNode node, ref string name, ref Point position, ref Point endPos, out CodeCompletionScope scope)
		{
			object result = base.GetSpecialMemberType (text, node, ref name, ref position, ref endPos, out scope);

			if (result == null && IsDeclarationReference(node, false) && text.Trim().ToLower().EndsWith(VbLexerToken.Overrides.ToString().ToLower()))
			{
				scope = CodeCompletionScope.Instance | CodeCompletionScope.Protected | CodeCompletionScope.Overrides | CodeCompletionScope.Friend;
				return GetDeclarationNode(node);
			}

			if (result == null)
				switch ((NetNodeType)node.NodeType)
				{
					case NetNodeType.Argument:
					case NetNodeType.ArgumentList:
						int index, argcount;
						ISyntaxNode invNode = GetInvocationNode(text, node, position, out index, out argcount);
						if (invNode != null && invNode.NodeType == (int)NetNodeType.DomMemberReference && index == 1)
						{
							result = GetBlockNodeType(node, ref position, true, false, out scope);
							scope = CodeCompletionScope.Static | CodeCompletionScope.TypeName | CodeCompletionScope.ShortType;
						}
						break;
				}

			return result;
		}
		/// <summary>
		/// The close handler is attached only when the scope includes Overrides, so only override
		/// lists insert a template.
		/// </summary>
		public override void FillMembers(ISyntaxNode node, Point position, IListMembers members, object member, string name, CodeCompletionScope scope, ref int selIndex)
		{
			base.FillMembers (node, position, members, member, name, scope, ref selIndex);

			if ((scope & CodeCompletionScope.Overrides) != 0)
			{
				members.ClosePopup += new ClosePopupEvent(this.CompleteBaseMember);
			}
		}
		#endregion Protected Methods
		
		/// <summary>
		/// Walks up through property declarations, and through member regions when checkRegions is
		/// set. It returns true at a namespace, class, struct, interface, enum or module. Because
		/// node is passed by ref, the caller sees the node where the walk stopped. It returns false
		/// on null or any other node type.
		/// </summary>
		public static bool IsDeclarationNode(ref ISyntaxNode node, bool checkRegions)
		{			
			while (node != null)
			{
				switch ((NetNodeType)node.NodeType)
				{
					case NetNodeType.Namespace :
					case NetNodeType.Class :
					case NetNodeType.Struct :
					case NetNodeType.Interface :
					case NetNodeType.Enum :
					case NetNodeType.Module :
						return true;
				}

				if ((checkRegions && node.NodeType == (int)NetNodeType.TypeMemberRegion) ||
					node.NodeType == (int)NetNodeType.PropertyDeclaration)				
				{
					node = node.Parent;
					continue;
				}

				break;
			}
			
			return false;
		}
	}
}
