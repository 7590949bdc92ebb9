using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Expressions.Design;
using GarteTo.Framework.Text;
using GarteTo.Framework.Text.Design;
using GarteTo.Framework.Windows.Forms;
using Xunit;

namespace GarteTo.Framework.Tests
{
	/// <summary>
	/// Opens the design-time editors through their UITypeEditors, with an editor service that
	/// plays the user: it changes the value in the dialog or drop-down and confirms it.
	/// </summary>
	public class EditorTests
	{
		/// <summary>
		/// Stands in for the designer: it hands out the editor service and counts change
		/// notifications.
		/// </summary>
		class Context : ITypeDescriptorContext, IServiceProvider
		{
			public IWindowsFormsEditorService Service;
			public int Changes;
			public IContainer Container { get { return null; } }
			public object Instance { get { return this; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { Changes++; }
			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? Service : null; }
		}

		class User : IWindowsFormsEditorService
		{
			/// <summary>
			/// Each test sets the callback it needs; calling an unset one throws
			/// NullReferenceException.
			/// </summary>
			public Func<Form, DialogResult> Dialog;
			public Action<Control> DropDown;
			public void CloseDropDown() { }
			public void DropDownControl(Control control) { DropDown(control); }
			public DialogResult ShowDialog(Form dialog) { return Dialog(dialog); }
		}

		static object Edit(Type type, object value, User user)
		{
			Context context = new Context();
			context.Service = user;
			// Looks up the UITypeEditor registered for the type, as a property grid would.
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetEditor(type, typeof(UITypeEditor));
			return editor.EditValue(context, context, value);
		}

		[Fact]
		public void FillEditorReturnsTheFillChosenInTheDialog()
		{
			User user = new User();
			user.Dialog = delegate(Form form)
			{
				IFillEditorForm fillForm = (IFillEditorForm)form;
				// The dialog opens on the value passed to the editor.
				Assert.Equal(new SolidFill(Color.Red), fillForm.Fill);
				fillForm.Fill = new LinearGradientFill(Color.Red, Color.Blue, 90);
				return DialogResult.OK;
			};
			Assert.Equal(new LinearGradientFill(Color.Red, Color.Blue, 90), Edit(typeof(Fill), new SolidFill(Color.Red), user));

			// On Cancel the editor returns the very instance it was given.
			user.Dialog = delegate(Form form) { return DialogResult.Cancel; };
			SolidFill kept = new SolidFill(Color.Red);
			Assert.Same(kept, Edit(typeof(Fill), kept, user));
		}

		[Fact]
		public void FillEditorControlSwitchesTypesAndReportsChanges()
		{
			using (FillEditorControl control = new FillEditorControl(new SolidFill(Color.Green)))
			{
				Fill reported = null;
				control.ValueChanged += delegate(object sender, FillChangedEventArgs e) { reported = e.Fill; };
				// Setting Fill raises ValueChanged carrying the new fill.
				control.Fill = new SphericalFill(Color.Black, Color.White, 0);
				Assert.Equal(new SphericalFill(Color.Black, Color.White, 0), reported);
				Assert.Equal(reported, control.Fill);
			}
		}

		[Fact]
		public void BorderAndFormatEditorsReturnTheEditedValues()
		{
			User user = new User();
			Border border = new Border(new BorderLine(LineStyle.Dot, Color.Red, 2));
			user.Dialog = delegate(Form form)
			{
				Assert.Equal(border, ((IBorderForm)form).Border);
				((IBorderForm)form).Border = new Border(new BorderLine(LineStyle.Solid, Color.Blue, 3));
				return DialogResult.OK;
			};
			Assert.Equal(new Border(new BorderLine(LineStyle.Solid, Color.Blue, 3)), Edit(typeof(Border), border, user));

			user.Dialog = delegate(Form form)
			{
				TextFormat format = new TextFormat();
				format.FormatStyle = TextFormatStyle.Number;
				((IFormatEditorForm)form).TextFormat = format;
				return DialogResult.OK;
			};
			Assert.Equal(TextFormatStyle.Number, ((TextFormat)Edit(typeof(TextFormat), new TextFormat(), user)).FormatStyle);
		}

		[Fact]
		public void StrokeEditorKeepsTheEditOnlyWhenClosedWithOk()
		{
			User user = new User();
			user.DropDown = delegate(Control control)
			{
				IFormControl host = (IFormControl)control;
				// The drop-down hosts a form control whose inner control exposes the stroke; the
				// width is changed on that object in place.
				SimpleStroke stroke = (SimpleStroke)host.Control.GetType().GetProperty("Stroke").GetValue(host.Control, null);
				stroke.Width = 5;
				// The drop-down is not on screen, so the click on its close button is raised directly.
				foreach (Control child in control.Controls)
					if (child is Button)
						typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(child, new object[] { EventArgs.Empty });
			};
			SimpleStroke result = (SimpleStroke)Edit(typeof(Stroke), new SimpleStroke(LineStyle.Dash, Color.Black, 1), user);
			Assert.Equal(5, result.Width);
			// Only the width was changed, so the style passed in is kept.
			Assert.Equal(LineStyle.Dash, result.Style);

			SimpleStroke kept = new SimpleStroke();
			// Without the button click the drop-down closes without OK, so the editor returns the
			// same instance.
			user.DropDown = delegate(Control control) { };
			Assert.Same(kept, Edit(typeof(Stroke), kept, user));
		}

		[Fact]
		public void ExpressionEditorFormHoldsTheExpression()
		{
			using (IExpressionEditorForm form = FrameworkFormFactory.Factory.CreateExpressionEditorForm(null))
			{
				form.Expression = "sqrt(x) + 1";
				Assert.Equal("sqrt(x) + 1", form.Expression);
			}
		}
	}
}
