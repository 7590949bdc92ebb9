/*
 * Enumerates the token kinds of a SQL lexer: keywords, data type names, punctuation and operator
 * symbols, then literal kinds for numbers, strings, identifiers, comments and whitespace, with
 * None last. It has no hint words such as Nolock or Maxdop and no Directive_Literal. As a result,
 * its members number differently from MsSqlLexerToken even where the names match.
 */
namespace GarteTo.Reporting.VelneNo.Syntax.Parsers
{
	using System.CodeDom.Compiler;

	public enum SqlLexerToken
	{
		/// <summary>
		/// Members number implicitly from 0 in declaration order, so default(SqlLexerToken) is
		/// Abort, and adding a member anywhere shifts the value of each one after it.
		/// </summary>
		Abort, Accept, Access, Account, Action, Add, All, Alter,
		And, Any, Array, As, Asc, Assert, Assign, At, Audit, Authorization,
		Auto, Avg, Begin, Between, Body, By, Case, Cascade, 
		Cashe, Char_base, Check, Close, Cluster, Clusters, Colauth, Column, 
		Columns, Comment, Commit, Compact, Compress, Connect, 
		Connections, Constant, Constraint, Count, Crash, Create, Current, Cursor, Cycle,
		Data_base, Database, Dba, Debugoff, Debugon, Declare, Default, Defferable, 
		Deffered, Definition, Delay, Delete, Delta, Desc, Describe, Digits, Dispose, Distinct, Do, Drop, 
		Else, Elsif, End, Entry, Exception, Exception_init, Exclusive,
		Exists, Exit, False, Fetch, File, For, Foreign, Form, From, Function, 
		Generic, Goto, Grant, Group, Groups, Having, Identfied, Identified
		, If, Immediate,	
		In, Increment, Index, Index_Blist, Indexes, Index_None, Indicator, Initial, Initially
		, Inner, Insert, Intersect, Into, Is, Isolation,
		Join, Key, Left, Level, Like, Limit, Limited, Lock, Long, Loop, 
		Max, Maxextents, Min, Minvalue,	Minus, Mod, Mode, 
		Modify, 
		New, No, Noaudit, Nocompress, Not, Nowait, Null, Number, Number_base, 
		Of, Off, Offline, On, Online, Open, Option, Or, Order, Others, Out, Outer, 
		Package, Partition, Password, Pctfree, Pragma, Primary, Prior, Private, Privileges, Procedure, Public,
		Raise, Range, Raw, Record, References, Release, Rem, Rename, Replace, Resource, 
		Return, Reverse, Revoke, Right, Rollback, Row, Rowid, Rowlabel, Rownum, Rows, Rowtype, Run, 
		Savepoint, Schema, Select, Separate, Sequence, 
		Serializable, Session, Set, Share, Show, Shutdown, Size, Space, Sql, Sqlcode, Sqlerrm, Start,
		Statement, Status, Stddev, Subtype, Successful, Sum, Synonym, Sysdate, 
		Tabauth, Table, Tables, Task, Terminate, Then, To, Transaction, Trigger, True, Type, 
		Uid, Union, Unique, Unlock, Update, Usage, Use, User, Validate, Values, Varchar2, Variance, View, Views,
		When, Whenever, Where, While, With, Work, Xor,
		/* Types */
		Bit, Real, Char, Text, Date, Time, Interval, Float, Bigint, Double, String, Binary, 
		Numeric, Decimal, Boolean, Tinyint, Integer, Varchar, Smallint, Varbinary, 
		Timestamp, Longvarchar, Java_object, Longvarbinary, 
		/* Grammar tokens */
		Open_parens, Close_parens, Div, Op_lt, Op_gt, Op_le, Op_ge, Op_ne, Tilde, Bang, Uxo, 
		/// <summary>
		/// Percent is a grammar token here, between Turma and Carret, whereas MsSqlLexerToken
		/// declares it among the keywords, so the two Percent values differ.
		/// </summary>
		Turma, Percent, Carret, Ampersant, Bitwise_or, Cav, Interr, Dollar, Comma, Dot,
		Semicolon, Op_Assign, Op_Star, Op_Div, Op_Minus, Op_Plus, 
		Integer_Literal, Float_Literal, Double_Literal, String_Literal, Identifier_Literal,
		Comment_Literal, Whitespace_Literal, 
		/// <summary>
		/// None is last and so the largest value; Whitespace_Literal is the last real token kind.
		/// </summary>
		None
	}
}
