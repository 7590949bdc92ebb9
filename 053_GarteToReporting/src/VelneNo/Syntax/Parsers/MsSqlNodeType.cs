/*
 * Enumerates node kinds for a parsed SQL tree: statements, the clause kinds inside them, lists,
 * expressions, object names and attributes. Unlike SqlNodeType, it splits a select into
 * SelectQuery, SelectSubQuery and QuerySpecification. It also adds kinds for hints, Top,
 * ExecuteProc, into, compute, for and option clauses, select items, search conditions and
 * InExpression.
 */
namespace GarteTo.Reporting.VelneNo.Syntax.Parsers
{
	public enum MsSqlNodeType
	{
		/// <summary>
		/// None is first and so 0, the default value, which means a node-kind field that is never
		/// assigned reads as None; the rest number on implicitly in declaration order.
		/// </summary>
		None,
		
		Unit, Create, Alter, Drop, SelectQuery, SelectSubQuery, QuerySpecification,
		ExecuteProc, Insert, Update, Delete, Set, 
		Show, Top, Describe, Grant, Revoke, Commit, Compact, Roolback, Shutdown, 
		QueryHint, TableHint, TableHintIndex, 
		SelectItem, SearchCondition,
		
		CreateTable, CreateView, CreateSchema, CreateUser, CreateSequence,  
		
		AlterUser, AlterTable, 
		DropView, DropSchema, DropUser, DropSequence, DropTable, 
		
		AddStatement, DropStatement, AlterStatement,
		PrimaryKeyStatement, ForeignKeyStatement, CheckStatement,
		UniqueStatement, WhereStatement, LimitStatement, ComputeStatement, ForStatement,
		FromStatement, HavingStatement, OptionStatement,
		OrderbyStatement, GroupbyStatement, 
		IntoStatement, QueryHintStatement, DefaultStatement, DeleteStatement,
		UpdateStatement, ReferenceStatement, SetStatement, PredicateStatement, TableSourceStatement,
		   
		IdentifierList, ColumnList, SelectList,
		PrivilegesList, UserList, SearchConditionList, ArgumentList,	
		   
		Expression, ExpressionList, AdditiveExpression, OrExpression, AndExpression, MultiplicativeExpression,
		LikeExpression, InExpression, RelationalExpression, EqualityExpression, PrimaryExpression,
		PrefixedUnaryExpression, UnaryExpression, InvocationExpression,
		MemberAccessExpression, ParenthesizedExpression,
		
		TableName, TableAlias, SchemaName, VariableName, ColumnName, ColumnAlias,
		ContraintName,
		
		Attribute, AccountAttribute, AliasAttribute, PasswordAttribute,
		AutoCommitAttribute, IsolationLevelAttribute, TypeAttribute,
		PrimaryKeyAttribute, DatabaseObjectAttribute, TriggerAttribute, OldOuterJoinAttribute
		
    }
    
}
