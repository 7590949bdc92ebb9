/*
 * Builds a ribbon group that edits the "Render" category properties of the selected report
 * controls of one type, and keeps the group in step with the selection. Create reads the browsable
 * Render properties through TypeDescriptor and builds the editors. Each bool gets a check box,
 * MinSpaceAfter gets a label and numeric box, and Mode gets a label and drop-down. Each editor
 * keeps its PropertyDescriptor in Tag. Update loads values from the selection while componentInit
 * is set, so the change handlers ignore the events this raises. The numeric and check box handlers
 * write the new value to each matching selected control and record one composite command.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ComponentFactory.Krypton.Ribbon;
using System.Drawing;
using GarteTo.Framework.Drawing;
using System.ComponentModel;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Designer.RibbonUI.Localization;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs {
    class GroupRender : GroupBase {
        /// <summary>
        /// Only assigned when the edited type has a Mode property in the Render category;
        /// wrapItem_TextChanged reads it.
        /// </summary>
        private KryptonRibbonGroupComboBox _modeComboBox;
        /// <summary>
        /// Every editor and label, in creation order; Update walks this list, and labels match none
        /// of its branches, so they are skipped.
        /// </summary>
        List<KryptonRibbonGroupItem> controls = new List<KryptonRibbonGroupItem>();
        
        public GroupRender(ReportDesigner designer, Type type) : base(designer, type) { }

        /// <summary>
        /// Removes every "Can", "New" and "Repeat" (case-sensitive), shortens "GrowToBottom" to
        /// "GB", then keeps only the letters A to Z. For example, "CanGrow" becomes "Grow" and then
        /// "G", and "NewPageBefore" becomes "PB". A name with no capitals gives an empty string.
        /// </summary>
        string GetShortCutByName(string name) {
            string res = "";

            string s = name.Replace("Can", "");
            s = s.Replace("New", "");
            s = s.Replace("GrowToBottom", "GB");
            s = s.Replace("Repeat", "");
            foreach (var c in s) {
                if (c <= 'Z' && c >= 'A') {
                    res += c;
                }
            }

            return res;
        }

        /// <summary>
        /// Check boxes are stacked three to a triple. MinSpaceAfter and Mode share a pair of
        /// triples, one for labels and one for editors, so each label sits beside its editor; a
        /// separator goes before the first such pair.
        /// </summary>
        protected override KryptonRibbonGroup Create() {
            KryptonRibbonGroup group = new KryptonRibbonGroup();
            group.KeyTipGroup = "R";
            group.Image = RibbonResources.Render16;
            Localizer.Add(group, "Render", "TextLine1", "Render");
            Localizer.Add(group, "Render", "TextLine2", "");
            group.DialogBoxLauncher = false;

            KryptonRibbonGroupTriple triple = null;
            KryptonRibbonGroupTriple triple2 = null;
            KryptonRibbonGroupTriple triple3 = null;

            // Only properties that carry both Category "Render" and Browsable(true) are returned;
            // the sort order then decides which triple each editor lands in.
            var dc = TypeDescriptor.GetProperties(_type, new Attribute[] {
                new CategoryAttribute("Render"),
                new BrowsableAttribute(true),
            });
            dc = dc.Sort(new PropertyDescriptorComparer());
            foreach (PropertyDescriptor d in dc) {
                // This runs before the property type is examined, so a new triple is opened for
                // any property once the current one is missing or holds three items.
                if (triple == null || triple.Items.Count == 3) {
                    triple = new KryptonRibbonGroupTriple();
                    group.Items.Add(triple);
                    triple.MaximumSize = GroupItemSize.Medium;
                    triple.MinimumSize = GroupItemSize.Medium;
                }

                if (d.PropertyType == typeof(bool)) {
                    KryptonRibbonGroupCheckBox chBox = new KryptonRibbonGroupCheckBox();
                    triple.Items.Add(chBox);
                    controls.Add(chBox);
                    // The key is "Render.<name>", e.g. "Render.CanGrow", with the property name as
                    // fallback text.
                    string descriptionKey = string.Format("{0}.{1}", "Render", d.Name);
                    Localizer.Add(chBox, descriptionKey, "TextLine1", d.Name);
                    Localizer.Add(chBox, descriptionKey, "TextLine2", "");
                    Localizer.Add(chBox, descriptionKey, "ToolTipBody", d.Name);
                    chBox.Tag = d;

                    // Key tip is "R" plus the short form, e.g. "RG" for CanGrow.
                    chBox.KeyTip = "R" + GetShortCutByName(d.Name);
                    chBox.Click += new EventHandler(checkBox_Click);
                }else if (string.Compare(d.Name, "MinSpaceAfter", true) == 0) {
                    // triple2 holds at most two labels; when it is missing or full, a fresh label
                    // triple and a matching editor triple are opened together, so rows stay
                    // aligned.
                    if (triple2 == null || triple2.Items.Count == 2) {
                        if (triple2 == null) group.Items.Add(new KryptonRibbonGroupSeparator());
                        triple2 = new KryptonRibbonGroupTriple();
                        group.Items.Add(triple2);
                        triple2.MaximumSize = GroupItemSize.Medium;
                        triple2.MinimumSize = GroupItemSize.Medium;

                        triple3 = new KryptonRibbonGroupTriple();
                        group.Items.Add(triple3);
                        triple3.MaximumSize = GroupItemSize.Medium;
                        triple3.MinimumSize = GroupItemSize.Medium;
                    }

                    KryptonRibbonGroupLabel label = new KryptonRibbonGroupLabel();
                    triple2.Items.Add(label);
                    controls.Add(label);
                    string descriptionKey = string.Format("{0}.{1}", "Render", d.Name);
                    Localizer.Add(label, descriptionKey, "TextLine1", d.Name);
                    Localizer.Add(label, descriptionKey, "TextLine2", "");
                    // The tooltip body comes from "Reporting.Descriptions", keyed by the declaring
                    // component type name and the property name.
                    Localizer.Add(label, "Reporting.Descriptions", string.Format("{0}.{1}", d.ComponentType.Name, d.Name), "ToolTipBody", d.Name, false);

                    KryptonRibbonGroupNumericUpDown numUp = new KryptonRibbonGroupNumericUpDown();
                    triple3.Items.Add(numUp);
                    controls.Add(numUp);
                    numUp.Tag = d;
                    numUp.ValueChanged += new EventHandler(numericUpDown_Change);
                    // Three decimals matches the rounding of Increment in Update.
                    numUp.DecimalPlaces = 3;
                    numUp.MinimumSize = numUp.MaximumSize = new Size(60, 0);
                    numUp.KeyTip = "RS";
                }else if (string.Compare(d.Name, "Mode", true) == 0) {
                    if (triple2 == null || triple2.Items.Count == 2) {
                        if (triple2 == null) group.Items.Add(new KryptonRibbonGroupSeparator());
                        triple2 = new KryptonRibbonGroupTriple();
                        group.Items.Add(triple2);
                        triple2.MaximumSize = GroupItemSize.Medium;
                        triple2.MinimumSize = GroupItemSize.Medium;

                        triple3 = new KryptonRibbonGroupTriple();
                        group.Items.Add(triple3);
                        triple3.MaximumSize = GroupItemSize.Medium;
                        triple3.MinimumSize = GroupItemSize.Medium;
                    }

                    KryptonRibbonGroupLabel label = new KryptonRibbonGroupLabel();
                    triple2.Items.Add(label);
                    controls.Add(label);
                    string descriptionKey = string.Format("{0}.{1}", "Render", d.Name);
                    Localizer.Add(label, descriptionKey, "TextLine1", d.Name);
                    Localizer.Add(label, descriptionKey, "TextLine2", "");
                    Localizer.Add(label, "Reporting.Descriptions", string.Format("{0}.{1}", d.ComponentType.Name, d.Name), "ToolTipBody", d.Name, false);

                    _modeComboBox = new KryptonRibbonGroupComboBox();
                    triple3.Items.Add(_modeComboBox);
                    controls.Add(_modeComboBox);
                    _modeComboBox.KeyTip = "RM";

                    _modeComboBox.Tag = d;
                    _modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    _modeComboBox.MinimumSize = _modeComboBox.MaximumSize = new Size(100, 0);
                    _modeComboBox.Items.Clear();
                    // One entry per PageBandMode value. LocalizationWrap lets the shown text be
                    // localized while AssociatedObject keeps the enum value, which the handlers
                    // and Update compare against. The localization key is the enum type name
                    // followed by the value name.
                    foreach (PageBandMode key in Enum.GetValues(typeof(PageBandMode))) {
                        LocalizationWrap wrapItem = new LocalizationWrap(key);
                        wrapItem.TextChanged += new EventHandler(wrapItem_TextChanged);
                        Localizer.Add(wrapItem, key.GetType().Name + key.ToString(), "Text", key.ToString());
                        _modeComboBox.Items.Add(wrapItem);
                    }

                    // Attached only after the list is filled, so filling it raises no property
                    // change.
                    _modeComboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
                }
            }

            return group;
        }

        /// <summary>
        /// Putting the wrapper back at its own index makes the combo box show its new text.
        /// componentInit is set around this so any SelectedIndexChanged it raises does not write to
        /// the document, and the finally block clears the flag even if the assignment throws.
        /// </summary>
        void wrapItem_TextChanged(object sender, EventArgs e) {
            try {
                componentInit = true;
                _modeComboBox.Items[_modeComboBox.Items.IndexOf(sender)] = sender;
            } finally { componentInit = false; }
        }

        /// <summary>
        /// SelectedIndex is -1 when Update found mixed Mode values; that case writes nothing.
        /// </summary>
        void comboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (componentInit) return;
            KryptonRibbonGroupComboBox comboBox = (KryptonRibbonGroupComboBox)sender;
            if (comboBox.SelectedIndex != -1) {
                PropertyDescriptor propertyDesriptor = (PropertyDescriptor)comboBox.Tag;
                SetPropertyValue(propertyDesriptor.Name, ((LocalizationWrap)comboBox.SelectedItem).AssociatedObject);
            }
        }

        /// <summary>
        /// Only controls whose runtime type is exactly _type are read. The first one sets every
        /// editor; each later one only marks editors whose value differs from it. If nothing
        /// matches, the editors keep their previous state.
        /// </summary>
        public override void Update() {
            componentInit = true;

            if (_designer != null && _designer.Document != null && _designer.Selection.Selection.Count > 0) {
                bool isFirstItem = true;
                foreach (ReportControl ctrl in _designer.Selection.Selection) {
                    if (ctrl.GetType() != _type) continue;

                    if (isFirstItem) {
                        isFirstItem = false;
                        foreach (KryptonRibbonGroupItem _control in controls) {
                            KryptonRibbonGroupCheckBox chBox = _control as KryptonRibbonGroupCheckBox;
                            KryptonRibbonGroupNumericUpDown numUp = _control as KryptonRibbonGroupNumericUpDown;
                            if (chBox != null) {
                                PropertyDescriptor propertyDesriptor = chBox.Tag as PropertyDescriptor;
                                chBox.Checked = (bool)propertyDesriptor.GetValue(ctrl);
                                // CheckState is set explicitly so an Indeterminate left by an
                                // earlier mixed selection is cleared.
                                chBox.CheckState = chBox.Checked ? CheckState.Checked : CheckState.Unchecked;
                            }else if (numUp != null) {
                                // One arrow step moves by one grid step, shown in the document's
                                // metric unit and rounded to three places.
                                numUp.Increment = (decimal)Math.Round(Unit.Convert(_designer.Document.GridStep, Unit.InternalUnit, _designer.Document.MetricUnit), 3);

                                PropertyDescriptor propertyDesriptor = numUp.Tag as PropertyDescriptor;
                                decimal val = (decimal)Unit.Convert(Convert.ToDouble(propertyDesriptor.GetValue(ctrl)), Unit.InternalUnit, _designer.Document.MetricUnit);
                                // NumericUpDown only rewrites its text when Value actually
                                // changes. Passing through two different values makes sure the
                                // display ends at val even when val equals the current Value, for
                                // example after ResetText blanked it during a mixed selection.
                                numUp.Value = 0;
                                numUp.Value = 1;
                                numUp.Value = val;
                            }else if (_control is KryptonRibbonGroupComboBox) {
                                KryptonRibbonGroupComboBox comboBox = (KryptonRibbonGroupComboBox)_control;
                                PropertyDescriptor propertyDesriptor = comboBox.Tag as PropertyDescriptor;
                                PageBandMode val = (PageBandMode)propertyDesriptor.GetValue(ctrl);
                                // Matched by enum value; if no entry matches, the previous
                                // selection stays.
                                foreach (var i in comboBox.Items) {
                                    if ((PageBandMode)((LocalizationWrap)i).AssociatedObject == val) {
                                        comboBox.SelectedItem = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }else {
                        // Later controls are compared against what the first control loaded into
                        // each editor.
                        foreach (KryptonRibbonGroupItem _control in controls) {
                            KryptonRibbonGroupCheckBox chBox = _control as KryptonRibbonGroupCheckBox;
                            KryptonRibbonGroupNumericUpDown numUp = _control as KryptonRibbonGroupNumericUpDown;
                            if (chBox != null) {
                                PropertyDescriptor propertyDesriptor = chBox.Tag as PropertyDescriptor;
                                bool val = (bool)propertyDesriptor.GetValue(ctrl);
                                if (val != chBox.Checked) {
                                    // Checked keeps the first control's value, so later controls
                                    // are still compared against it.
                                    chBox.CheckState = CheckState.Indeterminate;
                                }
                            }else if (numUp != null) {
                                PropertyDescriptor propertyDesriptor = numUp.Tag as PropertyDescriptor;
                                double val = Unit.Convert(Convert.ToDouble(propertyDesriptor.GetValue(ctrl)), Unit.InternalUnit, _designer.Document.MetricUnit);
                                double curVal = Convert.ToDouble(numUp.Value);
                                if (curVal != val) {
                                    // ResetText only blanks the display; Value still holds the
                                    // first control's number for later comparisons.
                                    numUp.NumericUpDown.ResetText();
                                }
                            }else if (_control is KryptonRibbonGroupComboBox) {
                                KryptonRibbonGroupComboBox comboBox = (KryptonRibbonGroupComboBox)_control;
                                PropertyDescriptor propertyDesriptor = comboBox.Tag as PropertyDescriptor;
                                PageBandMode val = (PageBandMode)propertyDesriptor.GetValue(ctrl);
                                if (comboBox.SelectedItem != null && (PageBandMode)((LocalizationWrap)comboBox.SelectedItem).AssociatedObject != val) {
                                    // Clearing the selection also makes SelectedItem null, so
                                    // later controls skip this comparison.
                                    comboBox.SelectedIndex = -1;
                                }
                            }
                        }
                    }
                } 
            }
            componentInit = false;
        }

        /// <summary>
        /// The entered value is converted from the document's metric unit to the internal unit and
        /// compared with each matching control's current value. For example, with three selected
        /// controls of which one already holds the new value, two ChangePropertyCommands are
        /// recorded. The cast to double needs the property to hold a boxed double.
        /// </summary>
        void numericUpDown_Change(object sender, EventArgs e) {
            if (componentInit) return;

            KryptonRibbonGroupNumericUpDown ctrl = sender as KryptonRibbonGroupNumericUpDown;
            if (ctrl != null) {
                PropertyDescriptor propertyDesriptor = ctrl.Tag as PropertyDescriptor;
                if (propertyDesriptor != null) {
                    GarteTo.Framework.Model.CommandsModel.CompositeCommand command = new GarteTo.Framework.Model.CommandsModel.CompositeCommand();
                    foreach (ReportControl c in _designer.Selection.Selection) {
                        if (_type == c.GetType()) {
                            double oldVal = (double)propertyDesriptor.GetValue(c), newVal = Unit.Convert(Convert.ToDouble(ctrl.Value), _designer.Document.MetricUnit, Unit.InternalUnit);
                            if (oldVal != newVal) {
                                GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand changeCommand = new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(c, propertyDesriptor.Name, newVal, oldVal);
                                command.Commands.Add(changeCommand);
                                // The value is applied at once; the command keeps both new and old
                                // values so the whole change can be undone as one step.
                                propertyDesriptor.SetValue(c, newVal);
                            }
                        }
                    }

                    // If no control changed, nothing is recorded and the view is not refreshed.
                    if (command.Commands.Count > 0) {
                        _designer.AddCommand(command);
                        _designer.UpdateView();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as numericUpDown_Change for bool properties, using the check box state
        /// after the click as the new value for every matching selected control.
        /// </summary>
        void checkBox_Click(object sender, EventArgs e) {
            KryptonRibbonGroupCheckBox ctrl = sender as KryptonRibbonGroupCheckBox;
            if (ctrl != null) {
                PropertyDescriptor propertyDesriptor = ctrl.Tag as PropertyDescriptor;
                if (propertyDesriptor != null) {
                    GarteTo.Framework.Model.CommandsModel.CompositeCommand command = new GarteTo.Framework.Model.CommandsModel.CompositeCommand();
                    foreach (ReportControl c in _designer.Selection.Selection) {
                        if (_type == c.GetType()) {
                            // A control already holding the new value adds no command.
                            bool oldVal = (bool)propertyDesriptor.GetValue(c), newVal = ctrl.Checked;
                            if (oldVal != newVal) {
                                GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand changeCommand = new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(c, propertyDesriptor.Name, newVal, oldVal);
                                command.Commands.Add(changeCommand);
                                propertyDesriptor.SetValue(c, newVal);
                            }
                        }
                    }

                    if (command.Commands.Count > 0) {
                        _designer.AddCommand(command);
                        _designer.UpdateView();
                    }
                }
            }
        }
    }
}
