/*
 * Builds and hosts the input controls for report parameters or data source credentials inside a
 * templated panel, and moves values between those controls and plain value lists.
 * FillParameterValues and FillDataSourceCredentials clear ContentPanel and create one control per
 * item, styled by the matching Style property. The Load and Save methods then walk ContentPanel's
 * children and match each control to its data through the control's DataContext. Controls for
 * parameters that other parameters depend on are wired so a change raises ParameterValueChanged
 * with the current non-empty values. Accept and Cancel clicks, and Enter or Escape while shown,
 * are forwarded to the internal AcceptButtonClick and CancelButtonClick delegates, while IsHidden
 * drives the Shown and Hidden visual states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using System.Windows.Input;
using System.Globalization;
using GarteTo.ReportingServices.Viewer.Client.Localization;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Declares the two template states that OnIsHiddenChanged switches between; a template that
    /// defines both in the HiddenStates group gets the animated transitions.
    /// </summary>
    [TemplateVisualState(Name = "Shown", GroupName = "HiddenStates")]
    [TemplateVisualState(Name = "Hidden", GroupName = "HiddenStates")]
    public class ParametersPanel:Control
    {
        #region Dependency Properties

        /// <summary>
        /// Captions carry no change callback; they are stored for the template to bind to.
        /// </summary>
        public static readonly DependencyProperty AcceptButtonCaptionProperty = DependencyProperty.Register("AcceptButtonCaption", typeof(string), typeof(ParametersPanel), null);

        public static readonly DependencyProperty CancelButtonCaptionProperty = DependencyProperty.Register("CancelButtonCaption", typeof(string), typeof(ParametersPanel), null);

        /// <summary>
        /// Both button properties have change callbacks that move the Click subscription from the
        /// old button to the new one.
        /// </summary>
        public static readonly DependencyProperty AcceptButtonProperty = DependencyProperty.Register("AcceptButton", typeof(ButtonBase), typeof(ParametersPanel), new PropertyMetadata(null, OnAcceptButtonPropertyChanged));

        public static readonly DependencyProperty CancelButtonProperty = DependencyProperty.Register("CancelButton", typeof(ButtonBase), typeof(ParametersPanel), new PropertyMetadata(null, OnCancelButtonPropertyChanged));

        /// <summary>
        /// Set from outside; every fill, load and save method below returns early, or returns an
        /// empty list, while it is null.
        /// </summary>
        public static readonly DependencyProperty ContentPanelProperty = DependencyProperty.Register("ContentPanel", typeof(Panel), typeof(ParametersPanel), null);

        /// <summary>
        /// The callback restyles controls already in ContentPanel; controls built later read
        /// TextForeground when they are created.
        /// </summary>
        public static readonly DependencyProperty TextForegroundProperty = DependencyProperty.Register("TextForeground", typeof(Brush), typeof(ParametersPanel), new PropertyMetadata(OnTextForegroundPropertyChanged));

        /// <summary>
        /// Defaults to true. A property changed callback runs only when the value changes, so the
        /// default by itself does not trigger a visual state transition.
        /// </summary>
        public static readonly DependencyProperty IsHiddenProperty = DependencyProperty.Register("IsHidden", typeof(bool), typeof(ParametersPanel), new PropertyMetadata(true, OnIsHiddenPropertyChanged));

        /// <summary>
        /// Defaults to false; the callback and the Loaded and SizeChanged handlers all rebuild Clip
        /// from this value.
        /// </summary>
        public static readonly DependencyProperty ClipToBoundsProperty = DependencyProperty.Register("ClipToBounds", typeof(bool), typeof(ParametersPanel), new PropertyMetadata(false, OnClipToBoundsPropertyChanged));

        /// <summary>
        /// Each Style property is applied to newly created controls of one kind, and null keeps
        /// that control's default style. Changing one later does not restyle controls already in
        /// ContentPanel.
        /// </summary>
        public static readonly DependencyProperty BooleanParameterControlStyleProperty = DependencyProperty.Register("BooleanParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty DateTimeParameterControlStyleProperty = DependencyProperty.Register("DateTimeParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty StringParameterControlStyleProperty = DependencyProperty.Register("StringParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty SingleValidValueParameterControlStyleProperty = DependencyProperty.Register("SingleValidValueParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty MultiValueParameterControlStyleProperty = DependencyProperty.Register("MultiValueParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty MultiValidValueParameterControlStyleProperty = DependencyProperty.Register("MultiValidValueParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty CredentialControlStyleProperty = DependencyProperty.Register("CredentialControlStyle", typeof(Style), typeof(ParametersPanel), null);
        #endregion

        public ParametersPanel()
        {
            // DefaultStyleKey makes the platform look up the default template keyed by this type.
            // IsTabStop false keeps the panel itself out of tab navigation, leaving focus to the
            // parameter controls.
            DefaultStyleKey = typeof(ParametersPanel);
            IsTabStop = false;
            // KeyUp gives the Enter and Escape shortcuts. Loaded and SizeChanged rebuild the clip
            // because it is computed from ActualWidth and ActualHeight, which only settle after
            // layout.
            this.KeyUp += ParametersPanel_KeyUp;
            this.Loaded += ParametersPanel_Loaded;
            this.SizeChanged += ParametersPanel_SizeChanged;
        }

        public string AcceptButtonCaption
        {
            get
            {
                return (string)GetValue(AcceptButtonCaptionProperty);
            }
            set
            {
                SetValue(AcceptButtonCaptionProperty, value);
            }
        }

        public string CancelButtonCaption
        {
            get
            {
                return (string)GetValue(CancelButtonCaptionProperty);
            }
            set
            {
                SetValue(CancelButtonCaptionProperty, value);
            }
        }

        public ButtonBase AcceptButton
        {
            get
            {
                return (ButtonBase)GetValue(AcceptButtonProperty);
            }
            set
            {
                SetValue(AcceptButtonProperty, value);
            }
        }

        private static void OnAcceptButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The static callback forwards to the instance overload; the as cast silently ignores
            // any other DependencyObject.
            ParametersPanel panel = d as ParametersPanel;
            if (panel != null)
            {
                ButtonBase oldButton = e.OldValue as ButtonBase;
                ButtonBase newButton = e.NewValue as ButtonBase;
                panel.OnAcceptButtonPropertyChanged(oldButton, newButton);
            }
        }

        /// <summary>
        /// Detaching from the old button before attaching to the new one keeps a single Click
        /// subscription per assigned button, so a replaced button no longer fires
        /// AcceptButtonClick.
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

        internal delegate void AcceptButtonClickDelegate();

        /// <summary>
        /// Assigned by the panel's owner and invoked by the accept button's Click and by Enter;
        /// while null, both do nothing.
        /// </summary>
        internal AcceptButtonClickDelegate AcceptButtonClick { get; set; }

        public ButtonBase CancelButton
        {
            get
            {
                return (ButtonBase)GetValue(CancelButtonProperty);
            }
            set
            {
                SetValue(CancelButtonProperty, value);
            }
        }

        private static void OnCancelButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParametersPanel panel = d as ParametersPanel;
            if (panel != null)
            {
                var oldButton = e.OldValue as ButtonBase;
                var newButton = e.NewValue as ButtonBase;
                panel.OnCancelButtonPropertyChanged(oldButton, newButton);
            }
        }

        /// <summary>
        /// Same detach-then-attach order as the accept button, applied to CancelButton_Click.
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

        internal delegate void CancelButtonClickDelegate();

        /// <summary>
        /// Assigned by the panel's owner and invoked by the cancel button's Click and by Escape;
        /// while null, both do nothing.
        /// </summary>
        internal CancelButtonClickDelegate CancelButtonClick { get; set; }

        public Panel ContentPanel
        {
            get
            {
                return (Panel)GetValue(ContentPanelProperty);
            }
            set
            {
                SetValue(ContentPanelProperty, value);
            }
        }

        public Brush TextForeground
        {
            get
            {
                return (Brush)GetValue(TextForegroundProperty);
            }
            set
            {
                SetValue(TextForegroundProperty, value);
            }
        }

        static void OnTextForegroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Pushes the new brush onto every BaseParameterControl already in ContentPanel; other
            // children are skipped, and nothing happens while ContentPanel is null.
            var panel = (ParametersPanel)d;
            if (panel.ContentPanel != null)
            {
                foreach (UIElement element in panel.ContentPanel.Children)
                {
                    var control = element as BaseParameterControl;
                    if (control != null)
                    {
                        control.Foreground = panel.TextForeground;
                    }
                }
            }
        }

        public bool IsHidden
        {
            get
            {
                return (bool)GetValue(IsHiddenProperty);
            }
            set
            {
                SetValue(IsHiddenProperty, value);
            }
        }

        private static void OnIsHiddenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast is sound because the property is registered only on this type.
            var panel = (ParametersPanel)d;
            panel.OnIsHiddenChanged((bool)e.NewValue);
        }

        private void OnIsHiddenChanged(bool newValue)
        {
            if (newValue)
            {
                // Passing true lets the template animate the change between states.
                VisualStateHelper.GoToState(this, true, "Hidden");
            }
            else
            {
                VisualStateHelper.GoToState(this, true, "Shown");

                // On showing, focus moves to the first child so the user can type at once. The
                // cast assumes that child is a BaseParameterControl.
                if (this.ContentPanel != null && this.ContentPanel.Children.Count > 0)
                {
                    ((BaseParameterControl)this.ContentPanel.Children[0]).SetFocus();
                }
            }
        }

        public bool ClipToBounds
        {
            get
            {
                return (bool)GetValue(ClipToBoundsProperty);
            }
            set
            {
                SetValue(ClipToBoundsProperty, value);
            }
        }

        private static void OnClipToBoundsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = (ParametersPanel)d;
            panel.OnClipToBoundsChanged((bool)e.NewValue);
        }

        /// <summary>
        /// The handler is static and recovers the panel from sender; reapplying the clip makes the
        /// rectangle follow the new size.
        /// </summary>
        static void ParametersPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var control = (ParametersPanel)sender;
            control.OnClipToBoundsChanged(control.ClipToBounds);
        }

        /// <summary>
        /// Before layout, ActualWidth and ActualHeight can be zero, so a clip built earlier from
        /// ClipToBounds would cover nothing until it is rebuilt here.
        /// </summary>
        static void ParametersPanel_Loaded(object sender, RoutedEventArgs e)
        {
            var control = (ParametersPanel)sender;
            control.OnClipToBoundsChanged(control.ClipToBounds);
        }

        private void OnClipToBoundsChanged(bool newValue)
        {
            if (newValue)
            {
                // Clip uses local coordinates, so origin 0,0 with the actual size covers exactly
                // the control's bounds; a 300 by 200 panel is clipped to Rect(0, 0, 300, 200).
                Clip = new RectangleGeometry
                       {
                        Rect = new Rect(0, 0, ActualWidth, ActualHeight)
                       };
            }
            else
            {
                // Removing the clip lets content draw outside the control's bounds again.
                Clip = null;
            }
        }

        public Style BooleanParameterControlStyle
        {
            get
            {
                return (Style)GetValue(BooleanParameterControlStyleProperty);
            }
            set
            {
                SetValue(BooleanParameterControlStyleProperty, value);
            }
        }

        public Style DateTimeParameterControlStyle
        {
            get
            {
                return (Style)GetValue(DateTimeParameterControlStyleProperty);
            }
            set
            {
                SetValue(DateTimeParameterControlStyleProperty, value);
            }
        }

        public Style StringParameterControlStyle
        {
            get
            {
                return (Style)GetValue(StringParameterControlStyleProperty);
            }
            set
            {
                SetValue(StringParameterControlStyleProperty, value);
            }
        }

        public Style SingleValidValueParameterControlStyle
        {
            get
            {
                return (Style)GetValue(SingleValidValueParameterControlStyleProperty);
            }
            set
            {
                SetValue(SingleValidValueParameterControlStyleProperty, value);
            }
        }

        public Style MultiValueParameterControlStyle
        {
            get
            {
                return (Style)GetValue(MultiValueParameterControlStyleProperty);
            }
            set
            {
                SetValue(MultiValueParameterControlStyleProperty, value);
            }
        }

        public Style MultiValidValueParameterControlStyle
        {
            get
            {
                return (Style)GetValue(MultiValidValueParameterControlStyleProperty);
            }
            set
            {
                SetValue(MultiValidValueParameterControlStyleProperty, value);
            }
        }

        public Style CredentialControlStyle
        {
            get
            {
                return (Style)GetValue(CredentialControlStyleProperty);
            }
            set
            {
                SetValue(CredentialControlStyleProperty, value);
            }
        }

        /// <summary>
        /// Raised only for changes in controls whose parameter is named in some parameter's
        /// Dependencies. It carries the result of GetNotNullReportParameters, not the single
        /// changed value.
        /// </summary>
        public event EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged;

        /// <summary>
        /// Restores username and password into each credential control whose DataContext is the
        /// very same object as an entry in credentialValues. DataContext is typed as object, so ==
        /// compares references, and a copy with equal fields does not match; unmatched controls
        /// keep their current values.
        /// </summary>
        public void LoadDataSourceCredentials(List<ReportDataSourceCredential> credentialValues)
        {
            if (ContentPanel == null)
            {
                return;
            }

            foreach (var element in this.ContentPanel.Children)
            {
                var control = element as CredentialParameterControl;
                if (control != null)
                {
                    foreach (var value in credentialValues)
                    {
                        if (control.DataContext == value)
                        {
                            control.UsernameValue = value.UserName;
                            control.PasswordValue = value.Password;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies each credential control's current username and password back into the
        /// ReportDataSourceCredential held as its DataContext, and returns those same objects in
        /// child order. Controls with any other DataContext are skipped.
        /// </summary>
        public List<ReportDataSourceCredential> SaveDataSourceCredentials()
        {
            var credentialValues = new List<ReportDataSourceCredential>();

            if (this.ContentPanel == null)
            {
                return credentialValues;
            }

            foreach (var element in this.ContentPanel.Children)
            {
                var control = element as CredentialParameterControl;
                if (control != null)
                {
                    var reportParameter = control.DataContext as ReportDataSourceCredential;
                    if (reportParameter != null)
                    {
                        reportParameter.UserName = control.UsernameValue;
                        reportParameter.Password = control.PasswordValue;
                        credentialValues.Add(reportParameter);
                    }
                }
            }

            return credentialValues;
        }

        /// <summary>
        /// Replaces the contents of ContentPanel with one CredentialParameterControl per data
        /// source and returns the credential objects bound to them, in the order of credentials.
        /// </summary>
        public List<ReportDataSourceCredential> FillDataSourceCredentials(List<ReportDataSource> credentials, LocalizationManager localizationManager)
        {
            var credentialValues = new List<ReportDataSourceCredential>();

            if (this.ContentPanel == null)
            {
                return credentialValues;
            }

            // Clearing first means that after this call the panel holds only credential controls,
            // whatever a previous fill put there.
            this.ContentPanel.Children.Clear();

            ReportDataSourceCredential reportDataSourceCredential;
            CredentialParameterControl credentialParameterControl;
            foreach (var dataSource in credentials)
            {
                // When GetCredential returns null, a credential with empty username and password
                // is created for this data source name and passed to AddCredential; otherwise the
                // returned object is bound as it is.
                reportDataSourceCredential = CredentialsManager.Instance.GetCredential(dataSource.Name);
                if (reportDataSourceCredential == null)
                {
                    reportDataSourceCredential = new ReportDataSourceCredential()
                                                 {
                                                     UserName = string.Empty,
                                                     Password = string.Empty,
                                                     DataSourceName = dataSource.Name
                                                 };
                    CredentialsManager.Instance.AddCredential(reportDataSourceCredential);
                }

                // The credential object itself becomes DataContext, which is what
                // LoadDataSourceCredentials and SaveDataSourceCredentials match on.
                credentialParameterControl = new CredentialParameterControl
                                             {
                                                 DataContext = reportDataSourceCredential,
                                                 PromptText = dataSource.Prompt,
                                                 UsernameText = localizationManager.CredentialsUsername,
                                                 PasswordText = localizationManager.CredentialsPassword,
                                                 Background = this.Background,
                                                 Foreground = this.TextForeground
                                             };
                if (this.CredentialControlStyle != null)
                {
                    credentialParameterControl.Style = this.CredentialControlStyle;
                }

                credentialValues.Add(reportDataSourceCredential);

                this.ContentPanel.Children.Add(credentialParameterControl);
            }

            return credentialValues;
        }

        /// <summary>
        /// For each parameter control, selects the entries whose Name equals its parameter's Name,
        /// keeps only those that are ValidValue instances and assigns them as Values. A parameter
        /// with no matching entries is given an empty list, replacing whatever it held.
        /// </summary>
        public void LoadParameterValues(List<ReportParameterValue> parameterValues)
        {
            if (ContentPanel == null)
            {
                return;
            }

            foreach (var element in this.ContentPanel.Children)
            {
                var control = element as ReportParameterControl;
                if (control != null)
                {
                    var parameter = control.DataContext as ReportParameter;
                    if (parameter != null)
                    {
                        control.Values = parameterValues
                            .Where(parameterValue => parameterValue.Name == parameter.Name)
                            .ToList()
                            .OfType<ValidValue>()
                            .ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Flattens each parameter control's Values into one ReportParameterValue per value, named
        /// after the control's parameter. A multi-value parameter with three selections yields
        /// three entries, and one with none yields nothing.
        /// </summary>
        public List<ReportParameterValue> SaveParameterValues()
        {
            var parameterValues = new List<ReportParameterValue>();

            if (this.ContentPanel == null)
            {
                return parameterValues;
            }

            foreach (var element in this.ContentPanel.Children)
            {
                var control = element as ReportParameterControl;
                if (control != null)
                {
                    var reportParameter = control.DataContext as ReportParameter;
                    if (reportParameter != null)
                    {
                        foreach (var value in control.Values)
                        {
                            parameterValues.Add(new ReportParameterValue
                            {
                                Name = reportParameter.Name,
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
        /// Differs from SaveParameterValues only in that a parameter without values still yields
        /// one entry holding just its Name, so every parameter control is represented. Controls
        /// holding two, zero and one values give 2 + 1 + 1 = 4 entries.
        /// </summary>
        internal List<ReportParameterValue> GetParameterValues()
        {
            var parameterValues = new List<ReportParameterValue>();

            if (this.ContentPanel == null)
            {
                return parameterValues;
            }

            foreach (var element in this.ContentPanel.Children)
            {
                var control = element as ReportParameterControl;
                if (control != null)
                {
                    var reportParameter = control.DataContext as ReportParameter;
                    if (reportParameter != null)
                    {
                        if (control.Values.Count > 0)
                        {
                            foreach (var value in control.Values)
                            {
                                parameterValues.Add(new ReportParameterValue()
                                {
                                    Name = reportParameter.Name,
                                    Label = value.Label,
                                    Value = value.Value
                                });
                            }
                        }
                        else
                        {
                            // Placeholder entry: Name is set, Label and Value are left unset, so
                            // GetNotNullReportParameters filters it out.
                            parameterValues.Add(new ReportParameterValue()
                            {
                                Name = reportParameter.Name
                            });
                        }
                    }
                }
            }

            return parameterValues;
        }

        /// <summary>
        /// Rebuilds ContentPanel with controls for the promptable parameters and returns, in
        /// parameter order, the default values of every promptable parameter, converted for
        /// display. A parameter with PromptUser false contributes neither a control nor values.
        /// </summary>
        public List<ReportParameterValue> FillParameterValues(List<ReportParameter> parameters, LocalizationManager localizationManager)
        {
            var parameterValues = new List<ReportParameterValue>();

            if (this.ContentPanel == null)
            {
                return parameterValues;
            }

            this.ContentPanel.Children.Clear();

            // Union of every parameter's Dependencies, without duplicates: if B depends on A and C
            // depends on A and B, the list holds A and B. A parameter named here drives others, so
            // its control is wired to raise ParameterValueChanged further down.
            var allDependecies = new List<string>();
            for (int i = 0; i < parameters.Count; i++)
            {
                var dependecy = parameters[i].Dependencies;
                if (dependecy != null)
                {
                    allDependecies = allDependecies.Union(dependecy).ToList();
                }
            }

            // The buffer is reused and cleared per parameter. Its contents are copied into the
            // control's Values by ToList and into the result by AddRange before the next Clear, so
            // clearing affects neither.
            var innerParameterValues = new List<ReportParameterValue>();
            foreach (var parameter in parameters)
            {
                innerParameterValues.Clear();
                bool required = false;

                if (parameter.PromptUser)
                {
                    if (parameter.DefaultValues != null && parameter.DefaultValues.Count > 0)
                    {
                        for (int i = 0; i < parameter.DefaultValues.Count; i++)
                        {
                            // A null default is dropped unless the parameter is Nullable, so a
                            // non-nullable parameter whose only default is null ends up with no
                            // values.
                            if (parameter.Nullable || parameter.DefaultValues[i] != null)
                            {
                                innerParameterValues.Add(new ReportParameterValue()
                                {
                                    Name = parameter.Name,
                                    Value = ConvertParameterValue(parameter.DefaultValues[i], parameter.Type)
                                });
                            }
                        }
                    }
                    else
                    {
                        // Only parameters without defaults can be required. Required holds for any
                        // non-string type, for a string that disallows blanks, and for any
                        // parameter with a valid-value list; a String with AllowBlank true and no
                        // ValidValues is the one case left optional.
                        required = parameter.Type != ParameterTypeEnum.String
                            || !parameter.AllowBlank
                            || parameter.ValidValues != null;
                    }

                    // A parameter whose Prompt equals the empty string gets no control, but its
                    // defaults are still added to the result at the end of the loop.
                    if (parameter.Prompt != string.Empty)
                    {
                        BaseParameterControl control = null;

                        // Multi-value parameters get a list control, with or without fixed
                        // choices. Single-value parameters with ValidValues get a choice control,
                        // and the rest get a control chosen by Type.
                        if (parameter.MultiValue)
                        {
                            if (parameter.ValidValues != null)
                            {
                                // Choices pass through ConvertParameterValue just like the
                                // defaults, so the defaults and the choices share the same text
                                // form.
                                control = new MultiValidValueParameterControl
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background = this.Background,
                                    Foreground = this.TextForeground,
                                    ValidValues = parameter.ValidValues.Select(vv => new ValidValue
                                    {
                                        Label = vv.Label,
                                        Value = ConvertParameterValue(vv.Value, parameter.Type)
                                    }).ToList(),
                                    IsRequired = required
                                };

                                if (this.MultiValidValueParameterControlStyle != null)
                                {
                                    control.Style = this.MultiValidValueParameterControlStyle;
                                }
                            }
                            else
                            {
                                // Without fixed choices, values are typed in, and the help text
                                // from the localization manager is shown with the control.
                                control = new MultiValueParameterControl
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background = this.Background,
                                    Foreground = this.TextForeground,
                                    HelpText = localizationManager.TooltipMultiValueParameterHelp,
                                    IsRequired = required
                                };

                                if (this.MultiValueParameterControlStyle != null)
                                {
                                    control.Style = this.MultiValueParameterControlStyle;
                                }
                            }
                        }
                        else
                        {
                            if (parameter.ValidValues != null)
                            {
                                // Same conversion of choices as the multi-value case, in a
                                // single-selection control.
                                control = new SingleValidValueParameterControl
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background = this.Background,
                                    Foreground = this.TextForeground,
                                    ValidValues = parameter.ValidValues.Select(vv => new ValidValue
                                    {
                                        Label = vv.Label,
                                        Value = ConvertParameterValue(vv.Value, parameter.Type)
                                    }).ToList(),
                                    IsRequired = required
                                };
                                if (this.SingleValidValueParameterControlStyle != null)
                                {
                                    control.Style = this.SingleValidValueParameterControlStyle;
                                }
                            }
                            else if (parameter.Type == ParameterTypeEnum.Integer
                                || parameter.Type == ParameterTypeEnum.Float
                                || parameter.Type == ParameterTypeEnum.String)
                            {
                                // Integer and Float share the free-text control with String; their
                                // values stay strings all the way through.
                                control = new StringParameterControl
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background =  this.Background,
                                    Foreground = this.TextForeground,
                                    IsNullable = parameter.Nullable,
                                    IsRequired = required
                                };
                                if (this.StringParameterControlStyle != null)
                                {
                                    control.Style = this.StringParameterControlStyle;
                                }
                            }
                            else if (parameter.Type == ParameterTypeEnum.DateTime)
                            {
                                // DateTime values arrive here already re-rendered in the UI
                                // culture by ConvertParameterValue.
                                control = new DateTimeParameterControl
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background = this.Background,
                                    Foreground = this.TextForeground,
                                    IsNullable = parameter.Nullable,
                                    IsRequired = required
                                };

                                if (this.DateTimeParameterControlStyle != null)
                                {
                                    control.Style = this.DateTimeParameterControlStyle;
                                }
                            }
                            else if (parameter.Type == ParameterTypeEnum.Boolean)
                            {
                                control = new BooleanParameterControl
                                {
                                    DataContext = parameter,
                                    PromptText = parameter.Prompt,
                                    Background =  this.Background,
                                    Foreground = this.TextForeground,
                                    IsNullable = parameter.Nullable,
                                    IsRequired = required
                                };

                                if (this.BooleanParameterControlStyle != null)
                                {
                                    control.Style = this.BooleanParameterControlStyle;
                                }
                            }
                        }

                        // A single-value parameter without ValidValues whose Type matches none of
                        // the branches gets no control, yet its defaults are still returned.
                        if (control != null)
                        {
                            // Defaults are assigned only when there are some; OfType<ValidValue>
                            // keeps the entries that are ValidValue instances.
                            if (innerParameterValues.Count > 0)
                            {
                                control.Values = innerParameterValues.OfType<ValidValue>().ToList();
                            }

                            // Only parameters that others depend on raise change notifications, so
                            // edits to parameters nothing depends on never reach
                            // ParameterValueChanged.
                            if (allDependecies.Contains(parameter.Name))
                            {
                                control.ParameterValueChanged += control_ParameterValueChanged;
                            }

                            // Gives the control a reference back to the panel that hosts it.
                            control.ParametersPanel = this;

                            // Parameters that are not visible still get a control, collapsed, so
                            // the Save and Get methods still collect their values.
                            if (parameter.Visibility)
                            {
                                control.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                control.Visibility = Visibility.Collapsed;
                            }

                            this.ContentPanel.Children.Add(control);
                        }
                    }
                }

                // Runs for every promptable parameter, whether or not a control was created, and
                // copies the entries before the buffer is cleared.
                parameterValues.AddRange(innerParameterValues);
            }

            return parameterValues;
        }

        /// <summary>
        /// The sender and its own event args are ignored; subscribers receive every non-empty value
        /// from the whole panel, with the panel as sender.
        /// </summary>
        void control_ParameterValueChanged(object sender, ParameterValueChangedEventArgs args)
        {
            if (ParameterValueChanged != null)
            {
                ParameterValueChanged(this, new ParameterValueChangedEventArgs(GetNotNullReportParameters()));
            }
        }

        /// <summary>
        /// Drops entries whose Value is null or empty, including the placeholders
        /// GetParameterValues adds for parameters without values.
        /// </summary>
        private List<ReportParameterValue> GetNotNullReportParameters()
        {
            return this.GetParameterValues()
                       .Where(p => !string.IsNullOrEmpty(p.Value))
                       .ToList();
        }

        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            if (AcceptButtonClick != null)
            {
                AcceptButtonClick();
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.CancelButtonClick != null)
            {
                CancelButtonClick();
            }
        }

        /// <summary>
        /// Keys act only while the panel is shown. Enter needs both an AcceptButton and an
        /// AcceptButtonClick delegate, and Escape needs both a CancelButton and a
        /// CancelButtonClick; the delegates are invoked directly without clicking the buttons.
        /// </summary>
        void ParametersPanel_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.IsHidden)
            {
                if (e.Key == Key.Enter)
                {
                    if (AcceptButton != null && AcceptButtonClick != null)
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
        /// Turns a value from the report service into the text form shown in controls. DateTime and
        /// Float text is parsed with the invariant culture and re-rendered in CurrentUICulture,
        /// every other type passes through unchanged, and input that fails to parse is returned as
        /// given.
        /// </summary>
        private string ConvertParameterValue(string value, ParameterTypeEnum type)
        {
            DateTime dateTime;
            float floatValue;

            switch (type)
            {
                case ParameterTypeEnum.Boolean:
                case ParameterTypeEnum.Integer:
                case ParameterTypeEnum.String:
                    return value;
                case ParameterTypeEnum.DateTime:
                    // DateTimeStyles.None keeps the parse strict to the invariant format rules; a
                    // failed parse falls back to the raw text instead of throwing.
                    bool success = DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime);
                    if (!success)
                    {
                        return value;
                    }
                    // Re-rendered with the current UI culture's default date and time pattern.
                    return dateTime.ToString(CultureInfo.CurrentUICulture);
                case ParameterTypeEnum.Float:
                    // NumberStyles.Float accepts a sign, a decimal point and an exponent in
                    // invariant form.
                    bool success2 = float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue);
                    if (!success2)
                    {
                        return value;
                    }
                    // With a UI culture whose decimal separator is a comma, "1.5" parses to 1.5
                    // and is returned as "1,5".
                    return floatValue.ToString(CultureInfo.CurrentUICulture);
                // Any enum value not listed above also passes through unchanged.
                default:
                    return value;
            }
        }
    }
}
