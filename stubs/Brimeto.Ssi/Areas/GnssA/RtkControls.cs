// Stand-in for the device SDK's RTK UI components (Brimeto.Ssi.Components.Controls.Rtk): editors of
// link parameters, correction data sources and RTK features, their factory and the NTRIP
// source-table dialog. Each editor shows one row per public settable property of the object it
// is given and, on every read, hands out a new object of that type carrying the typed values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;
using Brimeto.Ssi.Interfaces.Gnss.Rtk;

namespace Brimeto.Ssi.Components.Controls.Rtk
{
    /// <summary>Edits the simple public properties of an object, one labelled box per property.</summary>
    public class PropertyEditorControl : UserControl
    {
        private readonly Dictionary<PropertyInfo, Control> _editors = new Dictionary<PropertyInfo, Control>();
        private readonly FlowLayoutPanel _rows = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private object _target;

        public PropertyEditorControl()
        {
            Controls.Add(_rows);
        }

        protected object Target
        {
            get { return Read(); }

            set
            {
                _target = value;
                Build();
            }
        }

        private void Build()
        {
            _rows.Controls.Clear();
            _editors.Clear();
            if (_target == null)
            {
                return;
            }

            foreach (var property in _target.GetType().GetProperties().Where(p => p.CanRead && p.GetSetMethod() != null))
            {
                var value = property.GetValue(_target, null);
                Control editor;
                if (property.PropertyType.IsEnum)
                {
                    var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
                    combo.Items.AddRange(Enum.GetValues(property.PropertyType).Cast<object>().ToArray());
                    combo.SelectedItem = value;
                    editor = combo;
                }
                else
                {
                    editor = new TextBox { Width = 150, Text = Convert.ToString(value, CultureInfo.CurrentCulture) };
                    if (property.Name.IndexOf("Password", StringComparison.OrdinalIgnoreCase) >= 0 || property.Name == "Pin")
                    {
                        ((TextBox)editor).UseSystemPasswordChar = true;
                    }
                }

                editor.Name = property.Name;
                _rows.Controls.Add(new Label { Text = property.Name + ":", AutoSize = true });
                _rows.Controls.Add(editor);
                _editors[property] = editor;
            }
        }

        /// <summary>
        /// A new object with the boxes' values; the given object is never changed, and a box that
        /// does not convert shows and keeps the given object's value.
        /// </summary>
        private object Read()
        {
            if (_target == null)
            {
                return null;
            }

            var copy = Activator.CreateInstance(_target.GetType());
            foreach (var pair in _editors)
            {
                var combo = pair.Value as ComboBox;
                if (combo != null)
                {
                    pair.Key.SetValue(copy, combo.SelectedItem ?? pair.Key.GetValue(_target, null), null);
                    continue;
                }

                try
                {
                    var converter = TypeDescriptor.GetConverter(pair.Key.PropertyType);
                    pair.Key.SetValue(copy, converter.ConvertFromString(null, CultureInfo.CurrentCulture, pair.Value.Text), null);
                }
                catch (Exception)
                {
                    var kept = pair.Key.GetValue(_target, null);
                    pair.Key.SetValue(copy, kept, null);
                    pair.Value.Text = Convert.ToString(kept, CultureInfo.CurrentCulture);
                }
            }

            return copy;
        }
    }

    public class LinkParameterControl : PropertyEditorControl
    {
        public LinkParameterControl(ILinkParameter linkParameter)
        {
            Target = linkParameter;
        }

        public ILinkParameter LinkParameter
        {
            get { return (ILinkParameter)Target; }
        }
    }

    public class CorrectionDataSourceControl : PropertyEditorControl
    {
        public CorrectionDataSourceControl(ICorrectionDataSource correctionDataSource)
        {
            Target = correctionDataSource;
        }

        public ICorrectionDataSource CorrectionDataSource
        {
            get { return (ICorrectionDataSource)Target; }
        }
    }

    /// <summary>A feature that is either used or not.</summary>
    public class BooleanRtkFeatureControl : UserControl
    {
        private readonly CheckBox _checkBox = new CheckBox { Dock = DockStyle.Fill };

        public BooleanRtkFeatureControl(IRtkFeature rtkFeature)
        {
            RtkFeature = rtkFeature;
            _checkBox.Text = rtkFeature.Type.ToString();
            _checkBox.Name = "checkBox" + rtkFeature.Type;
            Height = 24;
            Controls.Add(_checkBox);
        }

        public bool Active
        {
            get { return _checkBox.Checked; }
            set { _checkBox.Checked = value; }
        }

        public IRtkFeature RtkFeature { get; private set; }
    }

    /// <summary>
    /// A feature that carries a text, used when the text is not empty. No feature of this receiver
    /// carries one, so the factory never makes this control.
    /// </summary>
    public class StringRtkFeatureControl : UserControl
    {
        public IRtkFeature RtkFeature { get; private set; }
    }

    public static class RtkControlFactory
    {
        public static LinkParameterControl CreateLinkParameterControl(LinkParameterType linkParameterType, ISsiRtkSurvey rtkSurvey)
        {
            return new LinkParameterControl(rtkSurvey.CreateLinkParameter(linkParameterType));
        }

        public static LinkParameterControl CreateLinkParameterControl(ILinkParameter linkParameter, ISsiRtkSurvey rtkSurvey)
        {
            return new LinkParameterControl(linkParameter);
        }

        public static CorrectionDataSourceControl CreateCorrectionDataSourceControl(CorrectionDataSourceType correctionDataSourceType, ISsiRtkSurvey rtkSurvey, ISsiPositioning positioning)
        {
            return new CorrectionDataSourceControl(rtkSurvey.CreateCorrectionDataSource(correctionDataSourceType));
        }

        public static CorrectionDataSourceControl CreateCorrectionDataSourceControl(ICorrectionDataSource correctionDataSource, ISsiRtkSurvey rtkSurvey, ISsiPositioning positioning)
        {
            return new CorrectionDataSourceControl(correctionDataSource);
        }

        /// <summary>Every feature of this receiver is switched on or off.</summary>
        public static Control CreateRtkFeatureControl(RtkFeatureType rtkFeatureType, ISsiRtkSurvey rtkSurvey)
        {
            return new BooleanRtkFeatureControl(new RtkFeature(rtkFeatureType));
        }
    }

    /// <summary>Lists the mount points of an NTRIP caster's source table for the user to pick one.</summary>
    public class SourceTableDialog : Form
    {
        private readonly ListBox _listBox = new ListBox { Dock = DockStyle.Fill, Name = "listBoxMountPoints" };
        private readonly Func<IEnumerable<string>> _loadSourceTable;
        private readonly Action<string> _report;

        public SourceTableDialog(Func<IEnumerable<string>> loadSourceTable, Action<string> report)
        {
            _loadSourceTable = loadSourceTable;
            _report = report;
            Text = "NTRIP Source Table";
            Width = 300;
            Height = 300;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", Name = "buttonCancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", Name = "buttonOk", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_listBox);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            _listBox.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
        }

        public string SelectedMountPoint
        {
            get { return _listBox.SelectedItem as string; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                var mountPoints = _loadSourceTable().ToArray();
                _listBox.Items.AddRange(mountPoints.Cast<object>().ToArray());
                _report(string.Format("Source table loaded: {0} mount points.", mountPoints.Length));
            }
            catch (Exception x)
            {
                _report("Loading the source table failed: " + x.Message);
            }
        }
    }
}
