/*
 * Builds one editor row for each readable and writable property of a feature's capture parameters:
 * a drop-down list for enums, a check box for bools and a numeric box for anything else.
 * SetParameters must run before the dialog is shown. It keeps every current parameter it receives
 * and, for each default, picks the current parameter of the same type. ApplyChanges writes the
 * edited values back into those objects and merges them with the received ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;

namespace Brimeto.Ssi.SampleApp.Controls.Vision
{
    /// <summary>
    /// Dialog that shows the capture parameters of a camera feature with their current values and
    /// lets the user edit them. On OK, ApplyChanges returns the whole edited set.
    /// </summary>
    public class FormParameters : Form
    {
        /// <summary>One edited value: the parameter, its property and the control showing it.</summary>
        private class Editor
        {
            public ICaptureParameter Parameter;
            public PropertyInfo Property;
            public Control Control;
        }

        /// <summary>
        /// Every current parameter handed to SetParameters, whatever its feature; kept so that
        /// ApplyChanges can return the ones this dialog does not show.
        /// </summary>
        private readonly List<ICaptureParameter> _received = new List<ICaptureParameter>();
        /// <summary>
        /// The parameter objects actually edited: a received one where its type matches a default,
        /// otherwise the default itself.
        /// </summary>
        private readonly List<ICaptureParameter> _shown = new List<ICaptureParameter>();
        /// <summary>
        /// One entry per editable property, in the order the rows were added.
        /// </summary>
        private readonly List<Editor> _editors = new List<Editor>();

        private TableLayoutPanel _tableParameters;
        private Panel _panelButtons;
        private Button _btnOk;
        private Button _btnCancel;

        public FormParameters()
        {
            InitializeComponent();
        }

        public void SetParameters(ICameraFeatureImage feature, IEnumerable<ICaptureParameter> current)
        {
            SetParameters(feature.GetDefaultCaptureParameters(), current);
        }

        public void SetParameters(ICameraFeaturePanorama feature, IEnumerable<ICaptureParameter> current)
        {
            SetParameters(feature.GetDefaultCaptureParameters(), current);
        }

        public void SetParameters(ICameraFeatureVideo feature, IEnumerable<ICaptureParameter> current)
        {
            SetParameters(feature.GetDefaultCaptureParameters(), current);
        }

        /// <summary>
        /// Writes the edited values into the parameters and returns every parameter received, so
        /// that those of other features are kept, together with the feature's edited ones.
        /// </summary>
        public IEnumerable<ICaptureParameter> ApplyChanges()
        {
            foreach (var editor in _editors)
            {
                // Writes into the shown objects themselves, so a shown object taken from the
                // received list is changed in place as well.
                editor.Property.SetValue(editor.Parameter, ReadValue(editor), null);
            }

            // A received parameter is dropped when a shown one has exactly its type. Example:
            // received A1 and B1, defaults A0 and C0; shown are A1 and C0, so the result is B1,
            // A1, C0.
            return _received.Where(p => _shown.All(s => s.GetType() != p.GetType())).Concat(_shown).ToList();
        }

        /// <summary>
        /// Shows the feature's parameters; a current value of the same kind takes the place of the
        /// feature's default.
        /// </summary>
        private void SetParameters(IEnumerable<ICaptureParameter> defaults, IEnumerable<ICaptureParameter> current)
        {
            // A second call appends to the received and shown lists and to the rows rather than
            // replacing them.
            _received.AddRange(current);
            foreach (var parameter in defaults)
            {
                // Types must match exactly; an instance of a subclass of the default's type does
                // not count as the same kind.
                var shown = _received.FirstOrDefault(p => p.GetType() == parameter.GetType()) ?? parameter;
                _shown.Add(shown);
                foreach (var property in shown.GetType().GetProperties().Where(p => p.CanWrite && p.CanRead))
                {
                    AddEditor(shown, property);
                }
            }
        }

        private void AddEditor(ICaptureParameter parameter, PropertyInfo property)
        {
            // Example: a type named FocusCaptureParameter gives the prefix Focus, which is used in
            // both the row label and the control name.
            var kind = parameter.GetType().Name.Replace("CaptureParameter", string.Empty);
            var value = property.GetValue(parameter, null);
            Control control;
            if (property.PropertyType.IsEnum)
            {
                var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                foreach (var item in Enum.GetValues(property.PropertyType))
                {
                    comboBox.Items.Add(item);
                }

                comboBox.SelectedItem = value;
                control = comboBox;
            }
            else if (property.PropertyType == typeof(bool))
            {
                control = new CheckBox { Checked = (bool)value };
            }
            else
            {
                // Every other property type lands here; int shows whole numbers, any other type
                // two decimals, within plus or minus 100000.
                var numeric = new NumericUpDown
                {
                    DecimalPlaces = property.PropertyType == typeof(int) ? 0 : 2,
                    Minimum = -100000,
                    Maximum = 100000,
                };
                // Value is set after Minimum and Maximum, so it is checked against that range;
                // NumericUpDown throws for a value outside it.
                numeric.Value = Convert.ToDecimal(value);
                control = numeric;
            }

            control.Name = kind + "." + property.Name;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // The table has two columns, so each label and its control fill one row.
            _tableParameters.Controls.Add(new Label { Text = kind + " " + property.Name, AutoSize = true, Anchor = AnchorStyles.Left });
            _tableParameters.Controls.Add(control);
            _editors.Add(new Editor { Parameter = parameter, Property = property, Control = control });
        }

        private static object ReadValue(Editor editor)
        {
            // The checks mirror the control kinds chosen in AddEditor; any other control is taken
            // to be a NumericUpDown.
            if (editor.Control is ComboBox)
            {
                return ((ComboBox)editor.Control).SelectedItem;
            }

            if (editor.Control is CheckBox)
            {
                return ((CheckBox)editor.Control).Checked;
            }

            // Converts the decimal back to the property's own type, e.g. 12.00 becomes 12 for an
            // int property.
            return Convert.ChangeType(((NumericUpDown)editor.Control).Value, editor.Property.PropertyType);
        }

        private void InitializeComponent()
        {
            _tableParameters = new TableLayoutPanel();
            _panelButtons = new Panel();
            _btnOk = new Button();
            _btnCancel = new Button();
            _panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // _tableParameters
            // 
            _tableParameters.AutoScroll = true;
            _tableParameters.ColumnCount = 2;
            _tableParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            _tableParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            _tableParameters.Dock = DockStyle.Fill;
            _tableParameters.Name = "_tableParameters";
            _tableParameters.Padding = new Padding(6);
            _tableParameters.TabIndex = 0;
            // 
            // _btnOk
            // 
            _btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _btnOk.DialogResult = DialogResult.OK;
            _btnOk.Location = new Point(216, 8);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new Size(75, 23);
            _btnOk.TabIndex = 1;
            _btnOk.Text = "OK";
            _btnOk.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            _btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Location = new Point(297, 8);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(75, 23);
            _btnCancel.TabIndex = 2;
            _btnCancel.Text = "Cancel";
            _btnCancel.UseVisualStyleBackColor = true;
            // 
            // _panelButtons
            // 
            _panelButtons.Controls.Add(_btnOk);
            _panelButtons.Controls.Add(_btnCancel);
            _panelButtons.Dock = DockStyle.Bottom;
            _panelButtons.Name = "_panelButtons";
            _panelButtons.Size = new Size(384, 40);
            _panelButtons.TabIndex = 1;
            // 
            // FormParameters
            // 
            AcceptButton = _btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = _btnCancel;
            ClientSize = new Size(384, 300);
            Controls.Add(_tableParameters);
            Controls.Add(_panelButtons);
            Name = "FormParameters";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Capture Parameters";
            _panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
