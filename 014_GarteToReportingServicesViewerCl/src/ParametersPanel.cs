/*
 * Hosts the controls through which a user enters report parameter values or data source
 * credentials, building them inside a templated ContentPanel and reading values back from it.
 * FillParameterValues or FillDataSourceCredentials clears the panel and adds one control per
 * entry, picking the control type and style from the parameter's shape, and returns the starting
 * values. The Save and Load methods later copy values out of, or back into, those same controls.
 * Accept and cancel come from the assigned buttons or the Enter and Escape keys, pass a validation
 * check, and reach the owner through the AcceptButtonClick and CancelButtonClick delegates. A
 * change in a parameter that others depend on is raised again as ParameterValueChanged, carrying
 * every current value, while IsHidden and ClipToBounds drive the visual state and clipping.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Browser;
using GarteTo.ReportingServices.Viewer.Client.Model;
using System.Linq;
using GarteTo.ReportingServices.Viewer.Client.Localization;
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using System.Globalization;
using System.Threading;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Panel that contains parameters of the report which will be submitted by user by clicking on buttons.
    /// </summary>
    [TemplateVisualState(Name = "Shown", GroupName = "HiddenStates")]
    [TemplateVisualState(Name = "Hidden", GroupName = "HiddenStates")]
    public class ParametersPanel : Control
    {
        #region Initialization
        public ParametersPanel()
        {
            // DefaultStyleKey lets the control find its default template by its own type.
            // IsTabStop false means keyboard focus does not stop on the panel itself and goes to
            // the parameter controls inside it.
            DefaultStyleKey = typeof(ParametersPanel);
            IsTabStop = false;
            // Each handler is attached once per instance and stays attached for the panel's
            // lifetime.
            KeyUp += ParametersPanel_KeyUp;
            // Loaded and SizeChanged both reapply clipping, because the clip rectangle is built
            // from the actual size at the moment it is set and does not follow later size changes.
            Loaded += ParametersPanel_Loaded;
            SizeChanged += ParametersPanel_SizeChanged;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The caption properties have no change callback and are not read anywhere in this class's
        /// code.
        /// </summary>
        public static readonly DependencyProperty AcceptButtonCaptionProperty =
            DependencyProperty.Register("AcceptButtonCaption", typeof(string), typeof(ParametersPanel), null);

        public static readonly DependencyProperty CancelButtonCaptionProperty =
            DependencyProperty.Register("CancelButtonCaption", typeof(string), typeof(ParametersPanel), null);

        /// <summary>
        /// The button properties carry change callbacks so the Click handler moves from the
        /// previous button to the new one. Assigning null only detaches the old button.
        /// </summary>
        public static readonly DependencyProperty AcceptButtonProperty =
            DependencyProperty.Register("AcceptButton", typeof(ButtonBase), typeof(ParametersPanel), new PropertyMetadata(null, OnAcceptButtonPropertyChanged));

        public static readonly DependencyProperty CancelButtonProperty =
            DependencyProperty.Register("CancelButton", typeof(ButtonBase), typeof(ParametersPanel), new PropertyMetadata(null, OnCancelButtonPropertyChanged));

        public static readonly DependencyProperty ContentPanelProperty =
            DependencyProperty.Register("ContentPanel", typeof(Panel), typeof(ParametersPanel), null);

        /// <summary>
        /// Changing TextForeground repaints the existing parameter controls through its callback.
        /// Controls created later take the brush when they are constructed.
        /// </summary>
        public static readonly DependencyProperty TextForegroundProperty =
            DependencyProperty.Register("TextForeground", typeof(Brush), typeof(ParametersPanel), new PropertyMetadata(OnTextForegroundPropertyChanged));

        /// <summary>
        /// IsHidden defaults to true. As with any dependency property, the callback fires only on
        /// an actual change, so the default value alone does not request a visual state.
        /// </summary>
        public static readonly DependencyProperty IsHiddenProperty =
            DependencyProperty.Register("IsHidden", typeof(bool), typeof(ParametersPanel), new PropertyMetadata(true, OnIsHiddenPropertyChanged));

        /// <summary>
        /// ClipToBounds defaults to false, which leaves Clip null once Loaded has run.
        /// </summary>
        public static readonly DependencyProperty ClipToBoundsProperty =
            DependencyProperty.Register("ClipToBounds", typeof(bool), typeof(ParametersPanel), new PropertyMetadata(false, OnClipToBoundsPropertyChanged));

        /// <summary>
        /// The style properties are optional. Each one is applied to a newly created control only
        /// when it is not null; otherwise the control keeps its default style.
        /// </summary>
        public static readonly DependencyProperty BooleanParameterControlStyleProperty =
            DependencyProperty.Register("BooleanParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty DateTimeParameterControlStyleProperty =
            DependencyProperty.Register("DateTimeParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty StringParameterControlStyleProperty =
            DependencyProperty.Register("StringParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty SingleValidValueParameterControlStyleProperty =
            DependencyProperty.Register("SingleValidValueParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty MultiValueParameterControlStyleProperty =
            DependencyProperty.Register("MultiValueParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty MultiValidValueParameterControlStyleProperty =
            DependencyProperty.Register("MultiValidValueParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty CredentialControlStyleProperty =
            DependencyProperty.Register("CredentialControlStyle", typeof(Style), typeof(ParametersPanel), null);

        /// <summary>
        /// Caption of buttons that accept query.
        /// </summary>
        public string AcceptButtonCaption
        {
            get { return (string)GetValue(AcceptButtonCaptionProperty); }
            set { SetValue(AcceptButtonCaptionProperty, value); }
        }

        /// <summary>
        /// Caption of buttons that cancel query.
        /// </summary>
        public string CancelButtonCaption
        {
            get { return (string)GetValue(CancelButtonCaptionProperty); }
            set { SetValue(CancelButtonCaptionProperty, value); }
        }

        /// <summary>
        /// Button that accepts query.
        /// </summary>
        public ButtonBase AcceptButton
        {
            get { return (ButtonBase)GetValue(AcceptButtonProperty); }
            set { SetValue(AcceptButtonProperty, value); }
        }

        /// <summary>
        /// Static bridge from the dependency property system to the instance method. The as casts
        /// turn a non-panel sender, or a value that is not a button, into null instead of throwing.
        /// </summary>
        private static void OnAcceptButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as ParametersPanel;
            if (control != null)
            {
                var oldButton = e.OldValue as ButtonBase;
                var newButton = e.NewValue as ButtonBase;
                control.OnAcceptButtonPropertyChanged(oldButton, newButton);
            }
        }

        /// <summary>
        /// Unhooking before hooking leaves exactly one Click subscription on the current button.
        /// After a replacement, the old button no longer reaches the accept path.
        /// </summary>
        private void OnAcceptButtonPropertyChanged(ButtonBase oldButton, ButtonBase newButton)
        {
            if (oldButton != null)
            {
                oldButton.Click -= AcceptButton_Click;
            }

            if (newButton != null)
            {
                newButton.Click += AcceptButton_Click;
            }
        }

        /// <summary>
        /// Owner-supplied callback run after a successful accept. While it is null, both the button
        /// and the Enter key do nothing, and no validation takes place.
        /// </summary>
        internal delegate void AcceptButtonClickDelegate();

        internal AcceptButtonClickDelegate AcceptButtonClick { get; set; }

        /// <summary>
        /// Button that cancels query.
        /// </summary>
        public ButtonBase CancelButton
        {
            get { return (ButtonBase)GetValue(CancelButtonProperty); }
            set { SetValue(CancelButtonProperty, value); }
        }

        private static void OnCancelButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as ParametersPanel;
            if (control != null)
            {
                var oldButton = e.OldValue as ButtonBase;
                var newButton = e.NewValue as ButtonBase;
                control.OnCancelButtonPropertyChanged(oldButton, newButton);
            }
        }

        /// <summary>
        /// Same rewiring as for the accept button, for the cancel path. The old button is detached
        /// first, so only the current button triggers CancelButton_Click.
        /// </summary>
        private void OnCancelButtonPropertyChanged(ButtonBase oldButton, ButtonBase newButton)
        {
            if (oldButton != null)
            {
                oldButton.Click -= CancelButton_Click;
            }

            if (newButton != null)
            {
                newButton.Click += CancelButton_Click;
            }
        }

        /// <summary>
        /// Owner-supplied callback for cancel, invoked without any validation. It is reached
        /// through the cancel button or the Escape key.
        /// </summary>
        internal delegate void CancelButtonClickDelegate();

        internal CancelButtonClickDelegate CancelButtonClick { get; set; }

        /// <summary>
        /// Panel that contains query panels.
        /// </summary>
        public Panel ContentPanel
        {
            get { return (Panel)GetValue(ContentPanelProperty); }
            set { SetValue(ContentPanelProperty, value); }
        }

        /// <summary>
        /// Foreground of query panels.
        /// </summary>
        public Brush TextForeground
        {
            get { return (Brush)GetValue(TextForegroundProperty); }
            set { SetValue(TextForegroundProperty, value); }
        }

        private static void OnTextForegroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only direct children of ContentPanel that derive from BaseParameterControl receive
            // the brush; other elements are skipped. With no ContentPanel, nothing happens.
            var parametersPanel = (ParametersPanel)d;
            if (parametersPanel.ContentPanel != null)
            {
                foreach (var child in parametersPanel.ContentPanel.Children)
                {
                    var parameterControl = child as BaseParameterControl;
                    if (parameterControl != null)
                    {
                        parameterControl.Foreground = parametersPanel.TextForeground;
                    }
                }
            }
        }

        /// <summary>
        /// Defines whether the panel is hidden or not.
        /// </summary>
        public bool IsHidden
        {
            get { return (bool)GetValue(IsHiddenProperty); }
            set { SetValue(IsHiddenProperty, value); }
        }

        private static void OnIsHiddenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var parametersPanel = (ParametersPanel)d;
            parametersPanel.OnIsHiddenChanged((bool)e.NewValue);
        }

        /// <summary>
        /// True selects the Hidden state of the HiddenStates group declared on the class. False
        /// selects Shown and then moves keyboard focus into the panel.
        /// </summary>
        private void OnIsHiddenChanged(bool newValue)
        {
            if (newValue == true)
            {
                VisualStateHelper.GoToState(this, true, "Hidden");
            }
            else
            {
                VisualStateHelper.GoToState(this, true, "Shown");
                // The first child is cast straight to BaseParameterControl. Focus therefore goes
                // to whichever control FillParameterValues or FillDataSourceCredentials added
                // first.
                if (ContentPanel != null && ContentPanel.Children.Count > 0)
                {
                    ((BaseParameterControl)ContentPanel.Children[0]).SetFocus();
                }
            }
        }

        /// <summary>
        /// Defines whether panel is clipped on its bounds or not.
        /// </summary>
        public bool ClipToBounds
        {
            get { return (bool)GetValue(ClipToBoundsProperty); }
            set { SetValue(ClipToBoundsProperty, value); }
        }

        private static void OnClipToBoundsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (ParametersPanel)d;
            control.OnClipToBoundsChanged((bool)e.NewValue);
        }

        /// <summary>
        /// Runs on every resize so the clip rectangle takes the new ActualWidth and ActualHeight.
        /// When ClipToBounds is false, it just sets Clip to null again.
        /// </summary>
        private static void ParametersPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ParametersPanel parametersPanel = (ParametersPanel)sender;
            parametersPanel.OnClipToBoundsChanged(parametersPanel.ClipToBounds);
        }

        /// <summary>
        /// ActualWidth and ActualHeight are zero until layout has run, so the clip is recomputed
        /// once the panel is loaded and has a real size.
        /// </summary>
        private static void ParametersPanel_Loaded(object sender, RoutedEventArgs e)
        {
            ParametersPanel parametersPanel = (ParametersPanel)sender;
            parametersPanel.OnClipToBoundsChanged(parametersPanel.ClipToBounds);
        }

        private void OnClipToBoundsChanged(bool newValue)
        {
            // The clip is anchored at the panel's own origin. For a panel measuring 300 by 120, it
            // is the rectangle from (0,0) to (300,120), and anything drawn outside that area is
            // cut off.
            if (newValue == true)
            {
                Clip = new RectangleGeometry()
                {
                    Rect = new Rect(0, 0, this.ActualWidth, this.ActualHeight)
                };
            }
            else
            {
                Clip = null;
            }
        }

        /// <summary>
        /// Style of boolean query panel.
        /// </summary>
        public Style BooleanParameterControlStyle
        {
            get { return (Style)GetValue(BooleanParameterControlStyleProperty); }
            set { SetValue(BooleanParameterControlStyleProperty, value); }
        }

        /// <summary>
        /// Style of datetime query panel.
        /// </summary>
        public Style DateTimeParameterControlStyle
        {
            get { return (Style)GetValue(DateTimeParameterControlStyleProperty); }
            set { SetValue(DateTimeParameterControlStyleProperty, value); }
        }

        /// <summary>
        /// Style of string query panel.
        /// </summary>
        public Style StringParameterControlStyle
        {
            get { return (Style)GetValue(StringParameterControlStyleProperty); }
            set { SetValue(StringParameterControlStyleProperty, value); }
        }

        /// <summary>
        /// Style of query panels that have a single valid value.
        /// </summary>
        public Style SingleValidValueParameterControlStyle
        {
            get { return (Style)GetValue(SingleValidValueParameterControlStyleProperty); }
            set { SetValue(SingleValidValueParameterControlStyleProperty, value); }
        }

        /// <summary>
        /// Style of query panels that have more than one values.
        /// </summary>
        public Style MultiValueParameterControlStyle
        {
            get { return (Style)GetValue(MultiValueParameterControlStyleProperty); }
            set { SetValue(MultiValueParameterControlStyleProperty, value); }
        }

        /// <summary>
        /// Style of query panels that have more than one values from a set.
        /// </summary>
        public Style MultiValidValueParameterControlStyle
        {
            get { return (Style)GetValue(MultiValidValueParameterControlStyleProperty); }
            set { SetValue(MultiValidValueParameterControlStyleProperty, value); }
        }

        /// <summary>
        /// Style of credentials query panel.
        /// </summary>
        public Style CredentialControlStyle
        {
            get { return (Style)GetValue(CredentialControlStyleProperty); }
            set { SetValue(CredentialControlStyleProperty, value); }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised only through controls whose parameter name appears in some parameter's
        /// Dependencies list. The panel is the sender, and the arguments carry all current values
        /// as built by GetParameterValues.
        /// </summary>
        public event EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged;
        #endregion

        #region Methods
        /// <summary>
        /// Puts stored user names and passwords back into the credential controls. A control
        /// matches a value only when its DataContext is that same object: DataContext is typed as
        /// object, so the comparison is by reference. The list must therefore hold the instances
        /// that FillDataSourceCredentials returned or SaveDataSourceCredentials collected. Controls
        /// without a match keep their current text, and a missing ContentPanel means nothing
        /// happens.
        /// </summary>
        public void LoadDataSourceCredentials(List<ReportService.ReportDataSourceCredential> credentialValues)
        {
            if (ContentPanel == null)
            {
                return;
            }

            foreach (var child in ContentPanel.Children)
            {
                var credential = child as CredentialParameterControl;
                if (credential != null)
                {
                    foreach (var value in credentialValues)
                    {
                        if (credential.DataContext == value)
                        {
                            credential.UsernameValue = value.UserName;
                            credential.PasswordValue = value.Password;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes each credential control's user name and password into the
        /// ReportDataSourceCredential object that is its DataContext, then returns those objects in
        /// panel order. The objects are changed in place, so anything else holding them sees the
        /// new values. Other children are skipped, and with no ContentPanel the list is empty.
        /// </summary>
        public List<ReportService.ReportDataSourceCredential> SaveDataSourceCredentials()
        {
            var credentials = new List<ReportService.ReportDataSourceCredential>();
            if (ContentPanel == null)
            {
                return credentials;
            }

            foreach (var child in ContentPanel.Children)
            {
                var credential = child as CredentialParameterControl;
                if (credential != null)
                {
                    var controlCredential = credential.DataContext as ReportService.ReportDataSourceCredential;
                    if (controlCredential != null)
                    {
                        controlCredential.UserName = credential.UsernameValue;
                        controlCredential.Password = credential.PasswordValue;
                        credentials.Add(controlCredential);
                    }
                }
            }

            return credentials;
        }

        /// <summary>
        /// Replaces all panel content, including any parameter controls, with one credential
        /// control per data source. It returns the credential objects bound to those controls, in
        /// the same order. With no ContentPanel, nothing is looked up and the list is empty.
        /// </summary>
        public List<ReportService.ReportDataSourceCredential> FillDataSourceCredentials(List<ReportService.ReportDataSource> credentials, LocalizationManager localizationManager)
        {
            var values = new List<ReportService.ReportDataSourceCredential>();
            if (ContentPanel == null)
            {
                return values;
            }

            ContentPanel.Children.Clear();
            foreach (var credential in credentials)
            {
                // The credential is fetched from the CredentialsManager singleton by data source
                // name. When none is found, a blank one carrying the data source name is created
                // and registered with the manager, and that object becomes the control's
                // DataContext.
                var value = CredentialsManager.Instance.GetCredential(credential.Name);
                if (value == null)
                {
                    value = new ReportService.ReportDataSourceCredential()
                    {
                        UserName = string.Empty,
                        Password = string.Empty,
                        DataSourceName = credential.Name
                    };
                    CredentialsManager.Instance.AddCredential(value);
                }

                // The prompt comes from the data source, the field captions from the localization
                // manager, and the colors from the panel's current Background and TextForeground.
                var credentialControl = new CredentialParameterControl()
                {
                    DataContext = value,
                    PromptText = credential.Prompt,
                    UsernameText = localizationManager.CredentialsUsername,
                    PasswordText = localizationManager.CredentialsPassword,
                    Background = this.Background,
                    Foreground = this.TextForeground
                };
                if (CredentialControlStyle != null)
                {
                    credentialControl.Style = CredentialControlStyle;
                }
                values.Add(value);
                ContentPanel.Children.Add(credentialControl);
            }

            return values;
        }

        /// <summary>
        /// Restores values into parameter controls from a saved list, such as the one
        /// SaveParameterValues returns. For each control bound to a StoredReportParameter, entries
        /// are selected by matching Name and then kept only if they are StoredValidValue instances.
        /// A control with no matching entries gets an empty list, which clears what it held.
        /// Credential controls and other children are skipped.
        /// </summary>
        public void LoadParameterValues(List<StoredReportParameterValue> parameterValues)
        {
            if (ContentPanel == null)
            {
                return;
            }

            foreach (var child in ContentPanel.Children)
            {
                var control = child as ReportParameterControl;
                if (control != null)
                {
                    var parameter = control.DataContext as StoredReportParameter;
                    if (parameter != null)
                    {
                        control.Values = parameterValues
                            .Where(parameterValue => parameterValue.Name == parameter.Name)
                            .ToList()
                            .OfType<StoredValidValue>()
                            .ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Flattens every parameter control's Values into one list, one entry per value, each
        /// tagged with the parameter's Name. A multi-value parameter holding three values yields
        /// three entries. A control with no values contributes nothing, unlike in
        /// GetParameterValues.
        /// </summary>
        public List<StoredReportParameterValue> SaveParameterValues()
        {
            var parameterValues = new List<StoredReportParameterValue>();
            if (ContentPanel == null)
            {
                return parameterValues;
            }

            foreach (var child in ContentPanel.Children)
            {
                var control = child as ReportParameterControl;
                if (control != null)
                {
                    var parameter = control.DataContext as StoredReportParameter;
                    if (parameter != null)
                    {
                        foreach (var value in control.Values)
                        {
                            parameterValues.Add(
                                new StoredReportParameterValue()
                                {
                                    Name = parameter.Name,
                                    Label = value.Label,
                                    Value = value.Value
                                });
                        }
                    }
                }
            }

            return parameterValues;
        }

        /// <summary>
        /// Walks the controls the same way as SaveParameterValues, but a parameter with no values
        /// still produces one entry carrying only its Name, so every bound parameter is
        /// represented. For example, parameter A with values 1 and 2, plus an empty parameter B,
        /// gives A=1, A=2 and a B entry with no Label or Value.
        /// </summary>
        internal List<StoredReportParameterValue> GetParameterValues()
        {
            List<StoredReportParameterValue> parameterValues = new List<StoredReportParameterValue>();
            if (ContentPanel == null)
            {
                return parameterValues;
            }

            foreach (var child in ContentPanel.Children)
            {
                var control = child as ReportParameterControl;
                if (control != null)
                {
                    var parameter = control.DataContext as StoredReportParameter;
                    if (parameter != null)
                    {
                        if (control.Values.Count > 0)
                        {
                            foreach (var value in control.Values)
                            {
                                parameterValues.Add(
                                    new StoredReportParameterValue()
                                    {
                                        Name = parameter.Name,
                                        Label = value.Label,
                                        Value = value.Value
                                    });
                            }
                        }
                        else
                        {
                            parameterValues.Add(
                                new StoredReportParameterValue()
                                {
                                    Name = parameter.Name
                                });
                        }
                    }
                }
            }

            return parameterValues;
        }

        /// <summary>
        /// Rebuilds the panel with one control per prompted parameter and returns the default
        /// values of every parameter that prompts the user, in parameter order. Any existing
        /// controls, including credential controls, are removed first. With no ContentPanel,
        /// nothing is built and an empty list is returned.
        /// </summary>
        public List<StoredReportParameterValue> FillParameterValues(List<StoredReportParameter> parameters, LocalizationManager localizationManager)
        {
            var parameterValues = new List<StoredReportParameterValue>();
            if (ContentPanel == null)
            {
                return parameterValues;
            }

            ContentPanel.Children.Clear();

            // Collects the names that any parameter lists in its Dependencies. Union drops
            // duplicates: if A depends on X and Y and B depends on Y, the set is X and Y. Only
            // controls for these names get the change handler later.
            List<string> dependencies = new List<string>();
            for (int i = 0; i < parameters.Count; i++)
            {
                var itemDependencies = parameters[i].Dependencies;
                if (itemDependencies != null)
                {
                    dependencies = dependencies.Union(itemDependencies).ToList();
                }
            }

            // One list is reused for every parameter. It is cleared at the start of each pass and
            // copied into the result by AddRange at the end, while a control receives its own copy
            // through ToList, so clearing never alters values already handed out.
            var defaultValues = new List<StoredReportParameterValue>();
            foreach (var parameter in parameters)
            {
                defaultValues.Clear();

                bool isRequired = false;
                // Parameters that do not prompt the user get no control and contribute no
                // defaults, because defaultValues stays empty for them.
                if (parameter.PromptUser)
                {
                    if (parameter.DefaultValues != null && parameter.DefaultValues.Count > 0)
                    {
                        for (int valueIndex = 0; valueIndex < parameter.DefaultValues.Count; valueIndex++)
                        {
                            // A null default is kept only for nullable parameters. For a
                            // non-nullable parameter whose defaults are null and "5", only "5" is
                            // kept.
                            if (parameter.Nullable || parameter.DefaultValues[valueIndex] != null)
                            {
                                defaultValues.Add(
                                    new StoredReportParameterValue()
                                    {
                                        Name = parameter.Name,
                                        Value = parameter.DefaultValues[valueIndex]
                                    });
                            }
                        }
                    }
                    else
                    {
                        // Reached only when DefaultValues is null or empty. The parameter is
                        // required unless it is a String that allows blanks and has no valid value
                        // list: an Integer with no defaults is required, while a String with
                        // AllowBlank true and no ValidValues is not. The non-short-circuit |
                        // evaluates all three tests. A parameter with a non-empty DefaultValues
                        // list stays not required, even if every default was dropped above.
                        isRequired = ((parameter.Type != StoredParameterType.String) | (parameter.AllowBlank == false) | (parameter.ValidValues != null));
                    }
                    
                    // An empty prompt means no control is created. The parameter's defaults are
                    // still added to the returned list at the end of the loop.
                    if (parameter.Prompt != string.Empty)
                    {
                        ReportParameterControl control = null;
                        // The control type is chosen in four ways: multi-value picked from a valid
                        // value list, multi-value free entry, a single choice from a valid value
                        // list, or otherwise by data type.
                        if (parameter.MultiValue)
                        {
                            if (parameter.ValidValues != null)
                            {
                                control = new MultiValidValueParameterControl()
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background = this.Background,
                                    Foreground = this.TextForeground,
                                    ValidValues = parameter.ValidValues.Select(vv =>
                                    {
                                        // Each valid value is copied into a new StoredValidValue,
                                        // so the control's list holds its own objects rather than
                                        // the parameter's.
                                        return new StoredValidValue()
                                        {
                                            Label = vv.Label,
                                            Value = vv.Value
                                        };
                                    }).ToList(),
                                    IsRequired = isRequired
                                };
                                if (MultiValidValueParameterControlStyle != null)
                                {
                                    control.Style = MultiValidValueParameterControlStyle;
                                }
                            }
                            else
                            {
                                control = new MultiValueParameterControl()
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background = this.Background,
                                    Foreground = this.TextForeground,
                                    HelpText = localizationManager.TooltipMultiValueParameterHelp,
                                    IsRequired = isRequired
                                };
                                if (MultiValueParameterControlStyle != null)
                                {
                                    control.Style = MultiValueParameterControlStyle;
                                }
                            }
                        }
                        else
                        {
                            if (parameter.ValidValues != null)
                            {
                                control = new SingleValidValueParameterControl()
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background = this.Background,
                                    Foreground = this.TextForeground,
                                    ValidValues = parameter.ValidValues.Select(vv =>
                                    {
                                        // Same copying as in the multi-value branch, into a fresh
                                        // list of new objects for the single-choice control.
                                        return new StoredValidValue()
                                        {
                                            Label = vv.Label,
                                            Value = vv.Value
                                        };
                                    }).ToList(),
                                    IsRequired = isRequired
                                };
                                if (SingleValidValueParameterControlStyle != null)
                                {
                                    control.Style = SingleValidValueParameterControlStyle;
                                }
                            }
                            else
                            {
                                // Integer, Float and String share a text control that is told the
                                // type. A Type not matched here leaves control null, and the
                                // parameter then gets no control.
                                switch (parameter.Type)
                                {
                                    case StoredParameterType.Boolean:
                                        control = new BooleanParameterControl()
                                        {
                                            DataContext = parameter,
                                            PromptText = parameter.Prompt,
                                            Background = this.Background,
                                            Foreground = this.TextForeground,
                                            IsNullable = parameter.Nullable,
                                            IsRequired = isRequired
                                        };
                                        if (BooleanParameterControlStyle != null)
                                        {
                                            control.Style = BooleanParameterControlStyle;
                                        }
                                        break;
                                    case StoredParameterType.Integer:
                                    case StoredParameterType.Float:
                                    case StoredParameterType.String:
                                        control = new StringParameterControl(parameter.Type)
                                        {
                                            DataContext = parameter,
                                            PromptText = parameter.Prompt,
                                            Background = this.Background,
                                            Foreground = this.TextForeground,
                                            IsNullable = parameter.Nullable,
                                            IsRequired = isRequired
                                        };
                                        if (StringParameterControlStyle != null)
                                        {
                                            control.Style = StringParameterControlStyle;
                                        }
                                        break;
                                    case StoredParameterType.DateTime:
                                        control = new DateTimeParameterControl()
                                        {
                                            DataContext = parameter,
                                            PromptText = parameter.Prompt,
                                            Background = this.Background,
                                            Foreground = this.TextForeground,
                                            IsNullable = parameter.Nullable,
                                            IsRequired = isRequired
                                        };
                                        if (DateTimeParameterControlStyle != null)
                                        {
                                            control.Style = DateTimeParameterControlStyle;
                                        }
                                        break;
                                }
                            }
                        }
                        if (control != null)
                        {
                            // Defaults are pushed into the control only when at least one survived
                            // the null check. The OfType filter keeps only entries that are
                            // StoredValidValue instances.
                            if (defaultValues.Count > 0)
                            {
                                control.Values = defaultValues.OfType<StoredValidValue>().ToList();
                            }

                            // Only parameters named in some Dependencies list are subscribed, so
                            // ParameterValueChanged fires just for those.
                            if (dependencies.Contains(parameter.Name))
                            {
                                control.ParameterValueChanged += control_ParameterValueChanged;
                            }

                            // Gives the control a back reference to this panel.
                            control.ParametersPanel = this;

                            // Parameters that are not visible are collapsed, not skipped. They
                            // still take part in validation and in the values collected from the
                            // panel.
                            if (parameter.Visibility == true)
                            {
                                control.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                control.Visibility = System.Windows.Visibility.Collapsed;
                            }

                            ContentPanel.Children.Add(control);
                        }
                    }
                }
                // Runs for every parameter, including those with an empty prompt, so defaults of
                // parameters without a control still reach the caller.
                parameterValues.AddRange(defaultValues);
            }

            return parameterValues;
        }

        /// <summary>
        /// Ignores the child's own event arguments and rebuilds the full set of values. Listeners
        /// see every parameter at once, with empty ones as Name-only entries.
        /// </summary>
        private void control_ParameterValueChanged(object sender, ParameterValueChangedEventArgs args)
        {
            if (ParameterValueChanged != null)
            {
                ParameterValueChanged(this, new ParameterValueChangedEventArgs(GetNotNullReportParameters()));
            }
        }

        /// <summary>
        /// Returns a new list copied from GetParameterValues.
        /// </summary>
        private List<StoredReportParameterValue> GetNotNullReportParameters()
        {
            return GetParameterValues().ToList();
        }

        /// <summary>
        /// Because of short-circuit evaluation, validation runs only when an accept callback
        /// exists. An invalid control stops the callback and receives focus.
        /// </summary>
        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            if (AcceptButtonClick != null && CheckAllParametersAreValid())
            {
                AcceptButtonClick();
            }
        }

        /// <summary>
        /// Checks children in panel order and stops at the first BaseParameterControl whose IsValid
        /// is false, moving focus to it. Children of other types are ignored, and a missing or
        /// empty ContentPanel counts as valid.
        /// </summary>
        private bool CheckAllParametersAreValid()
        {
            if (ContentPanel == null)
            {
                return true;
            }

            foreach (var child in ContentPanel.Children)
            {
                if (child is BaseParameterControl)
                {
                    if ((child as BaseParameterControl).IsValid == false)
                    {
                        (child as BaseParameterControl).SetFocus();
                        return false;
                    }
                }
            }

            return true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (CancelButtonClick != null)
            {
                CancelButtonClick();
            }
        }

        /// <summary>
        /// The keyboard shortcuts work only while the panel is shown. Enter follows the same
        /// validated path as the accept button but also requires an AcceptButton to be assigned.
        /// Escape calls the cancel callback when a CancelButton is assigned, without validation.
        /// KeyUp bubbles, so this also sees keys released in child controls that leave the event
        /// unhandled.
        /// </summary>
        private void ParametersPanel_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsHidden == false)
            {
                if (e.Key == Key.Enter)
                {
                    if (AcceptButton != null &&
                        AcceptButtonClick != null &&
                        CheckAllParametersAreValid())
                    {
                        AcceptButtonClick();
                    }
                }
                else if (e.Key == Key.Escape)
                {
                    if (CancelButtonClick != null && CancelButton != null)
                    {
                        CancelButtonClick();
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites a text value in the format of the current UI culture. Boolean, Integer, String
        /// and any other type pass through unchanged. DateTime and Float are parsed with a culture
        /// created from the current UI culture's name, then reformatted with CurrentUICulture, and
        /// text that fails to parse is returned as given. Under en-US, the Float "1.50" becomes
        /// "1.5".
        /// </summary>
        private string ConvertParameterValue(string value, ParameterTypeEnum type)
        {
            var cultureInfo = new CultureInfo(Thread.CurrentThread.CurrentUICulture.Name);

            DateTime date;
            float floatValue;

            switch (type)
            {
                case ParameterTypeEnum.Boolean:
                case ParameterTypeEnum.Integer:
                case ParameterTypeEnum.String:
                    return value;
                case ParameterTypeEnum.DateTime:
                    if (DateTime.TryParse(value, cultureInfo, DateTimeStyles.None, out date) == false)
                    {
                        return value;
                    }
                    return date.ToString(CultureInfo.CurrentUICulture);
                case ParameterTypeEnum.Float:
                    if (float.TryParse(value, NumberStyles.Float, cultureInfo, out floatValue) == false)
                    {
                        return value;
                    }
                    return floatValue.ToString(CultureInfo.CurrentUICulture);
                default:
                    return value;
            }
        }
        #endregion
    }
}
