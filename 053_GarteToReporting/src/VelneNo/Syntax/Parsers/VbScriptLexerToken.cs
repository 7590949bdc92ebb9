/*
 * Enumerates the token kinds of a VBScript lexer: keywords and conversion functions, punctuation,
 * operators, then literal kinds, with None last. It has a smaller symbol set than VbLexerToken and
 * adds words such as Eqv, Imp, Randomize and ExecuteGlobal.
 */
namespace GarteTo.Reporting.VelneNo.Syntax.Parsers
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// Empty is the first member and so the default value; an unset token field reads as the Empty
    /// keyword, not None.
    /// </summary>
    public enum VbScriptLexerToken
    {
        // Keyword
        Empty, False, Nothing, Null, True, Mod, Is, Not, And, Or, Xor, Eqv, Imp, 
        Function, Sub, Dim, Const, ReDim, Call, Preserve, Public, Private, Default, Class, Property, New, 
        Do, Erase, Execute, ExecuteGlobal, Exit, For, If, On, Option, Randomize, Select, Set, Stop, 
        While, With, Then, Else, ElseIf, Error, Resume, GoTo, Get, Let, Next, Case, Wend, Loop, Until, 
        Each, In, To, Step, ByVal, ByRef, End, Boolean, Byte, Char, Date, Decimal, Double, Float
        , DateTime, Integer, Long, Object, Short, Single, String,
        CBool, CByte, CChar, CDate, CDbl, CDec, CInt,  CLng, CObj, CShort, CSng, CStr,
        // Symbols
        Open_parens, Close_parens, Dot, Comma, Colon,
        // Symbols (Operator)
        Plus, Minus, Op_ne, Op_le, Op_lt, Op_ge, Op_gt, Assign, Op_and, Star, Div, IntDiv, Exponent,  
        LineContinuation,         
        // Tokens
        Integer_Literal, Float_Literal, Double_Literal, Date_Literal, Character_Literal, 
        String_Literal, Identifier_Literal, Comment_Literal, Directive_Literal, Whitespace_Literal, 
        None
    }
}
