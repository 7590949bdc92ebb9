/*
 * Enumerates the token kinds a SQL lexer can report: keywords, then data type names, then
 * punctuation and operator symbols, then literal kinds for numbers, strings, identifiers,
 * comments, whitespace and directives, with None last. Besides the keywords it shares with
 * SqlLexerToken, it carries table and query hint words such as Nolock, Tablock, Holdlock and
 * Maxdop, and words such as Top, Cube, Rollup and Xml. It also has Directive_Literal, which
 * SqlLexerToken lacks.
 */
namespace GarteTo.Reporting.VelneNo.Syntax.Parsers
{
	using System.CodeDom.Compiler;

	public enum MsSqlLexerToken
	{
		/// <summary>
		/// No member has an explicit value, so members number 0, 1, 2 and on in declaration order;
		/// inserting or moving one renumbers every later token, and default(MsSqlLexerToken) is
		/// Abort, not None.
		/// </summary>
		Abort, Accept, Access, Account, Action, Add, All, Alter,
		And, Any, Array, As, Asc, Assert, Assign, At, Audit, Authorization,
		/// <summary>
		/// Base64 sits between Avg and Begin, so Begin is 21 here but 20 in SqlLexerToken; map
		/// between the two token enums by name, not by number.
		/// </summary>
		Auto, Avg, Base64, Begin, Between, Body, Browse, By, Case, Cascade, 
		Cashe, Char_base, Check, Close, Cluster, Clusters, Colauth, Column, 
		Columns, Comment, Commit, Compact, Compress, Compute, Concat, Connect, 
		Connections, Constant, Constraint, Count, Crash, Create, Cross, Cube, Current, Cursor, Cycle,
		Data_base, Database, Dba, Debugoff, Debugon, Declare, Default, Defferable, 
		Deffered, Definition, Delay, Delete, Delta, Desc, Describe, Digits, Dispose, Distinct, Do, Drop, 
		Elements, Else, Elsif, End, Entry, Exception, Exception_init, Exclusive, Exec, Execute, Exists, Exit, Expand, Explicit,
		False, Fast, Fastfirstrow, Fetch, File, For, Force, Foreign, Form, From, Full, Function, 
		Generic, Goto, Grant, Group, Groups, Hash, Having, Holdlock, Identfied, Identified, IdentityCol, If, Immediate,	
		In, Increment, Index, Index_Blist, Indexes, Index_None, Indicator, Initial, Initially, Inner, Insert, Intersect, Into, Is, Isolation,
		Join, Keep, Keepfixed, Key, Left, Level, Like, Limit, Limited, Lock, Long, Loop, 
		Max, Maxdop, Maxextents, Merge, Min, Minvalue,	Minus, Mod, Mode, 
		Modify, 
		New, No, Noaudit, Nocompress, Nolock, Not, Nowait, Null, Number, Number_base, 
		Of, Off, Offline, On, Online, Open, Option, Or, Order, Others, Out, Outer, 
		/// <summary>
		/// Percent is a keyword member here, while SqlLexerToken lists Percent among its grammar
		/// tokens.
		/// </summary>
		Package, Paglock, Partition, Password, Pctfree, Percent, Plan, Pragma, Primary, Prior, Private, Privileges, Procedure, Public,
		Raise, Range, Raw, Readcommited, Readpast, Readuncommited, Record, References, Release, Rem, Rename, Repeatableread, Replace, Resource, 
		Return, Reverse, Revoke, Right, Robust, Rollback, Rollup, Row, RowGuidCol, Rowid, Rowlabel, 
		Rowlock, Rownum, Rows, Rowtype, Run, 
		Savepoint, Schema, Select, Separate, Sequence, 
		Serializable, Session, Set, Share, Show, Shutdown, Size, Space, Sql, Sqlcode, Sqlerrm, Start,
		Statement, Status, Stddev, Stdevp, Subtype, Successful, Sum, Synonym, Sysdate, 
		Tabauth, Table, Tables, Tablock, Tablockx, Task, Terminate, Then, Ties, To, Top, 
		Transaction, Trigger, True, Type, 
		Uid, Union, Unique, Unlock, Update, Uplock, Usage, Use, User, Validate, Values, Varchar2, Variance, View, Views,
		When, Whenever, Where, While, With, Work, Xlock, Xml, Xmldata, Xor,
		/* Types */
		Bit, Real, Char, Text, Date, Time, Interval, Float, Bigint, Double, String, Binary, 
		Numeric, Decimal, Boolean, Tinyint, Integer, Varchar, Smallint, Varbinary, 
		Timestamp, Longvarchar, Java_object, Longvarbinary, 
		/* Grammar tokens */
		Open_parens, Close_parens, Div, Op_lt, Op_gt, Op_le, Op_ge, Op_ne, Tilde, Bang, Uxo, 
		Turma, Carret, Ampersant, Bitwise_or, Cav, Interr, Dollar, Comma, Dot,
		Semicolon, Op_Assign, Op_Star, Op_Div, Op_Minus, Op_Plus, 
		Integer_Literal, Float_Literal, Double_Literal, String_Literal, Identifier_Literal,
		/// <summary>
		/// None is declared last, so it has the largest value, and a loop from 0 up to None visits
		/// every other token kind.
		/// </summary>
		Comment_Literal, Whitespace_Literal, Directive_Literal,	None
	}
}
