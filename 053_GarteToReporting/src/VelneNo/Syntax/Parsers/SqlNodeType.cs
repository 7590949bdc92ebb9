/*
 * Enumerates node kinds for a parsed SQL tree: statements, their clauses, lists, expressions,
 * object names and create-object attributes, grouped as the inline comments mark. It has a single
 * Select kind and fewer clause kinds than MsSqlNodeType, so equal names carry different numbers in
 * the two enums.
 */
namespace GarteTo.Reporting.VelneNo.Syntax.Parsers
{
	public enum SqlNodeType
	{
		/// <summary>
		/// None is first, value 0, so default(SqlNodeType) and any unassigned node-kind field read
		/// as None.
		/// </summary>
		None,
		
		// SQL Statements
		Unit, Create, Alter, Drop, Select, Insert, Update, Delete, Set, 
		Show, Describe, Grant, Revoke, Commit, Compact, Roolback, Shutdown, 
		
		CreateTable, CreateView, CreateSchema, CreateUser, CreateSequence,  
		AlterUser, AlterTable, DropView, DropSchema, DropUser, DropSequence, DropTable, 
		AddStatement, DropStatement, AlterStatement,
		PrimaryKeyStatement, ForeignKeyStatement, CheckStatement,
		UniqueStatement, WhereStatement, LimitStatement,
		FromStatement, HavingStatement,
		OrderbyStatement, GroupbyStatement, 
		DefaultStatement, DeleteStatement,
		UpdateStatement, ReferenceStatement, SetStatement,
		
		// SQL Lists Statement definitions
		IdentifierList, ColumnList,	PrivilegesList, UserList, ArgumentList,	
		   
		// SQL Expression Statement definitions
		Expression, AdditiveExpression, OrExpression, 
		AndExpression, MultiplicativeExpression,	LikeExpression, RelationalExpression, EqualityExpression, PrimaryExpression,
		PrefixedUnaryExpression, UnaryExpression, InvocationExpression,	MemberAccessExpression, ParenthesizedExpression,
		
		// SQL Abstract Statement Representation
		TableName, TableAlias, SchemaName, VariableName, ColumnName, ColumnAlias,
		ContraintName,
		
		// SQL Create Objects Syntax Rules
		Attribute, AccountAttribute, PasswordAttribute,
		AutoCommitAttribute, IsolationLevelAttribute, TypeAttribute,
		PrimaryKeyAttribute, 
		DatabaseObjectAttribute, TriggerAttribute,
    }
}
