/*
 * Builds and manages a Silverlight panel of input controls for report parameters and data source
 * credentials, placed in a Panel that the control template supplies through ContentPanel.
 * FillParameterValues and FillDataSourceCredentials clear that panel, create one control per
 * prompt, and return the default values or credential objects they used. The Load and Save methods
 * then push stored values into those controls and read the user's entries back out, matching each
 * control by its DataContext. Default and valid values are rewritten from invariant to
 * current-culture text before display. Accept and Cancel clicks, and Enter or Escape while the
 * panel is shown, go to internal delegates set by the host, and value changes of parameters that
 * others depend on are re-raised as ParameterValueChanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using GarteTo.Reporting.Silverlight.MsReporting.Client.Localization;
using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;
using System.Windows.Input;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// The template is expected to define a HiddenStates group with these two states;
    /// OnIsHiddenChanged switches between them by name.
    /// </summary>
    [TemplateVisualState(GroupName = "HiddenStates", Name = "Shown")]
    [TemplateVisualState(GroupName = "HiddenStates", Name = "Hidden")]
    public class ParametersPanel : Control
    {
        /// <summary>
        /// Signature of the callback the host assigns to AcceptButtonClick; it takes no arguments
        /// because the panel only signals that acceptance was requested.
        /// </summary>
        internal delegate void AcceptButtonClickDelegate();
        /// <summary>
        /// When the assigned button changes, the callback moves the Click subscription from the old
        /// button to the new one, so only the current button triggers AcceptButtonClick.
        /// </summary>
        public static readonly DependencyProperty AcceptButtonProperty =
            DependencyProperty.Register("AcceptButton", typeof(ButtonBase), typeof(ParametersPanel), new PropertyMetadata(null, OnAcceptButtonPropertyChanged));

        /// <summary>
        /// Mirrors AcceptButtonProperty: the change callback rewires Click from the previous button
        /// to the new one, feeding CancelButtonClick.
        /// </summary>
        public static readonly DependencyProperty CancelButtonProperty =
            DependencyProperty.Register("CancelButton", typeof(ButtonBase), typeof(ParametersPanel), new PropertyMetadata(null, OnCancelButtonPropertyChanged));

        /// <summary>
        /// Container that the generated parameter and credential controls are added to; it has no
        /// change callback, and every Fill, Load and Save method returns early or empty while it is
        /// null.
        /// </summary>
        public static readonly DependencyProperty ContentPanelProperty =
            DependencyProperty.Register("ContentPanel", typeof(Panel), typeof(ParametersPanel), null);

        /// <summary>
        /// Changing this brush recolours the controls already in ContentPanel; controls created
        /// later receive it as Foreground when they are built.
        /// </summary>
        public static readonly DependencyProperty TextForegroundProperty =
            DependencyProperty.Register("TextForeground", typeof(Brush), typeof(ParametersPanel), new PropertyMetadata(OnTextForegroundPropertyChanged));

        /// <summary>
        /// Defaults to true; the change callback runs only when the value actually changes, so the
        /// visual state is switched by later assignments, not by the default itself.
        /// </summary>
        public static readonly DependencyProperty IsHiddenProperty =
            DependencyProperty.Register("IsHidden", typeof(bool), typeof(ParametersPanel), new PropertyMetadata(true, OnIsHiddenPropertyChanged));

        /// <summary>
        /// When true the panel is clipped to its own rectangle; the clip is recomputed on load and
        /// on every size change because it captures the current ActualWidth and ActualHeight.
        /// </summary>
        public static readonly DependencyProperty ClipToBoundsProperty =
            DependencyProperty.Register("ClipToBounds", typeof(bool), typeof(ParametersPanel), new PropertyMetadata(false, OnClipToBoundsPropertyChanged));

        /// <summary>
        /// The style properties from here on are optional; each is applied to the matching
        /// generated control only when it is non-null, otherwise the control keeps its default
        /// style.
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
        /// Backing delegate for the ParameterValueChanged event, invoked from
        /// control_ParameterValueChanged with this panel as sender.
        /// </summary>
        private EventHandler<ParameterValueChangedEventArgs> onParameterValueChanged;

        public ParametersPanel()
        {
            // Makes the control look up its default template by this type.
            DefaultStyleKey = typeof(ParametersPanel);
            // The panel itself takes no keyboard focus; focus goes to the child controls, whose
            // routed key presses bubble up to the KeyUp handler subscribed next.
            IsTabStop = false;
            KeyUp += ParametersPanel_KeyUp;
            // Loaded and SizeChanged both recompute the clip rectangle, since ActualWidth and
            // ActualHeight are not final until layout and change on resize.
            Loaded += ParametersPanel_Loaded;
            SizeChanged += ParametersPanel_SizeChanged;
        }

        public ButtonBase AcceptButton
        {
            get { return (ButtonBase)GetValue(AcceptButtonProperty); }
            set { SetValue(AcceptButtonProperty, value); }
        }

        /// <summary>
        /// Static dependency-property callback: it ignores objects that are not a ParametersPanel
        /// and hands the old and new values, cast as ButtonBase, to the instance method.
        /// </summary>
        private static void OnAcceptButtonPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var panel = d as ParametersPanel;
            if (panel != null)
            {
                var oldButton = e.OldValue as ButtonBase;
                var newButton = e.NewValue as ButtonBase;
                panel.OnAcceptButtonPropertyChanged(oldButton, newButton);
            }
        }

        private void OnAcceptButtonPropertyChanged(ButtonBase oldButton, ButtonBase newButton)
        {
            if (oldButton != null)
            {
                // Unsubscribing first keeps a replaced button from still invoking
                // AcceptButtonClick after it is no longer the accept button.
                oldButton.Click -= AcceptButton_Click;
            }
            if (newButton != null)
            {
                newButton.Click += AcceptButton_Click;
            }
        }

        /// <summary>
        /// Set by the host; AcceptButton_Click and the Enter key call it only when it is non-null.
        /// </summary>
        internal AcceptButtonClickDelegate AcceptButtonClick { get; set; }

        internal delegate void CancelButtonClickDelegate();

        public ButtonBase CancelButton
        {
            get { return (ButtonBase)GetValue(CancelButtonProperty); }
            set { SetValue(CancelButtonProperty, value); }
        }

        private static void OnCancelButtonPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var panel = d as ParametersPanel;
            if (panel != null)
            {
                var oldButton = e.OldValue as ButtonBase;
                var newButton = e.NewValue as ButtonBase;
                panel.OnCancelButtonPropertyChanged(oldButton, newButton);
            }
        }

        /// <summary>
        /// Same rewiring as for the accept button, so a single Click handler is attached to
        /// whichever button is current.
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
        /// Called by CancelButton_Click and by Escape; a null value makes both do nothing.
        /// </summary>
        internal CancelButtonClickDelegate CancelButtonClick { get; set; }

        public Panel ContentPanel
        {
            get { return (Panel)GetValue(ContentPanelProperty); }
            set { SetValue(ContentPanelProperty, value); }
        }

        public Brush TextForeground
        {
            get { return (Brush)GetValue(TextForegroundProperty); }
            set { SetValue(TextForegroundProperty, value); }
        }

        private static void OnTextForegroundPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var panel = (ParametersPanel)d;
            if (panel.ContentPanel != null)
            {
                foreach (var child in panel.ContentPanel.Children)
                {
                    // Only children of type BaseParameterControl are recoloured; other elements in
                    // ContentPanel keep their own Foreground.
                    var parameterControl = child as BaseParameterControl;
                    if (parameterControl != null)
                    {
                        parameterControl.Foreground = panel.TextForeground;
                    }
                }
            }
        }

        public bool IsHidden
        {
            get { return (bool)GetValue(IsHiddenProperty); }
            set { SetValue(IsHiddenProperty, value); }
        }

        private static void OnIsHiddenPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var panel = (ParametersPanel)d;
            panel.OnIsHiddenChanged((bool)e.NewValue);
        }

        /// <summary>
        /// Going to Hidden only changes the visual state; going to Shown also moves focus to the
        /// first control in ContentPanel so the user can start typing at once.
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

                // The first child is treated as a BaseParameterControl; an empty panel skips the
                // focus step.
                if ((ContentPanel != null) && (ContentPanel.Children.Count > 0))
                {
                    ((BaseParameterControl)ContentPanel.Children[0]).SetFocus();
                }
            }
        }

        public bool ClipToBounds
        {
            get { return (bool)GetValue(ClipToBoundsProperty); }
            set { SetValue(ClipToBoundsProperty, value); }
        }

        private static void OnClipToBoundsPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var panel = (ParametersPanel)d;
            panel.OnClipToBoundsChanged((bool)e.NewValue);
        }

        /// <summary>
        /// Keeps the clip matching the new size; with ClipToBounds false this just resets Clip to
        /// null.
        /// </summary>
        private static void ParametersPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var panel = (ParametersPanel)sender;
            panel.OnClipToBoundsChanged(panel.ClipToBounds);
        }

        private static void ParametersPanel_Loaded(object sender, RoutedEventArgs e)
        {
            var panel = (ParametersPanel)sender;
            panel.OnClipToBoundsChanged(panel.ClipToBounds);
        }

        /// <summary>
        /// Example: a panel laid out at 300 by 200 with ClipToBounds true gets a clip of Rect(0, 0,
        /// 300, 200); if it later grows to 400 wide, the SizeChanged handler replaces it with
        /// Rect(0, 0, 400, 200).
        /// </summary>
        private void OnClipToBoundsChanged(bool newValue)
        {
            if (newValue)
            {
                Clip = new RectangleGeometry() { Rect = new Rect(0, 0, ActualWidth, ActualHeight) };
            }
            else
            {
                // Removing the clip lets children that extend beyond the panel render outside its
                // bounds.
                Clip = null;
            }
        }

        public Style BooleanParameterControlStyle
        {
            get { return (Style)GetValue(BooleanParameterControlStyleProperty); }
            set { SetValue(BooleanParameterControlStyleProperty, value); }
        }

        public Style DateTimeParameterControlStyle
        {
            get { return (Style)GetValue(DateTimeParameterControlStyleProperty); }
            set { SetValue(DateTimeParameterControlStyleProperty, value); }
        }

        public Style StringParameterControlStyle
        {
            get { return (Style)GetValue(StringParameterControlStyleProperty); }
            set { SetValue(StringParameterControlStyleProperty, value); }
        }

        public Style SingleValidValueParameterControlStyle
        {
            get { return (Style)GetValue(SingleValidValueParameterControlStyleProperty); }
            set { SetValue(SingleValidValueParameterControlStyleProperty, value); }
        }

        public Style MultiValueParameterControlStyle
        {
            get { return (Style)GetValue(MultiValueParameterControlStyleProperty); }
            set { SetValue(MultiValueParameterControlStyleProperty, value); }
        }

        public Style MultiValidValueParameterControlStyle
        {
            get { return (Style)GetValue(MultiValidValueParameterControlStyleProperty); }
            set { SetValue(MultiValidValueParameterControlStyleProperty, value); }
        }

        public Style CredentialControlStyle
        {
            get { return (Style)GetValue(CredentialControlStyleProperty); }
            set { SetValue(CredentialControlStyleProperty, value); }
        }

        /// <summary>
        /// Explicit accessors store handlers in onParameterValueChanged; only controls of
        /// parameters named as dependencies of other parameters feed this event.
        /// </summary>
        public event EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged
        {
            add { onParameterValueChanged += value; }
            remove { onParameterValueChanged -= value; }
        }

        /// <summary>
        /// Writes stored user names and passwords into the credential controls currently in
        /// ContentPanel; an entry is applied only to the control whose DataContext is that very
        /// object.
        /// </summary>
        public void LoadDataSourceCredentials(List<ReportDataSourceCredential> credentialValues)
        {
            if (ContentPanel == null)
            {
                return;
            }
            foreach (var child in ContentPanel.Children)
            {
                var control = child as CredentialParameterControl;
                if (control != null)
                {
                    foreach (var credentialValue in credentialValues)
                    {
                        // DataContext is typed object, so == here compares references: entries
                        // must be the instances bound by FillDataSourceCredentials, such as those
                        // it returned or those from SaveDataSourceCredentials, not equal copies.
                        // The list must not be null.
                        if (control.DataContext == credentialValue)
                        {
                            control.UsernameValue = credentialValue.UserName;
                            control.PasswordValue = credentialValue.Password;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the entered user name and password of every credential control back into its bound
        /// ReportDataSourceCredential and returns those objects in panel order.
        /// </summary>
        public List<ReportDataSourceCredential> SaveDataSourceCredentials()
        {
            var credentialValues = new List<ReportDataSourceCredential>();

            if (ContentPanel == null)
            {
                return credentialValues;
            }

            foreach (var child in ContentPanel.Children)
            {
                var control = child as CredentialParameterControl;
                if (control != null)
                {
                    var credentialValue = control.DataContext as ReportDataSourceCredential;
                    if (credentialValue != null)
                    {
                        // The bound objects are updated in place, so the list returned by
                        // FillDataSourceCredentials, which holds these same instances, sees the
                        // new values too.
                        credentialValue.UserName = control.UsernameValue;
                        credentialValue.Password = control.PasswordValue;
                        credentialValues.Add(credentialValue);
                    }
                }
            }

            return credentialValues;
        }

        /// <summary>
        /// Rebuilds ContentPanel with one CredentialParameterControl per data source, in the order
        /// given, and returns the credential object bound to each.
        /// </summary>
        public List<ReportDataSourceCredential> FillDataSourceCredentials(List<ReportDataSource> credentials,
            LocalizationManager localizationManager)
        {
            var Controls = new List<ReportDataSourceCredential>();

            if (ContentPanel == null)
            {
                return Controls;
            }

            // Any previous parameter or credential controls are discarded before the new ones are
            // added.
            ContentPanel.Children.Clear();

            foreach (var item in credentials)
            {
                // A credential already known to CredentialsManager under the data source name is
                // reused; otherwise an empty one is created and passed to AddCredential.
                var credential = CredentialsManager.Instance.GetCredential(item.Name);
                if (credential == null)
                {
                    credential = new ReportDataSourceCredential()
                    {
                        UserName = string.Empty,
                        Password = string.Empty,
                        DataSourceName = item.Name
                    };
                    CredentialsManager.Instance.AddCredential(credential);
                }

                // Labels come from the localization manager and colours from this panel, matching
                // how parameter controls are built.
                var control = new CredentialParameterControl()
                {
                    DataContext = credential,
                    PromptText = item.Prompt,
                    UsernameText = localizationManager.CredentialsUsername,
                    PasswordText = localizationManager.CredentialsPassword,
                    Background = Background,
                    Foreground = TextForeground
                };

                if (CredentialControlStyle != null)
                {
                    control.Style = CredentialControlStyle;
                }

                // The returned list holds the same objects used as DataContext, which is what
                // LoadDataSourceCredentials and SaveDataSourceCredentials match on.
                Controls.Add(credential);

                ContentPanel.Children.Add(control);
            }

            return Controls;
        }

        /// <summary>
        /// Pushes previously saved values into the parameter controls, matching each control to
        /// values by the Name of its bound ReportParameter.
        /// </summary>
        public void LoadParameterValues(List<ReportParameterValue> parameterValues)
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
                    var parameter = control.DataContext as ReportParameter;
                    if (parameter != null)
                    {
                        // All entries with the parameter's name are collected, so a multi-value
                        // parameter gets every saved value; OfType then keeps only entries whose
                        // runtime type is ValidValue. A control with no matching entries receives
                        // an empty list.
                        control.Values = parameterValues.Where(parameterValue =>
                                                               parameterValue.Name == parameter.Name)
                                                        .ToList().OfType<ValidValue>().ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Flattens every parameter control's Values into one list, one ReportParameterValue per
        /// value tagged with the parameter name; a multi-value control holding three values yields
        /// three entries with the same Name.
        /// </summary>
        public List<ReportParameterValue> SaveParameterValues()
        {
            var parameterValues = new List<ReportParameterValue>();

            if (ContentPanel == null)
            {
                return parameterValues;
            }

            foreach (var child in ContentPanel.Children)
            {
                var control = child as ReportParameterControl;
                if (control != null)
                {
                    var parameter = control.DataContext as ReportParameter;
                    if (parameter != null)
                    {
                        foreach (var parameterValue in control.Values)
                        {
                            parameterValues.Add(new ReportParameterValue
                            {
                                Name = parameter.Name,
                                Label = parameterValue.Label,
                                Value = parameterValue.Value
                            });
                        }
                    }
                }
            }

            return parameterValues;
        }

        /// <summary>
        /// Rebuilds ContentPanel with one control per prompted parameter and returns the converted
        /// default values of all prompted parameters, including those that end up without a
        /// control.
        /// </summary>
        public List<ReportParameterValue> FillParameterValues(List<ReportParameter> parameters,
            LocalizationManager localizationManager)
        {
            var Controls = new List<ReportParameterValue>();

            if (ContentPanel == null)
            {
                return Controls;
            }

            // Очищаем панель параметров
            ContentPanel.Children.Clear();

            // Получаем имена параметров, которые указаны в зависимостях от других параметров
            var dependedParameters = new List<string>();
            // Collects the names listed in any parameter's Dependencies; Union drops duplicates,
            // so a name referenced by several parameters appears once.
            for (int i = 0; i < parameters.Count; i++)
            {
                var dependencies = parameters[i].Dependencies;
                if (dependencies != null)
                {
                    dependedParameters = dependedParameters.Union(dependencies).ToList();
                }
            }

            var parameterValues = new List<ReportParameterValue>();

            // Parameters with PromptUser false get neither a control nor default values in the
            // result.
            foreach (var parameter in parameters)
            {
                // The scratch list is reused per parameter; AddRange at the end and ToList before
                // assigning to a control copy its items, so clearing it here does not affect
                // values already handed out.
                parameterValues.Clear();
                var isRequired = false;

                if (parameter.PromptUser)
                {
                    if ((parameter.DefaultValues != null) && (parameter.DefaultValues.Count > 0))
                    {
                        for (int i = 0; i < parameter.DefaultValues.Count; i++)
                        {
                            // A null default is kept only when the parameter is nullable; non-null
                            // defaults are always kept and converted to current-culture text.
                            if (parameter.Nullable || (parameter.DefaultValues[i] != null))
                            {
                                parameterValues.Add(new ReportParameterValue { Name = parameter.Name, Value = ConvertParameterValue(parameter.DefaultValues[i], parameter.Type) });
                            }
                        }
                    }
                    else
                    {
                        // With no defaults, the prompt is required unless it is a String that
                        // allows blank and has no valid-value list. Example: an Integer parameter
                        // is required, while a String with AllowBlank true and ValidValues null is
                        // not.
                        isRequired = (parameter.Type != ParameterTypeEnum.String) || (!parameter.AllowBlank) ||
                                     (parameter.ValidValues != null);
                    }

                    // Parameters with an empty prompt still contribute their defaults to the
                    // result but get no control.
                    if (parameter.Prompt != string.Empty)
                    {
                        ReportParameterControl control = null;

                        // The control type is chosen first by MultiValue, then by whether a
                        // valid-value list exists, and for single free-entry parameters by data
                        // type.
                        if (parameter.MultiValue)
                        {
                            if (parameter.ValidValues != null)
                            {
                                // Valid values are copied with their values converted the same way
                                // as defaults, so a default and its list entry share the same text
                                // form.
                                control = new MultiValidValueParameterControl()
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background = Background,
                                    Foreground = TextForeground,
                                    ValidValues = parameter.ValidValues.Select(vv => new ValidValue() { Label = vv.Label, Value = ConvertParameterValue(vv.Value, parameter.Type) }).ToList(),
                                    IsRequired = isRequired
                                };
                                if (MultiValidValueParameterControlStyle != null)
                                {
                                    control.Style = MultiValidValueParameterControlStyle;
                                }
                            }
                            else
                            {
                                // A free multi-value entry receives the localized multi-value help
                                // text from the localization manager as HelpText.
                                control = new MultiValueParameterControl()
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background = Background,
                                    Foreground = TextForeground,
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
                                control = new SingleValidValueParameterControl
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background = Background,
                                    Foreground = TextForeground,
                                    ValidValues = parameter.ValidValues.Select(vv => new ValidValue() { Label = vv.Label, Value = ConvertParameterValue(vv.Value, parameter.Type) }).ToList(),
                                    IsRequired = isRequired
                                };
                                if (SingleValidValueParameterControlStyle != null)
                                {
                                    control.Style = SingleValidValueParameterControlStyle;
                                }
                            }
                            else
                            {
                                // Float and Integer share the string control with String; a type
                                // not listed here leaves control null, and nothing is added to the
                                // panel.
                                switch (parameter.Type)
                                {
                                    case ParameterTypeEnum.Boolean:
                                        control = new BooleanParameterControl
                                        {
                                            DataContext = parameter,
                                            PromptText = parameter.Prompt,
                                            Background = Background,
                                            Foreground = TextForeground,
                                            IsNullable = parameter.Nullable,
                                            IsRequired = isRequired
                                        };
                                        if (BooleanParameterControlStyle != null)
                                        {
                                            control.Style = BooleanParameterControlStyle;
                                        }
                                        break;
                                    case ParameterTypeEnum.DateTime:
                                        control = new DateTimeParameterControl
                                        {
                                            DataContext = parameter,
                                            PromptText = parameter.Prompt,
                                            Background = Background,
                                            Foreground = TextForeground,
                                            IsNullable = parameter.Nullable,
                                            IsRequired = isRequired
                                        };
                                        if (DateTimeParameterControlStyle != null)
                                        {
                                            control.Style = DateTimeParameterControlStyle;
                                        }
                                        break;
                                    case ParameterTypeEnum.Float:
                                    case ParameterTypeEnum.Integer:
                                    case ParameterTypeEnum.String:
                                        control = new StringParameterControl
                                        {
                                            DataContext = parameter,
                                            PromptText = parameter.Prompt,
                                            Background = Background,
                                            Foreground = TextForeground,
                                            IsNullable = parameter.Nullable,
                                            IsRequired = isRequired
                                        };
                                        if (StringParameterControlStyle != null)
                                        {
                                            control.Style = StringParameterControlStyle;
                                        }
                                        break;
                                }
                            }
                        }

                        if (control != null)
                        {
                            // Defaults are assigned only when some exist, otherwise the control
                            // keeps its own initial Values.
                            if (parameterValues.Count > 0)
                            {
                                // ToList copies the reused scratch list; OfType keeps only items
                                // whose runtime type is ValidValue.
                                control.Values = parameterValues.ToList().OfType<ValidValue>().ToList();
                            }

                            // Only parameters that others depend on have their changes forwarded
                            // through ParameterValueChanged, letting the host react when a value
                            // that drives other parameters changes.
                            if (dependedParameters.Contains(parameter.Name))
                            {
                                control.ParameterValueChanged += control_ParameterValueChanged;
                            }

                            control.ParametersPanel = this;

                            ContentPanel.Children.Add(control);
                        }
                    }
                }

                // Runs for every parameter, so prompted parameters that got no control still
                // report their defaults.
                Controls.AddRange(parameterValues);
            }

            return Controls;
        }

        /// <summary>
        /// Re-raises a dependency control's change with the panel as sender and the original
        /// arguments.
        /// </summary>
        private void control_ParameterValueChanged(object sender, ParameterValueChangedEventArgs args)
        {
            if (onParameterValueChanged != null)
            {
                onParameterValueChanged(this, args);
            }
        }

        /// <summary>
        /// Clicks of whichever button is currently AcceptButton land here and are forwarded to the
        /// host's delegate if one is set.
        /// </summary>
        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            if (AcceptButtonClick != null)
            {
                AcceptButtonClick();
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (CancelButtonClick != null)
            {
                CancelButtonClick();
            }
        }

        /// <summary>
        /// Keyboard shortcuts apply only while the panel is shown: Enter acts like the accept
        /// button and Escape like the cancel button, each only when both the button property and
        /// its delegate are set.
        /// </summary>
        private void ParametersPanel_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsHidden == false)
            {
                if (e.Key == Key.Enter)
                {
                    // The button must be assigned even though the delegate is called directly, so
                    // Enter does nothing when no accept button is configured.
                    if ((AcceptButton != null) && (AcceptButtonClick != null))
                    {
                        AcceptButtonClick();
                    }
                }
                else
                {
                    if ((e.Key == Key.Escape) && (CancelButtonClick != null) && (CancelButton != null))
                    {
                        CancelButtonClick();
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites a value received in invariant format into current-culture text for display;
        /// Boolean, Integer, String and any unlisted type pass through unchanged.
        /// </summary>
        private string ConvertParameterValue(string value, ParameterTypeEnum type)
        {
            switch (type)
            {
                case ParameterTypeEnum.Boolean:
                case ParameterTypeEnum.Integer:
                case ParameterTypeEnum.String:
                    return value;

                case ParameterTypeEnum.DateTime:
                    {
                        DateTime val;
                        // A value that parses with the invariant culture is reformatted with the
                        // current culture's default pattern; a value that fails to parse,
                        // including null, is returned as it came.
                        if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out val))
                        {
                            return val.ToString(CultureInfo.CurrentCulture);
                        }
                        return value;
                    }

                case ParameterTypeEnum.Float:
                    {
                        float val;
                        // Example: "1.5" parses as 1.5 and, under a culture using a comma decimal
                        // separator, becomes "1,5"; text that is not a valid invariant float is
                        // returned unchanged.
                        if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                        {
                            return val.ToString(CultureInfo.CurrentCulture);
                        }
                        return value;
                    }

                default:
                    return value;
            }
        }
    }
}
