/*
 * Enumerates the token kinds of a Visual Basic lexer: keywords, then punctuation symbols, then
 * operators including the compound assignments. These are followed by literal kinds for
 * whitespace, identifiers, numbers of several widths, dates, characters, strings, comments, XML
 * doc comments and directives, with None last.
 */
namespace GarteTo.Reporting.VelneNo.Syntax.Parsers
{
	/// <summary>
	/// Values run implicitly from 0 in declaration order, so default(VbLexerToken) is AddHandler,
	/// the first keyword, not None.
	/// </summary>
	public enum VbLexerToken
	{
		// Keyword
		AddHandler, AddressOf, Alias, And, AndAlso, Ansi, As, Assembly, Auto, Boolean, ByRef, 
		Byte, ByVal, Call, Case, Catch, CBool, CByte, CChar, CDate, CDbl, CDec, Char, CInt, 
		Class, CLng, CObj, Const, Continue, CShort, CSng, CStr, CType, Date, Decimal, Declare, 
		Default, Delegate, Dim, DirectCast, Do, Double, Each, Else, ElseIf, End, EndIf, Enum, 
		Erase, Error, Event, Exit, False, Finally, For, Friend, Function, Get, GetType, GoSub, 
		GoTo, Handles, If, Implements, Imports, In, Inherits, Integer, Interface, Is, IsNot, IsFalse, IsTrue, 
		Let, Lib, Like, Long, Loop, Me, Mid, Mod, Module, MustInherit, MustOverride, MyBase, MyClass, 
		Namespace, New, Next, Not, Nothing, NotInheritable, NotOverridable, Object, Of, On, Operator, 
		Option, Optional, Or, OrElse, Overloads, Overridable, Overrides, ParamArray, Partial, Preserve, 
		Private, Property, Protected, Public, RaiseEvent, ReadOnly, ReDim, Region, REM, RemoveHandler, 
		Resume, Return, Select, Set, Shadows, Shared, Short, Single, Static, Step, Stop, String, Structure, 
		Sub, SyncLock, Then, Throw, To, True, Try, TryCast, TypeOf, Unicode, Until, Using, Variant, Wend, 
		When, While, With, WithEvents, WriteOnly, Xor,
		// Symbols
		Open_brace, Close_brace, Open_parens, Close_parens, Dot, Comma, Semicolon, Colon, Pound,
		LineContinuation, 
		// Symbols (Operator)
		Plus, Minus, Bang, Assign, Op_lt, Op_gt, Op_integer, Op_long, Op_decimal, Op_single, 
		Op_double, Op_string, Star, Div, IntDiv, Carret, Op_shift_left, Op_shift_right, Op_le, Op_ge, Op_ne,
		Op_mult_assign, Op_div_assign, Op_intdiv_assign, Op_add_assign, Op_sub_assign, Op_shift_left_assign, 
		Op_shift_right_assign, Op_exp_assign, String_and_assign,
		// Tokens
		Whitespace_Literal, Identifier_Literal, Integer_Literal, Short_Literal, Long_Literal, 
		/// <summary>
		/// Literal kinds carry a _Literal suffix and stay distinct from same-named keywords: Date
		/// and String are keyword tokens, while Date_Literal and String_Literal are values.
		/// </summary>
		Float_Literal, Double_Literal, Decimal_Literal, Date_Literal, Character_Literal, 
		String_Literal, Comment_Literal, XmlComment_Literal, XmlInnerComment_Literal, Directive_Literal,
		/// <summary>
		/// None is declared last, so it holds the largest value of the enum.
		/// </summary>
		None
	}
}
