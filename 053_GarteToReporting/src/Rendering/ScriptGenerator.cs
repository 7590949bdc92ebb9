using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Rendering
{
	/// <summary>
	/// Turns the expressions and scripts of a template into one class derived from ReportScript
	/// (or from ReportScriptBaseType), compiles it with CodeDom in the template's language and
	/// evaluates them on an instance.
	/// </summary>
	public class ScriptGenerator
	{
		private Document template;
		private string templateName;
		private Type reportScriptBaseType = typeof(ReportScript);
		private string scriptText;
		private Assembly assembly;
		private Dictionary<object, Dictionary<string, string>> expressionMethods = new Dictionary<object, Dictionary<string, string>>();
		private List<KeyValuePair<ScriptInfo, string>> eventMethods = new List<KeyValuePair<ScriptInfo, string>>();
		private List<KeyValuePair<string, Type>> controlFields = new List<KeyValuePair<string, Type>>();
		private const string ClassName = "ReportScriptImpl";

		/// <summary>
		/// Initializes a generator for a template.
		/// </summary>
		public ScriptGenerator(Document template, string templateName)
		{
			this.template = template;
			this.templateName = templateName;
		}

		/// <summary>
		/// Gets or sets the class the script derives from; it must derive from ReportScript.
		/// </summary>
		public Type ReportScriptBaseType
		{
			get { return reportScriptBaseType; }
			set { reportScriptBaseType = value == null ? typeof(ReportScript) : value; }
		}

		/// <summary>
		/// Gets the generated source.
		/// </summary>
		public string ScriptText
		{
			get { return scriptText; }
		}

		private bool IsVisualBasic
		{
			get { return template.ScriptLanguage == ScriptLanguage.VisualBasicNET; }
		}

		/// <summary>
		/// Generates the source of the script class.
		/// </summary>
		public void GenerateScript()
		{
			ScriptInfoCollection scripts = template.GetScripts();
			expressionMethods.Clear();
			eventMethods.Clear();
			controlFields.Clear();
			CollectFields(template);

			StringBuilder body = new StringBuilder();
			int n = 0;
			foreach (ScriptInfo info in scripts)
			{
				string objectName = info.Control != null ? info.Control.Name : string.Empty;
				if (info.Bindings != null)
				{
					foreach (ReportDataBinding binding in info.Bindings)
					{
						if (binding.Expression == null || binding.Expression.Trim().Length == 0)
							continue;
						string method = "Expression" + (n++);
						Dictionary<string, string> methods;
						if (!expressionMethods.TryGetValue(info.Control, out methods))
						{
							methods = new Dictionary<string, string>();
							expressionMethods.Add(info.Control, methods);
						}
						methods[binding.PropertyName] = method;
						AppendExpression(body, method, objectName + "." + binding.PropertyName, binding.Expression);
					}
				}
				if (info.EventName != null && info.EventName.Length > 0 && info.ScriptText.Trim().Length > 0)
				{
					string method = (objectName.Length > 0 ? objectName : "Control") + "_" + info.EventName + (n++);
					info.EventHandlerName = method;
					eventMethods.Add(new KeyValuePair<ScriptInfo, string>(info, method));
					AppendHandler(body, method, objectName + "." + info.EventName + "Script", info);
				}
			}

			StringBuilder source = new StringBuilder();
			if (IsVisualBasic)
			{
				source.AppendLine("Imports System");
				source.AppendLine("Imports System.Data");
				source.AppendLine("Imports GarteTo.Reporting.DOM");
				source.AppendLine("Public Class " + ClassName);
				source.AppendLine("Inherits " + reportScriptBaseType.FullName.Replace('+', '.'));
				foreach (KeyValuePair<string, Type> field in controlFields)
					source.AppendLine("Public " + field.Key + " As " + field.Value.FullName);
				source.Append(body.ToString());
				if (template.CommonScript.Trim().Length > 0)
				{
					source.AppendLine("#ExternalSource(\"Document.CommonScript\", 1)");
					source.AppendLine(template.CommonScript);
					source.AppendLine("#End ExternalSource");
				}
				source.AppendLine("End Class");
			}
			else
			{
				source.AppendLine("using System;");
				source.AppendLine("using System.Data;");
				source.AppendLine("using GarteTo.Reporting.DOM;");
				source.AppendLine("public class " + ClassName + " : " + reportScriptBaseType.FullName.Replace('+', '.'));
				source.AppendLine("{");
				foreach (KeyValuePair<string, Type> field in controlFields)
					source.AppendLine("public " + field.Value.FullName + " " + field.Key + ";");
				source.Append(body.ToString());
				if (template.CommonScript.Trim().Length > 0)
				{
					source.AppendLine("#line 1 \"Document.CommonScript\"");
					source.AppendLine(template.CommonScript);
					source.AppendLine("#line default");
				}
				source.AppendLine("}");
			}
			scriptText = source.ToString();
		}

		private void CollectFields(Document document)
		{
			// Visual Basic names ignore case.
			Dictionary<string, bool> names = new Dictionary<string, bool>(IsVisualBasic ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
			foreach (Page page in document.Pages)
				CollectFields(page, names);
		}

		private void CollectFields(ReportControl control, Dictionary<string, bool> names)
		{
			string name = control.Name;
			// A control is reached by its name as a field, unless the name is taken by the base class.
			if (IsIdentifier(name) && !names.ContainsKey(name) && reportScriptBaseType.GetMember(name).Length == 0)
			{
				names.Add(name, true);
				controlFields.Add(new KeyValuePair<string, Type>(name, control.GetType()));
			}
			ContainerControl container = control as ContainerControl;
			if (container != null)
				foreach (ReportControl child in container.Controls)
					CollectFields(child, names);
		}

		private bool IsIdentifier(string name)
		{
			if (string.IsNullOrEmpty(name))
				return false;
			using (CodeDomProvider provider = CreateProvider())
				return provider.IsValidIdentifier(name);
		}

		private CodeDomProvider CreateProvider()
		{
			return CodeDomProvider.CreateProvider(IsVisualBasic ? "VisualBasic" : "CSharp");
		}

		private void AppendExpression(StringBuilder body, string method, string location, string expression)
		{
			if (IsVisualBasic)
			{
				body.AppendLine("Public Function " + method + "() As Object");
				body.AppendLine("#ExternalSource(\"" + location + "\", 1)");
				body.AppendLine("Return " + expression);
				body.AppendLine("#End ExternalSource");
				body.AppendLine("End Function");
			}
			else
			{
				body.AppendLine("public object " + method + "()");
				body.AppendLine("{");
				body.AppendLine("#line 1 \"" + location + "\"");
				body.AppendLine("return " + expression + ";");
				body.AppendLine("#line default");
				body.AppendLine("}");
			}
		}

		private void AppendHandler(StringBuilder body, string method, string location, ScriptInfo info)
		{
			string argType = (info.EventArgType != null ? info.EventArgType : typeof(EventArgs)).FullName;
			if (IsVisualBasic)
			{
				body.AppendLine("Public Sub " + method + "(ByVal sender As Object, ByVal e As " + argType + ")");
				body.AppendLine("#ExternalSource(\"" + location + "\", 1)");
				body.AppendLine(info.ScriptText);
				body.AppendLine("#End ExternalSource");
				body.AppendLine("End Sub");
			}
			else
			{
				body.AppendLine("public void " + method + "(object sender, " + argType + " e)");
				body.AppendLine("{");
				body.AppendLine("#line 1 \"" + location + "\"");
				body.AppendLine(info.ScriptText);
				body.AppendLine("#line default");
				body.AppendLine("}");
			}
		}

		/// <summary>
		/// Compiles the generated source; throws ScriptException with the compiler's errors.
		/// </summary>
		public CompilerResults CompileScript()
		{
			if (scriptText == null)
				GenerateScript();
			CodeDomProvider provider = CreateProvider();
			CompilerParameters parameters = new CompilerParameters();
			parameters.GenerateInMemory = true;
			parameters.GenerateExecutable = false;
			AddReference(parameters, typeof(object).Assembly);
			AddReference(parameters, typeof(System.Data.DataRow).Assembly);
			AddReference(parameters, typeof(System.Xml.XmlNode).Assembly);
			AddReference(parameters, typeof(System.Drawing.Color).Assembly);
			AddReference(parameters, typeof(System.ComponentModel.Component).Assembly);
			AddReference(parameters, typeof(System.Windows.Forms.Control).Assembly);
			AddReference(parameters, typeof(ReportScript).Assembly);
			AddReference(parameters, typeof(GarteTo.Framework.Drawing.Fill).Assembly);
			AddReference(parameters, reportScriptBaseType.Assembly);
			foreach (KeyValuePair<string, Type> field in controlFields)
				AddReference(parameters, field.Value.Assembly);
			CompilerResults results = provider.CompileAssemblyFromSource(parameters, scriptText);
			if (results.Errors.HasErrors)
				throw new ScriptException(results, templateName);
			assembly = results.CompiledAssembly;
			return results;
		}

		private static void AddReference(CompilerParameters parameters, Assembly reference)
		{
			string location = reference.Location;
			if (!string.IsNullOrEmpty(location) && !parameters.ReferencedAssemblies.Contains(location))
				parameters.ReferencedAssemblies.Add(location);
		}

		/// <summary>
		/// Creates the script object for rendering: fields point at the template's controls and the
		/// event scripts are attached to their events.
		/// </summary>
		internal ReportScript CreateInstance(RenderEngine engine)
		{
			if (assembly == null)
				CompileScript();
			Type type = assembly.GetType(ClassName);
			ReportScript script = (ReportScript)Activator.CreateInstance(type);
			script.Engine = engine;
			script.Document = template;
			foreach (KeyValuePair<string, Type> field in controlFields)
			{
				FieldInfo info = type.GetField(field.Key);
				if (info != null)
					info.SetValue(script, template.ControlByName(field.Key));
			}
			foreach (KeyValuePair<ScriptInfo, string> pair in eventMethods)
			{
				EventInfo eventInfo = pair.Key.Control.GetType().GetEvent(pair.Key.EventName);
				if (eventInfo == null)
					continue;
				Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, script, pair.Value);
				eventInfo.AddEventHandler(pair.Key.Control, handler);
			}
			return script;
		}

		/// <summary>
		/// Returns true if the script holds an expression for the property of the object.
		/// </summary>
		internal bool HasExpression(object owner, string propertyName)
		{
			Dictionary<string, string> methods;
			return owner != null && expressionMethods.TryGetValue(owner, out methods) && methods.ContainsKey(propertyName);
		}

		/// <summary>
		/// Evaluates the expression of the property of the object.
		/// </summary>
		internal object Evaluate(ReportScript script, object owner, string propertyName)
		{
			Dictionary<string, string> methods;
			string method;
			if (owner == null || !expressionMethods.TryGetValue(owner, out methods) || !methods.TryGetValue(propertyName, out method))
				return null;
			try
			{
				return script.GetType().GetMethod(method).Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				string name = owner is ReportComponent ? ((ReportComponent)owner).Name : string.Empty;
				throw new ScriptException(name + "." + propertyName, e.InnerException);
			}
		}

		/// <summary>
		/// A compiler error placed at the object and property whose script it is in.
		/// </summary>
		public class ErrorInfo
		{
			private string objectName = string.Empty;
			private string propertyName = string.Empty;
			private string memberName;
			private int line;
			private int column;
			private string errorText;

			/// <summary>
			/// Reads the place of the error from the file name the generator gave the script.
			/// </summary>
			public ErrorInfo(CompilerError error)
			{
				memberName = error.FileName == null ? string.Empty : Path.GetFileName(error.FileName);
				int dot = memberName.LastIndexOf('.');
				if (dot >= 0)
				{
					objectName = memberName.Substring(0, dot);
					propertyName = memberName.Substring(dot + 1);
				}
				line = error.Line;
				column = error.Column;
				errorText = error.ErrorText;
			}

			/// <summary>Gets the name of the object whose script holds the error.</summary>
			public string ObjectName { get { return objectName; } }
			/// <summary>Gets the property holding the script.</summary>
			public string PropertyName { get { return propertyName; } }
			/// <summary>Gets the object and property as one name.</summary>
			public string MemberName { get { return memberName; } }
			/// <summary>Gets the line in the script.</summary>
			public int Line { get { return line; } }
			/// <summary>Gets the column in the script.</summary>
			public int Column { get { return column; } }
			/// <summary>Gets the message of the compiler.</summary>
			public string ErrorText { get { return errorText; } }
			/// <summary>
			/// Gets whether the error lies in a script of the document that the place names, not
			/// in the code the generator wrote around the scripts.
			/// </summary>
			public bool DefineSource { get { return objectName.Length > 0 && propertyName.Length > 0; } }
			/// <summary>
			/// Gets the template of another report that holds the script; the generator compiles
			/// the document's own scripts only, so it is empty.
			/// </summary>
			public string TemplateName { get { return string.Empty; } }
		}
	}
}
