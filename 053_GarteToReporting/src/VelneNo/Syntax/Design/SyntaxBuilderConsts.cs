/*
 * Holds the English text for the syntax scheme builder as public static string fields: dialog and
 * tab captions, field labels, button labels, default names for new items, and message templates
 * for incomplete schemes and confirmations. Because the fields are neither readonly nor const, any
 * code can assign replacement text at runtime.
 */
using System;using System.Collections.Generic;using System.Text;
namespace GarteTo.Reporting.VelneNo.Syntax.Design{
/// <summary>
/// Nothing here is per instance, so callers read every value through the class name.
/// </summary>
public class SyntaxBuilderConsts{
public static string DlgSyntaxBuilderCaption="Syntax Scheme Builder";
public static string SyntaxSchemeEditorCaption="Syntax Scheme Editor";
public static string SyntaxSchemeGeneralCaption="General";
public static string SyntaxSchemeStylesCaption="Styles";
public static string SyntaxSchemeStatesCaption="States";
/// <summary>
/// This repeats the text of SyntaxSchemeGeneralCaption, but it is a separate field, so changing one
/// leaves the other as it is.
/// </summary>
public static string GeneralCaption_SyntaxBuilderDlg="General";
public static string StylesCaption="Styles";
public static string StatesCaption="States";
public static string AuthorCaption="Author:";
public static string SchemeNameCaption="Scheme Name:";
public static string DescriptionCaption_SyntaxBuilderDlg="Description";
public static string CopyrightCaption="Copyright:";
public static string StylePropertiesCaption="Style Properties";
public static string StyleNameCaption="Name:";
public static string StyleDescriptionCaption="Description:";
public static string StyleForeColorCaption="Fore Color:";
public static string StyleBackColorCaption="Back Color:";
public static string FontStylesCaption="Font Styles";
public static string BoldCaption_SyntaxBuilderDlg="Bold";
public static string ItalicCaption_SyntaxBuilderDlg="Italic";
public static string UnderlineCaption_SyntaxBuilderDlg="Underline";
public static string StrikeOutCaption_SyntaxBuilderDlg="StrikeOut";
public static string PlainTextCaption="Plain Text";
/// <summary>
/// This is a fixed mix of upper and lower case letters, not a label.
/// </summary>
public static string SampleCaption_SyntaxBuilderDlg="AaBbYyZz";
public static string StatePropertiesCaption="State Properties";
public static string StateNameCaption="Name:";
public static string StateDescriptionCaption="Description:";
public static string CaseSensitiveCaption="Case Sensitive";
public static string BlockPropertiesCaption="Block Properties";
public static string BlockNameCaption="Name:";
public static string BlockDescriptionCaption="Description";
public static string LeaveStateCaption="Leave State:";
public static string BlockStyleCaption="Style:";
public static string BlockExpressionCaption="Expressions:";
public static string ReswordSetPropertiesCaption="Resword Set Properties";
public static string ReswordSetNameCaption="Name:";
public static string ReswordStyleCaption="Resword Style:";
public static string ReswordsCaption="Reswords";
public static string LoadCaption="Load";
public static string SaveCaption="Save";
public static string ClearCaption="Clear";
public static string OKCaption_SyntaxBuilderDlg="&OK";
public static string CancelCaption_SyntaxBuilderDlg="Cancel";
/// <summary>
/// This holds the same text as DlgSyntaxBuilderCaption.
/// </summary>
public static string SyntaxFormCaption="Syntax Scheme Builder";

public static string ReswordText="Resword";
public static string StyleText="Style";
public static string StateText="State";
public static string BlockText="Syntax Block";
public static string ReswordSetText="Resword Set";
public static string AddText="Add";
public static string EditText="Edit";
public static string DeleteText="Delete";
/// <summary>
/// Default item names have no spaces, unlike the display nouns above.
/// </summary>
public static string NewReswordText="NewResword";
public static string NewExprText="NewExpression";
/// <summary>
/// With String.Format, {0} takes the state and {1} the syntax block, so passing Main and Comment
/// gives "State Main, Syntax block Comment : LeaveState is empty".
/// </summary>
public static string IncompleteLeaveState="State {0}, Syntax block {1} : LeaveState is empty";
public static string IncompleteLeaveStyle="State {0}, Syntax block {1} : Style is empty";
/// <summary>
/// This template needs three arguments: state, syntax block, then resword set. Passing fewer makes
/// String.Format throw a FormatException.
/// </summary>
public static string IncompleteReswordStyle="State {0}, Syntax block {1}, ReswordSet {2} : ReswordStyle is empty";
public static string CancelText="Exit without changes?";
public static string CancelCaption="Confirmation";
/// <summary>
/// This has one placeholder, {0}, so one format argument fills it.
/// </summary>
public static string RemoveText="Are you shure you want to delete {0}?";
public static string InvalidScheme="Scheme is incomplete";
/// <summary>
/// Unlike InvalidScheme, this ends in a yes-or-no question.
/// </summary>
public static string QueryInvalidScheme="Scheme is incomplete. Save changes?";}
}
