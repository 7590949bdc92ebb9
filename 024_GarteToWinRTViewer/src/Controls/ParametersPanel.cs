/*
 * Builds and drives a templated panel that shows editor controls either for data source
 * credentials or for report parameters, placing them in the template-supplied ContentPanel.
 * FillDataSourceCredentials and FillParameterValues clear ContentPanel, create one control per
 * item and attach the Accept and Cancel buttons to the internal commands. The Load, Save and Get
 * methods then move values between those controls and the model objects, matching credentials by
 * DataContext and parameters by name. Parameter controls report edits back here, where the stored
 * Parameters list and the _parameterHasValidValue map decide whether AcceptButton is enabled.
 * IsHidden switches between the "Shown" and "Hidden" visual states, and the commands must be
 * assigned before buttons are attached or a Fill method runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.UI;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using Windows.UI.Input;
using Windows.Graphics.Display;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml.Resources;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Automation.Provider;
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Controls.ReportParameterControls;
using GarteTo.WinRT.Viewer.Localization;
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls
{
    /// <summary>
    /// Represents a panel for entering report parameters and data source credentials.
    /// </summary>
    [TemplateVisualState(Name = "Shown", GroupName = "HiddenStates")]
    [TemplateVisualState(Name = "Hidden", GroupName = "HiddenStates")]
    public class ParametersPanel : Control, IParametersPanel
    {
        #region Fields

        /// <summary>
        /// Static, so this one white brush is the metadata default of TextForeground for every
        /// ParametersPanel instance.
        /// </summary>
        private static Brush defaultTextForeground = new SolidColorBrush(Colors.White);

        #endregion

        #region Properties

        #region AcceptButton

        ///<summary>
        /// Identifies the AcceptButton dependency property.
        ///</summary>
        public static readonly DependencyProperty AcceptButtonProperty = DependencyProperty.Register(
            "AcceptButton",
            typeof(LocalizableButton),
            typeof(ParametersPanel),
            new PropertyMetadata(null, OnAcceptButtonPropertyChanged));

        /// <summary> 
        /// Gets or sets a Button used to confirm accepting parameters.
        /// </summary> 
        public LocalizableButton AcceptButton
        {
            get { return (LocalizableButton)GetValue(AcceptButtonProperty); }
            set { SetValue(AcceptButtonProperty, value); }
        }

        /// <summary> 
        /// Handles changes to the AcceptButton property. 
        /// </summary> 
        private static void OnAcceptButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The as-casts turn any value that is not a LocalizableButton, including null, into
            // null, so the instance handler only has to test for null.
            var oldValue = e.OldValue as LocalizableButton;
            var newValue = e.NewValue as LocalizableButton;

            ParametersPanel target = d as ParametersPanel;
            if (target != null)
            {
                target.OnAcceptButtonPropertyChanged(oldValue, newValue);
            }
        }

        /// <summary> 
        /// Handles changes to the AcceptButton property. 
        /// </summary> 
        private void OnAcceptButtonPropertyChanged(LocalizableButton oldButton, LocalizableButton newButton)
        {
            // Detaching the command from the replaced button stops it from still triggering this
            // panel's accept action after it has been swapped out.
            if (oldButton != null)
                oldButton.Command = null;

            // Takes whatever AcceptButtonCommand holds at this moment; if it is still null, the
            // Fill methods assign it later because they only set a command when Command is null.
            if (newButton != null)
                newButton.Command = AcceptButtonCommand;
        }

        #endregion

        #region CancelButton

        ///<summary>
        /// Identifies the CancelButton dependency property.
        ///</summary>
        public static readonly DependencyProperty CancelButtonProperty = DependencyProperty.Register(
            "CancelButton",
            typeof(LocalizableButton),
            typeof(ParametersPanel),
            new PropertyMetadata(null, OnCancelButtonPropertyChanged));

        /// <summary> 
        /// Gets or sets a Button used to cancel entering parameters.
        /// </summary> 
        public LocalizableButton CancelButton
        {
            get { return (LocalizableButton)GetValue(CancelButtonProperty); }
            set { SetValue(CancelButtonProperty, value); }
        }

        /// <summary> 
        /// Handles changes to the CancelButton property. 
        /// </summary> 
        private static void OnCancelButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Same pattern as the AcceptButton callback: non-LocalizableButton values become null
            // before forwarding.
            var oldValue = e.OldValue as LocalizableButton;
            var newValue = e.NewValue as LocalizableButton;

            ParametersPanel target = d as ParametersPanel;
            if (target != null)
            {
                target.OnCancelButtonPropertyChanged(oldValue, newValue);
            }
        }

        /// <summary> 
        /// Handles changes to the CancelButton property. 
        /// </summary> 
        private void OnCancelButtonPropertyChanged(LocalizableButton oldButton, LocalizableButton newButton)
        {
            // The old button loses the cancel command so only the current CancelButton can invoke
            // it.
            if (oldButton != null)
                oldButton.Command = null;

            if (newButton != null)
                newButton.Command = CancelButtonCommand;
        }

        #endregion

        #region TextForeground

        ///<summary>
        /// Identifies the TextForeground dependency property.
        ///</summary>
        public static readonly DependencyProperty TextForegroundProperty = DependencyProperty.Register(
            "TextForeground",
            typeof(Brush),
            typeof(ParametersPanel),
            new PropertyMetadata(defaultTextForeground, OnTextForegroundPropertyChanged));

        /// <summary> 
        /// Gets or sets the foreground of the texts panel.
        /// </summary> 
        public Brush TextForeground
        {
            get { return (Brush)GetValue(TextForegroundProperty); }
            set { SetValue(TextForegroundProperty, value); }
        }

        /// <summary> 
        /// Handles changes to the TextForeground property. 
        /// </summary> 
        private static void OnTextForegroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered with ParametersPanel as owner, so the direct cast is used
            // here instead of an as-cast.
            var target = (ParametersPanel)d;
            if (target.ContentPanel != null)
            {
                // Pushes the new brush only to controls that already exist; controls created later
                // copy TextForeground when a Fill method builds them.
                foreach (var element in target.ContentPanel.Children)
                {
                    var control = element as BaseParameterControl;
                    if (control != null)
                    {
                        control.Foreground = target.TextForeground;
                    }
                }
            }
        }

        #endregion

        #region ContentPanel

        ///<summary>
        /// Identifies the ContentPanel dependency property.
        ///</summary>
        public static readonly DependencyProperty ContentPanelProperty = DependencyProperty.Register(
            "ContentPanel",
            typeof(Panel),
            typeof(ParametersPanel),
            null);

        /// <summary> 
        /// Gets or sets the ContentPanel.
        /// </summary> 
        public Panel ContentPanel
        {
            // Registered without metadata, so it starts as null until the template or a caller
            // sets it, which is why most methods here return early on a null ContentPanel.
            get { return (Panel)GetValue(ContentPanelProperty); }
            set { SetValue(ContentPanelProperty, value); }
        }

        #endregion

        #region IsHidden

        ///<summary>
        /// Identifies the IsHidden dependency property.
        ///</summary>
        public static readonly DependencyProperty IsHiddenProperty = DependencyProperty.Register(
            "IsHidden",
            typeof(bool),
            typeof(ParametersPanel),
            new PropertyMetadata(true, OnIsHiddenPropertyChanged));

        /// <summary>
        /// The property is registered on ParametersPanel, so the cast cannot fail; the bool
        /// unboxing is valid because the property type is bool.
        /// </summary>
        private static void OnIsHiddenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParametersPanel target = (ParametersPanel)d;
            target.OnIsHiddenChanged((bool)e.NewValue);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is shown or not.
        /// </summary>
        public bool IsHidden
        {
            get { return (bool)GetValue(IsHiddenProperty); }
            set { SetValue(IsHiddenProperty, value); }
        }

        /// <summary>
        /// Runs only on an actual change; the default value true does not fire this callback, so
        /// the initial visual state comes from the template until IsHidden is first changed.
        /// </summary>
        private void OnIsHiddenChanged(bool newValue)
        {
            if (newValue)
            {
                VisualStateHelper.GoToState(this, true, "Hidden");
            }
            else
            {
                VisualStateHelper.GoToState(this, true, "Shown");

                // Focus goes to the first child even when that control is collapsed because its
                // parameter is not visible.
                if (ContentPanel != null && ContentPanel.Children.Count > 0)
                    ((BaseParameterControl)ContentPanel.Children[0]).SetFocus();
            }
        }

        #endregion

        /// <summary>
        /// Set only by FillParameterValues and read by findParameterByName and
        /// ValidateParametersPanel, so it is null before the first parameter fill.
        /// </summary>
        private List<ReportParameter> Parameters { get; set; }

        /// <summary>
        /// Nothing in this class assigns these commands; they must be set before AcceptButton or
        /// CancelButton is attached, or before a Fill method runs, for the buttons to get a
        /// command.
        /// </summary>
        internal IExtendedCommand AcceptButtonCommand { get; set; }

        internal IExtendedCommand CancelButtonCommand { get; set; }
        #endregion

        /// <summary>
        /// Raised, with this panel as sender, when a control changes whose parameter name appears
        /// in some other parameter's Dependencies list.
        /// </summary>
        public event EventHandler<ParameterValueChangedEventArgs> DependencyParameterValueChanged;

        #region Constructor

        ///<summary>
        /// Initializes a new instance of the <see cref="ParametersPanel"/> class.
        ///</summary>
        public ParametersPanel()
        {
            // DefaultStyleKey makes the framework pick the default style and template defined for
            // ParametersPanel; turning IsTabStop off leaves keyboard focus to the child controls
            // instead of the panel itself.
            this.DefaultStyleKey = typeof(ParametersPanel);
            this.IsTabStop = false;
        }

        #endregion

        // Methods

        /// <summary>
        /// Loads the values of data source credentials.
        /// </summary>
        /// <param name="credentialValues">Information about data source credentials.</param>
        public void LoadDataSourceCredentials(List<ReportDataSourceCredential> credentialValues)
        {
            // Matching uses the == comparison between each control's DataContext and the given
            // credentials, and FillDataSourceCredentials stores the credential object itself as
            // DataContext.
            if (ContentPanel == null)
            {
                return;
            }

            foreach (var element in ContentPanel.Children)
            {
                var credentialControl = element as CredentialParameterControl;

                if (credentialControl != null)
                {
                    foreach (ReportDataSourceCredential value in credentialValues)
                    {
                        // Controls with no matching credential keep their current text; if several
                        // entries match one control, the last one in the list is applied.
                        if (credentialControl.DataContext == value)
                        {
                            credentialControl.UsernameValue = value.UserName;
                            credentialControl.PasswordValue = value.Password;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the credentials in the data source.
        /// </summary>
        /// <returns>The list contains saved credentials.</returns>
        public List<ReportDataSourceCredential> SaveDataSourceCredentials()
        {
            // Copies each control's username and password back into the credential object held as
            // its DataContext, so the returned items are those same objects, now updated.
            var credentialValues = new List<ReportDataSourceCredential>();
            if (ContentPanel == null)
            {
                return credentialValues;
            }

            foreach (var element in ContentPanel.Children)
            {
                var credentialControl = element as CredentialParameterControl;
                if (credentialControl != null)
                {
                    // Controls whose DataContext is not a ReportDataSourceCredential are skipped
                    // and add nothing to the result.
                    var value = credentialControl.DataContext as ReportDataSourceCredential;
                    if (value != null)
                    {
                        value.UserName = credentialControl.UsernameValue;
                        value.Password = credentialControl.PasswordValue;
                        credentialValues.Add(value);
                    }
                }
            }

            return credentialValues;
        }

        /// <summary>
        /// Fills data source credentials.
        /// </summary>
        /// <param name="credentials">
        /// DataSources for filling credentials.
        /// </param>
        /// <returns>Filled data source credentials</returns>
        public List<ReportDataSourceCredential> FillDataSourceCredentials(List<ReportDataSource> credentials)
        {
            // Used when the panel must collect logins for the given data sources instead of report
            // parameters.
            var credentialValues = new List<ReportDataSourceCredential>();
            // Buttons are configured only when they have no command; the credentials localization
            // key is set only in this branch, so a button that already has a command keeps its
            // current key.
            if (AcceptButton.Command == null)
            {
                AcceptButton.Command = AcceptButtonCommand;
                // The panel itself is passed as the accept command's parameter; the cancel button
                // gets no parameter.
                AcceptButton.CommandParameter = this;
                AcceptButton.LocalizationKey = @"Buttons.AcceptCredentialsButtonName";
            }

            if (CancelButton.Command == null)
            {
                CancelButton.Command = CancelButtonCommand;
                CancelButton.LocalizationKey = @"Buttons.CancelButtonName";
            }

            // The buttons are configured even without a ContentPanel, in which case no credentials
            // are looked up and an empty list is returned.
            if (ContentPanel == null)
            {
                return credentialValues;
            }

            // Removes every existing child, including parameter controls from a previous
            // FillParameterValues call.
            ContentPanel.Children.Clear();
            foreach (var credential in credentials)
            {
                // Getting credentials values
                var value = CredentialsManager.Instance.GetCredential(credential.Name);

                // If there are no credentials values - create empty ones
                if (value == null)
                {
                    // A data source with no stored credential gets an empty one, which is also
                    // registered with CredentialsManager under the data source name.
                    value = new ReportDataSourceCredential
                    {
                        UserName = string.Empty,
                        Password = string.Empty,
                        DataSourceName = credential.Name
                    };
                    CredentialsManager.Instance.AddCredential(value);
                }

                // The credential object becomes DataContext so that LoadDataSourceCredentials and
                // SaveDataSourceCredentials can find it again.
                var control =
                    new CredentialParameterControl
                    {
                        DataContext = value,
                        PromptText = credential.Prompt,
                        UsernameText = LocalizationManager.GetLocalizedString("Credentials.Username", "Username"),
                        PasswordText = LocalizationManager.GetLocalizedString("Credentials.Password", "Password"),
                        Background = this.Background,
                        Foreground = this.TextForeground
                    };

                // Adding credentials to list
                credentialValues.Add(value);

                ContentPanel.Children.Add(control);
            }

            // Holds one credential per entry of the input list, in input order, matching the order
            // of the controls that were added.
            return credentialValues;
        }

        /// <summary>
        /// Loads the values of report parameters.
        /// </summary>
        /// <param name="parameterValues">Information about parameter values that are specified by the user or that represent defaults for the report.</param>
        public void LoadParameterValues(List<ReportParameterValue> parameterValues)
        {
            // Does nothing without a ContentPanel; credential controls and other children that are
            // not ReportParameterControl are left untouched.
            if (ContentPanel == null)
            {
                return;
            }

            foreach (var element in ContentPanel.Children)
            {
                var reportParameterControl = element as ReportParameterControl;
                if (reportParameterControl != null)
                {
                    var parameter = reportParameterControl.DataContext as ReportParameter;
                    if (parameter != null)
                    {
                        // Every entry with the parameter's name goes to its control, so values A=1
                        // and A=2 both reach control A; a parameter with no entries gets an empty
                        // list, and only entries that are ValidValue instances survive OfType.
                        reportParameterControl.Values = parameterValues.Where(parameterValue => parameterValue.Name == parameter.Name).ToList().OfType<ValidValue>().ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves the values of report parameters.
        /// </summary>
        /// <returns>Information about parameter values that are specified by the user or that represent defaults for the report.</returns>
        public List<ReportParameterValue> SaveParameterValues()
        {
            // Produces one ReportParameterValue per value held by each parameter control; a
            // control with no values adds nothing for its parameter.
            var values = new List<ReportParameterValue>();
            if (ContentPanel == null)
            {
                return values;
            }

            foreach (var element in ContentPanel.Children)
            {
                var reportParameterControl = element as ReportParameterControl;
                if (reportParameterControl != null)
                {
                    var parameter = reportParameterControl.DataContext as ReportParameter;
                    if (parameter != null)
                    {
                        foreach (var validValue in reportParameterControl.Values)
                        {
                            values.Add(
                                new ReportParameterValue
                                    {
                                        Name = parameter.Name,
                                        Label = validValue.Label,
                                        Value = validValue.Value
                                    });
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Retrieves parameter values from the ParameterpAnel.
        /// </summary>
        /// <returns>List of ReportParameterValues from the ParameterPanel.</returns>
        List<ReportParameterValue> IParametersPanel.GetParameterValues()
        {
            // Unlike SaveParameterValues, a control with no values still adds one entry carrying
            // only the parameter name, so every parameter with a control appears in the result.
            var values = new List<ReportParameterValue>();
            if (ContentPanel == null)
            {
                return values;
            }

            foreach (var element in ContentPanel.Children)
            {
                var reportParameterControl = element as ReportParameterControl;
                if (reportParameterControl != null)
                {
                    var parameter = reportParameterControl.DataContext as ReportParameter;
                    if (parameter != null)
                    {
                        if (reportParameterControl.Values.Count > 0)
                        {
                            foreach (var validValue in reportParameterControl.Values)
                            {
                                values.Add(
                                    new ReportParameterValue
                                        {
                                            Name = parameter.Name,
                                            Label = validValue.Label,
                                            Value = validValue.Value
                                        });
                            }
                        }
                        else
                        {
                            values.Add(new ReportParameterValue { Name = parameter.Name });
                        }
                    }
                }
            }

            // Collecting the values also hides the panel; the early return above leaves IsHidden
            // unchanged when there is no ContentPanel.
            IsHidden = true;
            return values;
        }

        /// <summary>
        /// Adds the parameters to the ParameterPanel using the specified parameters.
        /// </summary>
        /// <param name="parameters">Report parameters list.</param>
        public List<ReportParameterValue> FillParameterValues(List<ReportParameter> parameters)
        {
            // Kept so that later validation can look up each parameter's rules by name.
            Parameters = parameters;

            // Reused as the per-parameter list of default values; it is cleared at the top of each
            // loop pass and copied into result at the end of it.
            var values = new List<ReportParameterValue>();
            // Commands are attached only when missing, but the localization keys below are set
            // every time, so switching from credentials to parameters always relabels the buttons.
            if (AcceptButton.Command == null)
            {
                AcceptButton.Command = AcceptButtonCommand;
                AcceptButton.CommandParameter = this;
            }

            if (CancelButton.Command == null)
            {
                CancelButton.Command = CancelButtonCommand;
            }

            AcceptButton.LocalizationKey = @"Buttons.AcceptParametersButtonName";
            CancelButton.LocalizationKey = @"Buttons.CancelButtonName";

            List<ReportParameterValue> result = new List<ReportParameterValue>();

            if (ContentPanel == null)
            {
                return result;
            }

            ContentPanel.Children.Clear();

            // Validity entries from an earlier fill are dropped; new entries are added only for
            // parameters that get a control.
            _parameterHasValidValue.Clear();
            var dependencies = new List<string>();

            // Gathers every name listed in any parameter's Dependencies, without duplicates:
            // dependencies A,B and B,C give A,B,C.
            for (int i = 0; i < parameters.Count; i++)
            {
                var dependedParameters = parameters[i].Dependencies == null ?
                    null :
                    new ObservableCollection<string>(parameters[i].Dependencies);

                if (dependedParameters != null)
                {
                    dependencies = dependencies.Union(dependedParameters).ToList();
                }
            }

            foreach (var parameter in parameters)
            {
                values.Clear();
                var isRequired = false;
                // Parameters with PromptUser false get no control and contribute no default values
                // to the result.
                if (parameter.PromptUser)
                {
                    // Each default is kept when the parameter is nullable or the default is
                    // non-null: a non-nullable parameter with defaults "1" and null keeps only
                    // "1", converted by ConvertParameterValue.
                    if (parameter.DefaultValues != null && parameter.DefaultValues.Count() > 0)
                    {
                        for (int i = 0; i < parameter.DefaultValues.Count(); i++)
                        {
                            if (parameter.Nullable || (parameter.DefaultValues[i] != null))
                            {
                                values.Add(
                                    new ReportParameterValue
                                        {
                                            Name = parameter.Name,
                                            Value = ConvertParameterValue(parameter.DefaultValues[i], parameter.Type),
                                        });
                            }
                        }
                    }
                    else
                    {
                        // Only computed when there are no defaults: a parameter is required unless
                        // it is a String that allows blank and has no ValidValues list, so an
                        // Integer without defaults is required.
                        isRequired =
                            parameter.Type != ParameterTypeEnum.String ||
                            !parameter.AllowBlank ||
                            parameter.ValidValues != null;
                    }

                    // An empty prompt means no control is built, but the defaults collected above
                    // still go into the result; a null prompt is not equal to string.Empty and
                    // does get a control.
                    if (parameter.Prompt != string.Empty)
                    {
                        BaseParameterControl parameterControl = null;

                        // Control choice: multi-value with a ValidValues list, multi-value free
                        // text, single value with a list, or, when there is no list, a control
                        // chosen by the parameter type.
                        if (parameter.MultiValue)
                        {
                            if (parameter.ValidValues != null)
                            {
                                // Valid values go through the same ConvertParameterValue as the
                                // defaults, so both use the same text format when the control
                                // compares them.
                                parameterControl = new MultiValidValueParameterControl
                                              {
                                                  DataContext = parameter,
                                                  PromptText = parameter.Prompt,
                                                  Background = this.Background,
                                                  Foreground = this.TextForeground,
                                                  ValidValues = parameter.ValidValues.Select(
                                                  vv => new ValidValue
                                                            {
                                                                Label = vv.Label,
                                                                Value = ConvertParameterValue(
                                                                vv.Value,
                                                                parameter.Type)
                                                            }).ToList(),
                                                  IsRequired = isRequired
                                              };
                            }
                            else
                            {
                                // Free-text multi-value entry; the help text tells the user to
                                // separate values with a comma and a space.
                                parameterControl = new MultiValueParameterControl
                                              {
                                                  DataContext = parameter,
                                                  PromptText = parameter.Prompt,
                                                  Background = this.Background,
                                                  Foreground = this.TextForeground,
                                                  HelpText =
                                                      LocalizationManager.GetLocalizedString(
                                                          "Tooltip.MultiValueParameterHelp",
                                                          "Please, use \", \" separator to specify several parameters."),
                                                  IsRequired = isRequired
                                              };
                            }
                        }
                        else
                        {
                            if (parameter.ValidValues != null)
                            {
                                // Single choice from the converted ValidValues list.
                                parameterControl = new SingleValidValueParameterControl
                                              {
                                                  DataContext = parameter,
                                                  PromptText = parameter.Prompt,
                                                  Background = this.Background,
                                                  Foreground = this.TextForeground,
                                                  ValidValues = parameter.ValidValues.Select(
                                                      vv => new ValidValue
                                                                {
                                                                    Label = vv.Label,
                                                                    Value = ConvertParameterValue(
                                                                        vv.Value, parameter.Type)
                                                                }).ToList(),
                                                  IsRequired = isRequired
                                              };
                            }
                            else
                            {
                                // Any type not listed leaves parameterControl null, so that
                                // parameter gets no control and no validity entry.
                                switch (parameter.Type)
                                {
                                    case ParameterTypeEnum.String:
                                    case ParameterTypeEnum.Integer:
                                    case ParameterTypeEnum.Float:
                                        // String, Integer and Float share one text control, which
                                        // receives ParameterType to tell the three apart.
                                        parameterControl = new StringParameterControl
                                        {
                                            DataContext = parameter,
                                            PromptText = parameter.Prompt,
                                            Background = this.Background,
                                            Foreground = this.TextForeground,
                                            IsNullable = parameter.Nullable,
                                            IsRequired = isRequired,
                                            ParameterType = parameter.Type
                                        };
                                        break;
                                    case ParameterTypeEnum.DateTime:
                                        parameterControl = new DateTimeParameterControl
                                                      {
                                                          DataContext = parameter,
                                                          PromptText = parameter.Prompt,
                                                          Background = this.Background,
                                                          Foreground = this.TextForeground,
                                                          IsNullable = parameter.Nullable,
                                                          IsRequired = isRequired
                                                      };
                                        break;
                                    case ParameterTypeEnum.Boolean:
                                        parameterControl = new BooleanParameterControl
                                                      {
                                                          DataContext = parameter,
                                                          PromptText = parameter.Prompt,
                                                          Background = this.Background,
                                                          Foreground = this.TextForeground,
                                                          IsNullable = parameter.Nullable,
                                                          IsRequired = isRequired
                                                      };
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        if (parameterControl != null)
                        {
                            // The back-reference and the ParameterValueChanged handler connect the
                            // control to this panel's validation.
                            parameterControl.ParametersPanel = this;
                            parameterControl.ParameterValueChanged += control_ParameterValueChanged;
                            // The control's Name is also what findControlByName and
                            // ValidateParametersPanel use to pair controls with parameters.
                            parameterControl.Name = parameter.Name; // its need for setting Focus for current control

                            // Carries any validation state already present on the parameter into
                            // the new control.
                            parameterControl.ValueIsInvalid = parameter.IsInvalid;
                            parameterControl.ValidationErrorText = parameter.ValidationErrorMessage;

                            // Each new control starts as not valid, so AcceptButton stays disabled
                            // until a validation pass marks it valid.
                            _parameterHasValidValue[parameter.Name] = false;

                            // Defaults are applied only when there are some, keeping just the
                            // entries that OfType accepts as ValidValue.
                            if (values.Count > 0)
                            {
                                parameterControl.Values = values.ToList().OfType<ValidValue>().ToList();
                            }

                            // Only parameters that other parameters depend on forward their
                            // changes through DependencyParameterValueChanged.
                            if (dependencies.Contains(parameter.Name))
                            {
                                parameterControl.DependencyParameterValueChanged += control_DependencyParameterValueChanged;
                            }

                            // A parameter that is not visible still gets a collapsed control, so
                            // it is still validated and still returns values.
                            if (parameter.Visibility)
                            {
                                parameterControl.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                parameterControl.Visibility = Visibility.Collapsed;
                            }

                            ContentPanel.Children.Add(parameterControl);
                        }
                    }
                }

                // The result is all kept defaults of all prompted parameters, flattened in
                // parameter order, including those whose prompt was empty.
                result.AddRange(values);
            }

            return result;
        }

        /// <summary>
        /// Re-raises a dependency change from a child control as this panel's event, with the panel
        /// as sender.
        /// </summary>
        private void control_DependencyParameterValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (DependencyParameterValueChanged != null)
            {
                DependencyParameterValueChanged(this, e);
            }
        }

        #region Handling Parameter Value Validation

        /// <summary>
        /// Maps parameter name to whether its control currently holds an acceptable value;
        /// AcceptButton is enabled only when no entry is false.
        /// </summary>
        private Dictionary<string, bool> _parameterHasValidValue = new Dictionary<string, bool>();

        /// <summary>
        /// A null argument, as passed by UpdateAcceptButtonState, first disables the button; the
        /// full revalidation at the end then sets the final state.
        /// </summary>
        private void control_ParameterValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (e == null)
            {
                AcceptButton.IsEnabled = false;
            }
            else
            {
                // Only the first entry's name is used to find the parameter and its control; the
                // ParameterValueChanged handler is attached only to parameter controls, which were
                // named after their parameter.
                string name = e.NewParameterValueList[0].Name;
                var type = findParameterByName(name);
                var control = findControlByName(name);

                _parameterHasValidValue[type.Name] = ValidateParameterValue(type, control);
            }

            // ValidateParametersPanel rechecks every parameter, so this result does not depend
            // only on the single entry updated above.
            AcceptButton.IsEnabled = ValidateParametersPanel(_parameterHasValidValue);
        }

        /// <summary>
        /// Linear search over ContentPanel children, casting each one to ReportParameterControl; an
        /// exception is thrown when no child carries the name.
        /// </summary>
        private ReportParameterControls.ReportParameterControl findControlByName(string controlName)
        {
            foreach (var element in ContentPanel.Children)
            {
                var reportParameterControl = (ReportParameterControls.ReportParameterControl)element;
                if (reportParameterControl.Name == controlName)
                {
                    return reportParameterControl;
                }
            }

            throw new Exception(string.Format("Control with name = {0} not found", controlName));
        }

        /// <summary>
        /// Searches the list saved by the last FillParameterValues call and throws when the name is
        /// not in it.
        /// </summary>
        private ReportParameter findParameterByName(string parameterName)
        {
            foreach (var item in Parameters)
            {
                if (item.Name == parameterName)
                {
                    return item;
                }
            }

            throw new Exception(string.Format("Parameter with name = {0} not found", parameterName));
        }

        /// <summary>
        /// Checks the rules in order and stops at the first failure: a null entry in Values when
        /// not nullable, an empty-string value when blank is not allowed, a multi-value control
        /// holding a single null value without AllowBlank, and finally no values at all.
        /// </summary>
        private static bool ValidateParameterValue(ReportParameter parameter, ReportParameterControls.ReportParameterControl control)
        {
            bool result = true;

            bool hasEmptyParam = false;

            // Stops at the first empty string, so Values "a", "" with AllowBlank false fails at
            // the second rule below.
            foreach (var validValue in control.Values)
            {
                if (validValue.Value == string.Empty)
                {
                    hasEmptyParam = true;
                    break;
                }
            }

            if (!parameter.Nullable && control.Values.Contains(null))
            {
                result = false;
            }
            else if (!parameter.AllowBlank && hasEmptyParam)
            {
                result = false;
            }
            else if (parameter.MultiValue &&
                control.Values.Count == 1 &&
                control.Values[0].Value == null &&
                !parameter.AllowBlank)
            {
                result = false;
            }
            else if (control.Values == null || control.Values.Count == 0)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Rewrites the given map with a fresh result for every parameter whose name matches a
        /// child control, then reports true only when no entry is false; an empty map also gives
        /// true.
        /// </summary>
        private bool ValidateParametersPanel(Dictionary<string, bool> parameterHasValidValue)
        {
            foreach (var reportParam in Parameters)
            {
                foreach (var element in ContentPanel.Children)
                {
                    var paramControl = (ReportParameterControls.ReportParameterControl)element;

                    if (paramControl.Name == reportParam.Name)
                    {
                        parameterHasValidValue[reportParam.Name] = ValidateParameterValue(reportParam, paramControl);  
                    }
                }
            }
            return !parameterHasValidValue.ContainsValue(false);
        }

        /// <summary>
        /// Returns false for null arguments; for a required control it rejects an empty list, a
        /// single empty-string value, or a null entry when the control is not nullable; a control
        /// that is not required always passes.
        /// </summary>
        private bool checkValidValue(ReportParameterControls.ReportParameterControl control, ParameterValueChangedEventArgs e)
        {
            if(e == null)
            {
                return false;
            }
            if (control.IsRequired)
            {
                if (e.NewParameterValueList.Count == 0)
                {
                    return false;
                }
                else if (e.NewParameterValueList.Count == 1 && (e.NewParameterValueList[0].Value == string.Empty))
                {
                    return false;
                }
                else
                {
                    return control.IsNullable || !e.NewParameterValueList.Contains(null);
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Passing null arguments makes the handler revalidate all controls and enable or disable
        /// AcceptButton from the result.
        /// </summary>
        public void UpdateAcceptButtonState()
        {
            control_ParameterValueChanged(this, null);
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Reformats DateTime and Float values in the current UI culture so that they all share one
        /// text form: with an en-US culture "1.50" becomes "1.5". Text that fails to parse,
        /// including null, is returned unchanged, and other types are passed through as they are.
        /// </summary>
        private string ConvertParameterValue(string value, ParameterTypeEnum type)
        {
            switch (type)
            {
                case ParameterTypeEnum.DateTime:
                    DateTime dt;
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.CurrentUICulture, System.Globalization.DateTimeStyles.None, out dt))
                    {
                        return dt.ToString(System.Globalization.CultureInfo.CurrentUICulture);
                    }
                    else
                    {
                        return value;
                    }
                case ParameterTypeEnum.Float:
                    float f;
                    if (float.TryParse(
                            value,
                            System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.CurrentUICulture,
                            out f))
                    {
                        return f.ToString(System.Globalization.CultureInfo.CurrentUICulture);
                    }
                    else
                    {
                        return value;
                    }
                case ParameterTypeEnum.String:
                case ParameterTypeEnum.Integer:
                case ParameterTypeEnum.Boolean:
                default:
                    return value;
            }
        }

        #endregion

        #region IParametersPanel Members

        /// <summary>
        /// Retrieves DataSource Credentials from the ParameterPanel.
        /// </summary>
        /// <returns>List Of ReportDataSourceCredentials from the ParameterPanel.</returns>
        List<ReportDataSourceCredential> IParametersPanel.GetCredentials()
        {
            // Delegates to SaveDataSourceCredentials, so it also writes the edited usernames and
            // passwords back into the credential objects.
            return SaveDataSourceCredentials();
        }

        #endregion
    }
}
