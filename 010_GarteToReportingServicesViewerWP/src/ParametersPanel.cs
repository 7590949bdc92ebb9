/*
 * Builds and hosts the input controls for report parameters and data source credentials inside the
 * Panel assigned to ContentPanel, and reads the entered values back out. FillParameterValues and
 * FillDataSourceCredentials first clear that panel, then add one child control per prompted
 * parameter or per data source. Each child's DataContext is set to the object it edits. The Load,
 * Save and Get methods later find each child again by type and DataContext, so ContentPanel's
 * children are the only state they share. Clicks on the assigned accept and cancel buttons, and
 * Enter or Escape while the panel is shown, are forwarded to internal delegates.
 * ParameterValueChanged is raised only when a parameter that another parameter depends on changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.WPF.Localization;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Declares a Shown and a Hidden visual state in the HiddenStates group for control templates;
    /// the separate IsHidden property is what decides whether Enter and Escape are handled.
    /// </summary>
    [TemplateVisualState(Name = "Shown", GroupName = "HiddenStates")]
    [TemplateVisualState(Name = "Hidden", GroupName = "HiddenStates")]
    public class ParametersPanel : Control
    {
        /// <summary>
        /// Registered without metadata, so the default is null and setting the caption runs no code
        /// in this class.
        /// </summary>
        public static readonly DependencyProperty AcceptButtonCaptionProperty
            = DependencyProperty.Register("AcceptButtonCaption", typeof(string), typeof(ParametersPanel), null);

        public static readonly DependencyProperty CancelButtonCaptionProperty
            = DependencyProperty.Register("CancelButtonCaption", typeof(string), typeof(ParametersPanel), null);

        /// <summary>
        /// The change callback moves this panel's Click handler from the previous button to the new
        /// one, so only the currently assigned button forwards clicks to AcceptButtonClick.
        /// </summary>
        public static readonly DependencyProperty AcceptButtonProperty
            = DependencyProperty.Register("AcceptButton",
                                          typeof(ButtonBase),
                                          typeof(ParametersPanel),
                                          new PropertyMetadata(null, OnAcceptButtonPropertyChanged));

        /// <summary>
        /// Same wiring as AcceptButton, with clicks forwarded to CancelButtonClick.
        /// </summary>
        public static readonly DependencyProperty CancelButtonProperty
            = DependencyProperty.Register("CancelButton",
                                          typeof(ButtonBase),
                                          typeof(ParametersPanel),
                                          new PropertyMetadata(null, OnCancelButtonPropertyChanged));

        /// <summary>
        /// Holds every generated parameter and credential control; every fill, load, save and get
        /// method returns early or returns an empty list while this is null.
        /// </summary>
        public static readonly DependencyProperty ContentPanelProperty
            = DependencyProperty.Register("ContentPanel",
                                          typeof(Panel),
                                          typeof(ParametersPanel),
                                          null);

        /// <summary>
        /// Metadata given only a callback, so the default brush is null; the callback restyles
        /// children that already exist, while the Fill methods apply the brush to children as they
        /// are created.
        /// </summary>
        public static readonly DependencyProperty TextForegroundProperty
            = DependencyProperty.Register("TextForeground",
                                          typeof(Brush),
                                          typeof(ParametersPanel),
                                          new PropertyMetadata(OnTextForegroundPropertyChanged));

        /// <summary>
        /// Defaults to true, so Enter and Escape are ignored until something sets it to false.
        /// </summary>
        public static readonly DependencyProperty IsHiddenProperty
            = DependencyProperty.Register("IsHidden", typeof(bool), typeof(ParametersPanel), new PropertyMetadata(true));

        /// <summary>
        /// When true, a rectangular Clip matching the panel's actual size is applied; because that
        /// rectangle is fixed when created, it is rebuilt on Loaded and on every SizeChanged.
        /// </summary>
        public static readonly DependencyProperty ClipToBoundsProperty
            = DependencyProperty.Register("ClipToBounds",
                                          typeof(bool),
                                          typeof(ParametersPanel),
                                          new PropertyMetadata(false, OnClipToBoundsPropertyChanged));

        /// <summary>
        /// Each of these style properties defaults to null; when null, the matching generated
        /// control keeps its default style, because Fill only assigns Style when a value is set.
        /// </summary>
        public static readonly DependencyProperty BooleanParameterControlStyleProperty
            = DependencyProperty.Register("BooleanParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty DateTimeParameterControlStyleProperty
            = DependencyProperty.Register("DateTimeParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty StringParameterControlStyleProperty
            = DependencyProperty.Register("StringParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty SingleValidValueParameterControlStyleProperty
            = DependencyProperty.Register("SingleValidValueParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty MultiValueParameterControlStyleProperty
            = DependencyProperty.Register("MultiValueParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty MultiValidValueParameterControlStyleProperty
            = DependencyProperty.Register("MultiValidValueParameterControlStyle", typeof(Style), typeof(ParametersPanel), null);

        public static readonly DependencyProperty CredentialControlStyleProperty
            = DependencyProperty.Register("CredentialControlStyle", typeof(Style), typeof(ParametersPanel), null);

        /// <summary>
        /// Parameterless callbacks that the hosting code assigns to AcceptButtonClick and
        /// CancelButtonClick.
        /// </summary>
        internal delegate void AcceptButtonClickDelegate();

        internal delegate void CancelButtonClickDelegate();

        public ParametersPanel()
        {
            // Makes the control look up its default style and template keyed by this type.
            DefaultStyleKey = typeof(ParametersPanel);
            // The panel itself does not take keyboard focus; key presses in child controls still
            // reach the KeyUp handler because KeyUp bubbles.
            IsTabStop = false;
            KeyUp += ParametersPanel_KeyUp;
            Loaded += ParametersPanel_Loaded;
            // Loaded and SizeChanged both recompute the clip rectangle, because ActualWidth and
            // ActualHeight are only meaningful after layout and change on every resize.
            SizeChanged += ParametersPanel_SizeChanged;
        }

        public string AcceptButtonCaption
        {
            get { return (string) GetValue(AcceptButtonCaptionProperty); }
            set { SetValue(AcceptButtonCaptionProperty, value); }
        }

        public string CancelButtonCaption
        {
            get { return (string) GetValue(CancelButtonCaptionProperty); }
            set { SetValue(CancelButtonCaptionProperty, value); }
        }

        public ButtonBase AcceptButton
        {
            get { return (ButtonBase) GetValue(AcceptButtonProperty); }
            set { SetValue(AcceptButtonProperty, value); }
        }

        /// <summary>
        /// Static property-changed callback that casts the owner with as, so it does nothing if the
        /// property is somehow set on another type, and then forwards the old and new buttons to
        /// the instance method.
        /// </summary>
        private static void OnAcceptButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParametersPanel parametersPanel = d as ParametersPanel;

            if (parametersPanel != null)
            {
                ButtonBase oldButton = e.OldValue as ButtonBase;
                ButtonBase newButton = e.NewValue as ButtonBase;

                parametersPanel.OnAcceptButtonPropertyChanged(oldButton, newButton);
            }
        }

        /// <summary>
        /// Unsubscribing the old button first means a replaced button stops triggering accept; WPF
        /// does not raise the callback when the same button is assigned again, so the handler is
        /// never attached twice.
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
        /// Invoked by an accept-button click or by Enter; when null, both do nothing.
        /// </summary>
        internal AcceptButtonClickDelegate AcceptButtonClick { get; set; }

        public ButtonBase CancelButton
        {
            get { return (ButtonBase) GetValue(CancelButtonProperty); }
            set { SetValue(CancelButtonProperty, value); }
        }

        /// <summary>
        /// Mirrors OnAcceptButtonPropertyChanged for the cancel button.
        /// </summary>
        private static void OnCancelButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParametersPanel parametersPanel = d as ParametersPanel;

            if (parametersPanel != null)
            {
                ButtonBase oldButton = e.OldValue as ButtonBase;
                ButtonBase newButton = e.NewValue as ButtonBase;

                parametersPanel.OnCancelButtonPropertyChanged(oldButton, newButton);
            }
        }

        /// <summary>
        /// Detaches from the old cancel button before attaching to the new one, so only one button
        /// routes to CancelButtonClick.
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
        /// Invoked by a cancel-button click or by Escape; when null, both do nothing.
        /// </summary>
        internal CancelButtonClickDelegate CancelButtonClick { get; set; }

        public Panel ContentPanel
        {
            get { return (Panel) GetValue(ContentPanelProperty); }
            set { SetValue(ContentPanelProperty, value); }
        }

        public Brush TextForeground
        {
            get { return (Brush)GetValue(TextForegroundProperty); }
            set { SetValue(TextForegroundProperty, value); }
        }

        /// <summary>
        /// Uses a direct cast because the property is only registered on ParametersPanel; only
        /// children deriving from BaseParameterControl get the new brush, and all other children
        /// are skipped.
        /// </summary>
        private static void OnTextForegroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParametersPanel parametersPanel = (ParametersPanel)d;

            if (parametersPanel.ContentPanel != null)
            {
                foreach (UIElement element in parametersPanel.ContentPanel.Children)
                {
                    BaseParameterControl control = element as BaseParameterControl;

                    if (control != null)
                    {
                        control.Foreground = parametersPanel.TextForeground;
                    }
                }
            }
        }  

        public bool IsHidden
        {
            get { return (bool)GetValue(IsHiddenProperty); }
            set { SetValue(IsHiddenProperty, value); }
        }

        public bool ClipToBounds
        {
            get { return (bool)GetValue(ClipToBoundsProperty); }
            set { SetValue(ClipToBoundsProperty, value); }
        }

        /// <summary>
        /// Reapplies clipping immediately with the panel's current actual size whenever the flag is
        /// toggled.
        /// </summary>
        private static void OnClipToBoundsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParametersPanel parametersPanel = (ParametersPanel)d;
            parametersPanel.OnClipToBoundsChanged((bool)e.NewValue);
        }

        /// <summary>
        /// Static handler registered in the constructor; sender is always the panel that raised the
        /// event, so the cast holds.
        /// </summary>
        static void ParametersPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ParametersPanel parametersPanel = (ParametersPanel)sender;
            parametersPanel.OnClipToBoundsChanged(parametersPanel.ClipToBounds);
        }

        /// <summary>
        /// Recomputes the clip once the panel has its first layout size.
        /// </summary>
        static void ParametersPanel_Loaded(object sender, RoutedEventArgs e)
        {
            ParametersPanel parametersPanel = (ParametersPanel)sender;
            parametersPanel.OnClipToBoundsChanged(parametersPanel.ClipToBounds);
        }

        /// <summary>
        /// With ClipToBounds true and a 300 by 200 layout size, Clip becomes Rect(0, 0, 300, 200);
        /// setting it to false removes any clip entirely.
        /// </summary>
        private void OnClipToBoundsChanged(bool newValue)
        {
            if (newValue)
            {
                Clip = new RectangleGeometry { Rect = new Rect(0, 0, ActualWidth, ActualHeight) };
            }
            else
            {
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
        /// Raised only through control_ParameterValueChanged, and it carries every non-empty
        /// parameter value in the panel, not just the one that changed.
        /// </summary>
        public event EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged;

        /// <summary>
        /// Refills the credential controls created by FillDataSourceCredentials. DataContext is
        /// typed object, so == here compares references: a credential only lands in a control bound
        /// to that very instance, and copies with the same name are ignored. A null list throws
        /// once the loop reaches a credential control.
        /// </summary>
        public void LoadDataSourceCredentials(List<ReportDataSourceCredential> credentialValues)
        {
            if (ContentPanel == null)
            {
                return;
            }

            foreach (UIElement element in ContentPanel.Children)
            {
                CredentialParameterControl control = element as CredentialParameterControl;
                
                if (control != null)
                {
                    foreach (ReportDataSourceCredential credentialValue in credentialValues)
                    {
                        // If the same instance appears more than once in credentialValues, the
                        // control is simply assigned the same values again.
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
        /// Writes each credential control's typed username and password back into the
        /// ReportDataSourceCredential it is bound to, and returns those same instances in panel
        /// order; children that are not credential controls, or whose DataContext is not a
        /// credential, are skipped.
        /// </summary>
        public List<ReportDataSourceCredential> SaveDataSourceCredentials()
        {
            List<ReportDataSourceCredential> credentials = new List<ReportDataSourceCredential>();

            if (ContentPanel == null)
            {
                return credentials;
            }

            foreach (UIElement element in ContentPanel.Children)
            {
                CredentialParameterControl control = element as CredentialParameterControl;

                if (control != null)
                {
                    ReportDataSourceCredential credential = control.DataContext as ReportDataSourceCredential;

                    if (credential != null)
                    {
                        credential.UserName = control.UsernameValue;
                        credential.Password = control.PasswordValue;
                        credentials.Add(credential);
                    }
                }
            }

            return credentials;
        }

        /// <summary>
        /// Replaces the panel's content with one credential control per data source and returns the
        /// credential objects bound to them, in the same order. Because the panel is cleared first,
        /// any parameter controls are removed.
        /// </summary>
        public List<ReportDataSourceCredential> FillDataSourceCredentials(List<ReportDataSource> credentials, LocalizationManager localizationManager)
        {
            List<ReportDataSourceCredential> dataSourceCredentials = new List<ReportDataSourceCredential>();

            if (ContentPanel == null)
            {
                return dataSourceCredentials;
            }

            // Clearing happens before the loop, so a null credentials list leaves the panel empty
            // and then throws.
            this.ContentPanel.Children.Clear();

            foreach (ReportDataSource credential in credentials)
            {
                // Reuses a credential already known to CredentialsManager under this data source
                // name; otherwise a blank one is created and registered, so the control always has
                // an object to bind to.
                ReportDataSourceCredential dataSourceCredential = CredentialsManager.Instance.GetCredential(credential.Name);

                if (dataSourceCredential == null)
                {
                    dataSourceCredential = new ReportDataSourceCredential { UserName = string.Empty, Password = string.Empty, DataSourceName = credential.Name };

                    CredentialsManager.Instance.AddCredential(dataSourceCredential);
                }

                // The credential object is the DataContext; this is what LoadDataSourceCredentials
                // and SaveDataSourceCredentials later use to find the control again.
                CredentialParameterControl control = new CredentialParameterControl
                                                         {
                                                             DataContext = dataSourceCredential,
                                                             PromptText = credential.Prompt,
                                                             UsernameText = localizationManager.CredentialsUsername,
                                                             PasswordText = localizationManager.CredentialsPassword,
                                                             Background = this.Background,
                                                             Foreground = this.TextForeground
                                                         };

                if (CredentialControlStyle != null)
                {
                    control.Style = CredentialControlStyle;
                }

                dataSourceCredentials.Add(dataSourceCredential);

                this.ContentPanel.Children.Add(control);
            }

            return dataSourceCredentials;
        }

        /// <summary>
        /// Restores saved values into the parameter controls by matching entries to each control's
        /// ReportParameter by Name. OfType keeps only entries whose runtime type is ValidValue. A
        /// control with no matching entry receives an empty list, which clears whatever it held.
        /// For example, entries Year=2020, Year=2021 and Region=North give the Year control two
        /// values and the Region control one.
        /// </summary>
        public void LoadParameterValues(List<ReportParameterValue> parameterValues)
        {
            if (ContentPanel == null)
            {
                return;
            }

            foreach (UIElement element in ContentPanel.Children)
            {
                ReportParameterControl control = element as ReportParameterControl;

                if (control != null)
                {
                    ReportParameter parameter = control.DataContext as ReportParameter;

                    if (parameter != null)
                    {
                        control.Values = parameterValues.Where(parameterValue => parameterValue.Name == parameter.Name).ToList().OfType<ValidValue>().ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Produces one ReportParameterValue per selected value of each parameter control, in panel
        /// order. A control with no values contributes nothing, unlike GetParameterValues. Children
        /// whose DataContext is not a ReportParameter are skipped.
        /// </summary>
        public List<ReportParameterValue> SaveParameterValues()
        {
            List<ReportParameterValue> list = new List<ReportParameterValue>();

            if (ContentPanel == null)
            {
                return list;
            }

            foreach (UIElement element in ContentPanel.Children)
            {
                ReportParameterControl control = element as ReportParameterControl;

                if (control != null)
                {
                    ReportParameter parameter = control.DataContext as ReportParameter;

                    if (parameter != null)
                    {
                        foreach (ValidValue value in control.Values)
                        {
                            list.Add(new ReportParameterValue
                                         {
                                             Name = parameter.Name, Label = value.Label, Value = value.Value
                                         });
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Like SaveParameterValues, but a parameter control with no values still adds one entry
        /// carrying only its Name. Every parameter control therefore appears at least once; for
        /// example, Year with 2020 and 2021 and an empty Region yield three entries.
        /// </summary>
        internal List<ReportParameterValue> GetParameterValues()
        {
            List<ReportParameterValue> list = new List<ReportParameterValue>();

            if (ContentPanel == null)
            {
                return list;
            }

            foreach (UIElement element in ContentPanel.Children)
            {
                ReportParameterControl control = element as ReportParameterControl;

                if (control != null)
                {
                    ReportParameter parameter = control.DataContext as ReportParameter;

                    if (parameter != null)
                    {
                        if (control.Values.Count > 0)
                        {
                            foreach (ValidValue value in control.Values)
                            {
                                list.Add(new ReportParameterValue
                                             {
                                                 Name = parameter.Name,
                                                 Label = value.Label,
                                                 Value = value.Value
                                             });
                            }
                        }
                        else
                        {
                            list.Add(new ReportParameterValue
                                         {
                                            Name = parameter.Name
                                         });
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Rebuilds the panel with one control per prompted, displayable parameter and returns the
        /// default values collected for every prompted parameter. This includes parameters that get
        /// no control because their Prompt is empty or their type has no matching control.
        /// </summary>
        public List<ReportParameterValue> FillParameterValues(List<ReportParameter> parameters, LocalizationManager localizationManager)
        {
            List<ReportParameterValue> list = new List<ReportParameterValue>();

            if (ContentPanel == null)
            {
                return list;
            }

            this.ContentPanel.Children.Clear();

            // Collects the name of every parameter that some other parameter depends on; Union
            // drops duplicates, so dependencies [X] and [X, Y] give [X, Y].
            List<string> dependencies = new List<string>();

            for (int i = 0; i < parameters.Count; i++)
            {
                ObservableCollection<string> currentDependencies = parameters[i].Dependencies == null
                                                                 ? null
                                                                 : new ObservableCollection<string>(parameters[i].Dependencies);

                if (currentDependencies != null)
                {
                    dependencies = dependencies.Union(currentDependencies).ToList();
                }
            }

            // Reused buffer for one parameter's defaults; it is cleared at the top of each pass,
            // and list.AddRange copies its items out before the next clear.
            List<ReportParameterValue> parameterValues = new List<ReportParameterValue>();

            foreach (ReportParameter parameter in parameters)
            {
                parameterValues.Clear();
                bool isRequired = false;

                // Parameters that are not prompted get no control and contribute no defaults to
                // the returned list.
                if (parameter.PromptUser)
                {
                    if (parameter.DefaultValues != null && parameter.DefaultValues.Count() > 0)
                    {
                        for (int i = 0; i < parameter.DefaultValues.Count(); i++)
                        {
                            // A null default is kept only for a Nullable parameter; kept values go
                            // through ConvertParameterValue, so they are formatted like the
                            // converted valid values below.
                            if (parameter.Nullable || parameter.DefaultValues[i] != null)
                            {
                                parameterValues.Add(new ReportParameterValue
                                                        {
                                                            Name = parameter.Name,
                                                            Value = ConvertParameterValue(parameter.DefaultValues[i], parameter.Type)
                                                        });
                            }
                        }
                    }
                    else
                    {
                        // Only parameters without defaults can be required. Such a parameter is
                        // required unless it is a String that allows blank and has no valid-values
                        // list: an Integer is required, while a blank-allowed free String is not.
                        isRequired = parameter.Type != ParameterTypeEnum.String || !parameter.AllowBlank || parameter.ValidValues != null;
                    }

                    // An empty Prompt means no control is created, although the defaults gathered
                    // above are still returned; a null Prompt passes this check.
                    if (parameter.Prompt != string.Empty)
                    {
                        ReportParameterControl control = null;

                        // Picks the control type. A multi-value parameter gets a multi-choice list
                        // when valid values exist and free multi-value entry otherwise. A
                        // single-value parameter gets a single-choice list when valid values
                        // exist, and otherwise a control chosen by Type.
                        if (parameter.MultiValue)
                        {
                            if (parameter.ValidValues != null)
                            {
                                control = new MultiValidValueParameterControl
                                              {
                                                  DataContext = parameter,
                                                  PromptText = parameter.Prompt,
                                                  Background = Background,
                                                  Foreground = TextForeground,
                                                  ValidValues = parameter.ValidValues.Select(
                                                        vv => new ValidValue
                                                                  {
                                                                      Label = vv.Label,
                                                                      Value = ConvertParameterValue(vv.Value, parameter.Type)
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
                                control = new MultiValueParameterControl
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
                                                  ValidValues = parameter.ValidValues.Select(vv => new ValidValue { Label = vv.Label, Value = ConvertParameterValue(vv.Value, parameter.Type) }).ToList(),
                                                  IsRequired = isRequired
                                              };

                                if (SingleValidValueParameterControlStyle != null)
                                {
                                    control.Style = SingleValidValueParameterControlStyle;
                                }
                            }
                            else
                            {
                                // String, Integer and Float all share the text control. Any other
                                // Type matches no case, leaves control null, and results in no
                                // control for that parameter.
                                switch (parameter.Type)
                                {
                                    case ParameterTypeEnum.String:
                                    case ParameterTypeEnum.Integer:
                                    case ParameterTypeEnum.Float:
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
                                }
                            }
                        }
                                
                        if (control != null)
                        {
                            // Defaults are assigned only when some survived, so a parameter
                            // without defaults keeps whatever initial Values its control creates.
                            if (parameterValues.Count > 0)
                            {
                                control.Values = parameterValues.OfType<ValidValue>().ToList();
                            }

                            // Only parameters that others depend on report changes upward, so
                            // ParameterValueChanged fires only when a change could affect
                            // dependent parameters.
                            if (dependencies.Contains(parameter.Name))
                            {
                                control.ParameterValueChanged += control_ParameterValueChanged;
                            }

                            // Gives the child a back-reference to this panel.
                            control.ParametersPanel = this;
                                        
                            // Hide / Show ParameterControl
                            if (parameter.Visibility)
                            {
                                control.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                // Collapsed controls remain children, so SaveParameterValues and
                                // GetParameterValues still read and return their values.
                                control.Visibility = Visibility.Collapsed;
                            }

                            ContentPanel.Children.Add(control);
                        }
                    }
                }

                // Appended whether or not a control was created for this parameter.
                list.AddRange(parameterValues);
            }

            return list;
        }

        /// <summary>
        /// The child's event arguments are ignored; a fresh snapshot of all non-empty values in the
        /// panel is sent instead, with this panel as the sender.
        /// </summary>
        private void control_ParameterValueChanged(object sender, ParameterValueChangedEventArgs args)
        {
            if (ParameterValueChanged != null)
                ParameterValueChanged(this, new ParameterValueChangedEventArgs(GetNotNullReportParameters()));
        }

        /// <summary>
        /// Drops the Name-only placeholders from GetParameterValues and entries whose Value is an
        /// empty string, so an empty Region is left out while Year=2020 is kept.
        /// </summary>
        private List<ReportParameterValue> GetNotNullReportParameters()
        {
            return GetParameterValues().Where(p => !string.IsNullOrEmpty(p.Value)).ToList();
        }

        /// <summary>
        /// Button clicks are forwarded only when a delegate has been assigned.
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
        /// Handles Enter and Escape bubbling up from any child while the panel is shown. Each key
        /// also requires the matching button to be assigned, not just its delegate; for example,
        /// with no CancelButton, Escape does nothing even if CancelButtonClick is set.
        /// </summary>
        private void ParametersPanel_KeyUp(object sender, KeyEventArgs e)
        {
            if (!IsHidden)
            {
                if (e.Key == Key.Enter && AcceptButton != null && AcceptButtonClick != null)
                {
                    AcceptButtonClick();
                }
                else if (e.Key == Key.Escape && CancelButtonClick != null && CancelButton != null)
                {
                    CancelButtonClick();
                }
            }
        }

        /// <summary>
        /// Normalises a raw value string to the current UI culture's formatting. DateTime values
        /// are parsed and re-emitted with the culture's default date-time format. Float values are
        /// re-emitted with the round-trip "R" format, so in a culture using '.' as the decimal
        /// separator "1.50" becomes "1.5". Text that fails to parse, including null, comes back
        /// unchanged.
        /// </summary>
        private string ConvertParameterValue(string value, ParameterTypeEnum type)
        {
            DateTime dateTime;
            double dataFloat;
            switch (type)
            {
                case ParameterTypeEnum.DateTime:
                    return DateTime.TryParse(value, System.Globalization.CultureInfo.CurrentUICulture, System.Globalization.DateTimeStyles.None, out dateTime)
                               ? dateTime.ToString(System.Globalization.CultureInfo.CurrentUICulture)
                               : value;
                case ParameterTypeEnum.Float:
                    return double.TryParse(value,
                                          System.Globalization.NumberStyles.Float,
                                          System.Globalization.CultureInfo.CurrentUICulture,
                                          out dataFloat)
                               ? dataFloat.ToString("R", System.Globalization.CultureInfo.CurrentUICulture)
                               : value;
                // Integer and String values, and any type not listed, pass through untouched.
                case ParameterTypeEnum.Integer:
                case ParameterTypeEnum.String:
                default:
                    return value;
            }
        }
    }
}
