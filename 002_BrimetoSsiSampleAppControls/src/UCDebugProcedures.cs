/*
 * Lets the user pick one of the debug procedures reported by _Interface, inspect and edit its
 * parameters, and run it, with all procedure output shown in a read-only rich text box. Refreshing
 * fills the procedure combo box, and selecting its first entry starts a chain: SelectProcedure
 * rebuilds the parameter list, selecting the first parameter calls SelectParameter, and that calls
 * CreateAndBindControl to build an editor bound to the parameter's Value. Execution is
 * asynchronous, with a header written before the call and a result and footer written in the
 * completion callback. The nested writer is registered with _Interface in the constructor and
 * marshals each write onto the text box's UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Debug;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// <see cref="UCDebugProceduresBase"/> implementation.
    /// </summary>
    internal class UCDebugProcedures : UCDebugProceduresBase
    {
        /// <summary>
        /// An debug output writer writing the output to a given rich
        /// text box.
        /// </summary>
        private class RichTextBoxDebugOutputWriter : IDebugOutputWriter
        {
            /// <summary>
            /// The output rich text box.
            /// </summary>
            private readonly RichTextBox _rtb;

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            /// <param name="rtb">The output rich text box.</param>
            public RichTextBoxDebugOutputWriter(RichTextBox rtb)
            {
                // The writer keeps only the target box, and every overload ends in Write(object),
                // so thread handling lives in one place.
                _rtb = rtb;
            }

            /// <summary>
            /// Implements <see cref="IDebugOutputWriter.Write"/>.
            /// </summary>
            public void Write(string format, params object[] args)
            {
                // Formats first and then appends without a newline, e.g. Write("{0}-{1}", 1, 2)
                // appends "1-2".
                string s = string.Format(format, args);
                Write((object)s);
            }

            /// <summary>
            /// Implements <see cref="IDebugOutputWriter.WriteLine(object)"/>.
            /// </summary>
            public void WriteLine(object obj)
            {
                // string.Format renders a null obj as an empty string, so a null argument still
                // appends just the newline.
                string s = string.Format("{0}{1}", obj, Environment.NewLine);
                Write((object)s);
            }

            /// <summary>
            /// Implements <see cref="IDebugOutputWriter.WriteLine(string, object[])"/>.
            /// </summary>
            public void WriteLine(string format, params object[] args)
            {
                // The format is expanded here, and WriteLine(object) then adds the newline.
                string s = string.Format(format, args);
                WriteLine((object)s);
            }

            /// <summary>
            /// Implements <see cref="IDebugOutputWriter.Write"/>.
            /// </summary>
            public void Write(object obj)
            {
                // The text is produced on the caller's thread; obj must not be null because
                // ToString is called on it directly.
                string text = obj.ToString();
                // After appending, the box is scrolled to the caret so the newest output stays in
                // view.
                var action = new Action(() =>
                {
                    _rtb.AppendText(text);
                    _rtb.ScrollToCaret();
                });
                
                // The completion callback may run off the UI thread; Invoke runs the append on the
                // box's thread and blocks until it finishes, so lines keep their order.
                if (_rtb.InvokeRequired)
                    _rtb.Invoke(action);
                else
                    action();
            }
        }
        
        /// <summary>
        /// The debug output writer directing the output
        /// to the rich text box.
        /// </summary>
        private readonly IDebugOutputWriter _outputWriter = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Button buttonRefreshProcedures;
        private ListBox listBoxParameters;
        private ComboBox comboBoxProcedures;
        private Panel panelParameters;
        private Button buttonRefreshParameters;
        private Panel panelParameterList;
        private Label labelProcedureDescription;
        private Panel panelParameterValue;
        private Panel panelParameterProperties;
        private Label labelParameterName;
        private Label labelParameterDescription;
        private Label labelParameterType;
        private Label labelParameterNoControl;
        private TextBox textBoxParameterType;
        private TextBox textBoxParameterDescription;
        private TextBox textBoxParameterName;
        /// <summary>
        /// Holds the single editor control that SelectParameter swaps in for the selected
        /// parameter.
        /// </summary>
        private Panel panelParameterValueControl;
        private Label labelParameterValue;
        private Panel panelParameterValueContainer;
        private Panel panelParameterValueError;
        private Button buttonExecuteProcedure;
        private RichTextBox richTextBoxOutput;
        private GroupBox groupBoxParameters;
        private GroupBox groupBoxProcedures;
        private GroupBox groupBoxOutput;
        private Panel panelProcedures;
        /// <summary>
        /// Shown in place of the description panel whenever no procedure is selected.
        /// </summary>
        private Panel panelProcedureNoSelectedMessage;
        private Panel panelProcedureDescription;
        private Label labelProcedureNoSelected;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="display">The application's status display.</param>
        /// <param name="debugProcedures">The <see cref="ISsiDebugProcedures"/> instance
        /// to invoke the procedures.</param>
        public UCDebugProcedures(IStatusDisplay display, ISsiDebugProcedures debugProcedures)
            : base(display, debugProcedures)
        {
            // Must run first, because richTextBoxOutput only exists after the designer code has
            // run.
            InitializeComponent();
            _outputWriter = new RichTextBoxDebugOutputWriter(richTextBoxOutput);
            // Registered before any execution, so procedure output ends up in the box.
            _Interface.SetOutputWriter(_outputWriter);
            // Starts in the empty state, with parameters and description hidden and the hint
            // message shown.
            SelectProcedure(null);
        }

        /// <summary>
        /// Called when the button to refresh procedure list is
        /// clicked.
        /// </summary>
        private void ButtonRefreshProceduresOnClick(object sender, EventArgs e)
        {
            RefreshProcedureList();
        }

        /// <summary>
        /// Called when the button to refresh parameter list is
        /// clicked.
        /// </summary>
        private void ButtonRefreshParametersOnClick(object sender, EventArgs e)
        {
            var proc = GetSelectedProcedure();
            // A null procedure is allowed; RefreshParameterList then clears the list and resets
            // the parameter view.
            RefreshParameterList(proc);
        }

        /// <summary>
        /// Called when a new parameter is selected from the list.
        /// </summary>
        private void ListBoxParametersOnSelectedIndexChanged(object sender, EventArgs e)
        {
            // The selection is null when the list is empty or nothing is selected; SelectParameter
            // handles that by clearing the fields.
            IDebugProcedureParameter param = GetSelectedParameter();
            SelectParameter(param);
        }

        /// <summary>
        /// Called when the 'execute' button is clicked.
        /// </summary>
        private void ButtonExecuteProcedureOnClick(object sender, EventArgs e)
        {
            var proc = GetSelectedProcedure();
            // Nothing to run while the combo box has no selection.
            if (proc == null) return;
            ExecuteProcedure(proc);
        }

        private void ComboBoxProceduresOnSelectedIndexChanged(object sender, EventArgs e)
        {
            var procedure = GetSelectedProcedure();
            // A null selection is ignored here; RefreshProcedureList resets the view itself when
            // the list comes back empty.
            if (procedure == null) return;
            SelectProcedure(procedure);
        }

        /// <summary>
        /// Invokes a certain procedure.
        /// </summary>
        /// <param name="procedure">The procedure.</param>
        private void ExecuteProcedure(IDebugProcedure procedure)
        {
            // The header frame is "+" followed by 50 dashes, then the procedure name and a blank
            // line.
            _outputWriter.Write("+");
            _outputWriter.WriteLine(new string('-', 50));
            _outputWriter.WriteLine("| Executing procedure '{0}'", procedure.Name);
            _outputWriter.WriteLine(string.Empty);

            // Returns without waiting for the procedure; its result is collected in
            // ExecuteProcedureCompleted, which is passed as the callback.
            _Interface.BeginExecuteProcedure(
                procedure, ExecuteProcedureCompleted);
        }

        /// <summary>
        /// Runs as the completion callback and may run on a non-UI thread; that is why the writer
        /// marshals its appends.
        /// </summary>
        private void ExecuteProcedureCompleted(IAsyncResult ar)
        {
            _outputWriter.WriteLine(string.Empty);
            // Any exception from EndExecuteProcedure is written to the output instead of escaping
            // the callback, so the footer is always written.
            try
            {
                _Interface.EndExecuteProcedure(ar);
                _outputWriter.WriteLine(string.Format("| Procedure completed successful"));
            }
            catch (Exception ex)
            {
                _outputWriter.WriteLine("| Procedure throw an exception: {0}", ex);
            }
            // The footer uses the same "+" and 50-dash line as the header, framing the run's
            // output.
            _outputWriter.Write("+");
            _outputWriter.WriteLine(new string('-', 50));
        }

        /// <summary>
        /// Gets the selected parameter in the list.
        /// </summary>
        private IDebugProcedureParameter GetSelectedParameter()
        {
            // The as-cast yields null when nothing is selected.
            return listBoxParameters.SelectedItem as IDebugProcedureParameter;
        }

        /// <summary>
        /// Gets the selected procedure in the list.
        /// </summary>
        private IDebugProcedure GetSelectedProcedure()
        {
            return comboBoxProcedures.SelectedItem as IDebugProcedure;
        }

        /// <summary>
        /// Refreshes the list of procedures.
        /// </summary>
        private void RefreshProcedureList()
        {
            // The list is cleared first so a repeated refresh does not duplicate entries.
            comboBoxProcedures.Items.Clear();
            
            IEnumerable<IDebugProcedure> procedures = _Interface.ListSupportedProcedures();
            foreach (IDebugProcedure procedure in procedures)
            {
                comboBoxProcedures.Items.Add(procedure);
            }

            if (comboBoxProcedures.Items.Count > 0)
            {
                // After Clear the index is -1, so setting it to 0 raises SelectedIndexChanged, and
                // the handler selects this first procedure.
                comboBoxProcedures.SelectedIndex = 0;
            }
            else
            {
                // No entries means no selection event will fire, so the empty state is applied
                // directly.
                SelectProcedure(null);
            }
        }

        /// <summary>
        /// Refreshes the list of parameters.
        /// </summary>
        private void RefreshParameterList(IDebugProcedure selectedProcedure)
        {
            // Cleared even for a null procedure, so parameters of a previously selected procedure
            // never remain.
            listBoxParameters.Items.Clear();

            if (selectedProcedure == null)
            {
                SelectParameter(null);
                return;
            }

            foreach (IDebugProcedureParameter parameter in selectedProcedure.Parameters)
            {
                listBoxParameters.Items.Add(parameter);
            }

            if (listBoxParameters.Items.Count > 0)
            {
                // Raises SelectedIndexChanged, which fills the fields and the editor for the first
                // parameter.
                listBoxParameters.SelectedIndex = 0;
            }
            else
            {
                // A procedure without parameters leaves no selection, so the fields and the value
                // panel are reset explicitly.
                SelectParameter(null);
            }
        }

        /// <summary>
        /// Selects a certain procedure and updates the rest of the GUI accordingly.
        /// </summary>
        /// <param name="procedure">The procedure or null.</param>
        private void SelectProcedure(IDebugProcedure procedure)
        {
            // The parameter list is rebuilt before the visibility changes, including the clear for
            // a null procedure.
            RefreshParameterList(procedure);

            if (procedure != null)
            {
                // The parameter group is visible only when the procedure has at least one
                // parameter.
                if (procedure.Parameters.Any())
                {
                    groupBoxParameters.Show();
                }
                else
                {
                    groupBoxParameters.Hide();
                }

                panelProcedureNoSelectedMessage.Hide();
                labelProcedureDescription.Text = procedure.Description;
                panelProcedureDescription.Show();
            }
            else
            {
                groupBoxParameters.Hide();
                panelProcedureDescription.Hide();
                panelProcedureNoSelectedMessage.Show();
            }
        }

        /// <summary>
        /// Updates the GUI according to a selected parameter.
        /// </summary>
        /// <param name="parameter"></param>
        private void SelectParameter(IDebugProcedureParameter parameter)
        {
            if (parameter == null)
            {
                // The chained assignment sets all three read-only fields to empty.
                textBoxParameterName.Text =
                textBoxParameterDescription.Text =
                textBoxParameterType.Text = string.Empty;
                panelParameterValue.Hide();
                return;
            }

            textBoxParameterName.Text = parameter.Name;
            textBoxParameterDescription.Text = parameter.Description;
            // Type.ToString gives the full type name, e.g. "System.Int32" for an int parameter.
            textBoxParameterType.Text = parameter.Type.ToString();

            panelParameterValue.Show();
            // A fresh editor is built on every selection; a null result means the type is not
            // supported.
            Control valueControl = CreateAndBindControl(parameter);
            if (valueControl != null)
            {
                panelParameterValueError.Hide();

                panelParameterValueContainer.Show();
                // The previous editor is removed first, so only one value control sits in the
                // panel at a time, and is disposed after.
                var oldControls = panelParameterValueControl.Controls.Cast<Control>().ToArray();
                panelParameterValueControl.Controls.Clear();
                panelParameterValueControl.Controls.Add(valueControl);
                foreach (var oldControl in oldControls) oldControl.Dispose();
                // Mono leaves a binding inactive when it was made before its control had a parent and
                // that parent was never shown yet (the first parameter); binding again in place does.
                var binding = valueControl.DataBindings[0];
                // CreateAndBindControl adds exactly one binding to every control it returns, so
                // index 0 is always present here.
                valueControl.DataBindings.Clear();
                valueControl.DataBindings.Add(binding.PropertyName, parameter, "Value");
            }
            else
            {
                // Reached for any type other than string, bool and int, which shows the "no
                // control" message instead of an editor.
                panelParameterValueContainer.Hide();
                panelParameterValueError.Show();
            }
            
        }

        /// <summary>
        /// Creates a new control for a given value parameter and binds
        /// the parameter to it.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>A new control or null.</returns>
        private Control CreateAndBindControl(IDebugProcedureParameter parameter)
        {
            Control control = null;
            string propName = string.Empty;

            // Only exact type matches count, so a long or a nullable int gets no editor.
            if (parameter.Type == typeof(string))
            {
                control = new TextBox();
                propName = "Text";
            }
            else if (parameter.Type == typeof(bool))
            {
                control = new CheckBox();
                propName = "Checked";
            }
            else if (parameter.Type == typeof(int))
            {
                // Zero decimal places keeps the spinner to whole numbers for int parameters, and
                // the range is the whole int range instead of the default 0 to 100.
                control = new NumericUpDown
                {
                    DecimalPlaces = 0,
                    Minimum = int.MinValue,
                    Maximum = int.MaxValue
                };
                propName = "Value";
            }

            // Unsupported types return null here, before any binding is made.
            if (control == null) return null;

            // Binds the chosen control property to the parameter's Value, so edits in the control
            // flow back into the parameter used at execution.
            control.DataBindings.Add(propName, parameter, "Value");

            return control;
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not from a finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonRefreshProcedures = new System.Windows.Forms.Button();
            this.listBoxParameters = new System.Windows.Forms.ListBox();
            this.comboBoxProcedures = new System.Windows.Forms.ComboBox();
            this.panelParameters = new System.Windows.Forms.Panel();
            this.panelParameterValue = new System.Windows.Forms.Panel();
            this.panelParameterValueError = new System.Windows.Forms.Panel();
            this.labelParameterNoControl = new System.Windows.Forms.Label();
            this.panelParameterValueContainer = new System.Windows.Forms.Panel();
            this.panelParameterValueControl = new System.Windows.Forms.Panel();
            this.labelParameterValue = new System.Windows.Forms.Label();
            this.panelParameterProperties = new System.Windows.Forms.Panel();
            this.textBoxParameterType = new System.Windows.Forms.TextBox();
            this.textBoxParameterDescription = new System.Windows.Forms.TextBox();
            this.textBoxParameterName = new System.Windows.Forms.TextBox();
            this.labelParameterType = new System.Windows.Forms.Label();
            this.labelParameterName = new System.Windows.Forms.Label();
            this.labelParameterDescription = new System.Windows.Forms.Label();
            this.panelParameterList = new System.Windows.Forms.Panel();
            this.buttonRefreshParameters = new System.Windows.Forms.Button();
            this.labelProcedureDescription = new System.Windows.Forms.Label();
            this.buttonExecuteProcedure = new System.Windows.Forms.Button();
            this.richTextBoxOutput = new System.Windows.Forms.RichTextBox();
            this.groupBoxParameters = new System.Windows.Forms.GroupBox();
            this.groupBoxProcedures = new System.Windows.Forms.GroupBox();
            this.panelProcedureNoSelectedMessage = new System.Windows.Forms.Panel();
            this.labelProcedureNoSelected = new System.Windows.Forms.Label();
            this.panelProcedureDescription = new System.Windows.Forms.Panel();
            this.panelProcedures = new System.Windows.Forms.Panel();
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.panelParameters.SuspendLayout();
            this.panelParameterValue.SuspendLayout();
            this.panelParameterValueError.SuspendLayout();
            this.panelParameterValueContainer.SuspendLayout();
            this.panelParameterProperties.SuspendLayout();
            this.panelParameterList.SuspendLayout();
            this.groupBoxParameters.SuspendLayout();
            this.groupBoxProcedures.SuspendLayout();
            this.panelProcedureNoSelectedMessage.SuspendLayout();
            this.panelProcedureDescription.SuspendLayout();
            this.panelProcedures.SuspendLayout();
            this.groupBoxOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonRefreshProcedures
            // 
            this.buttonRefreshProcedures.Location = new System.Drawing.Point(181, 3);
            this.buttonRefreshProcedures.Name = "buttonRefreshProcedures";
            this.buttonRefreshProcedures.Size = new System.Drawing.Size(75, 23);
            this.buttonRefreshProcedures.TabIndex = 0;
            this.buttonRefreshProcedures.Text = "Refresh";
            this.buttonRefreshProcedures.UseVisualStyleBackColor = true;
            this.buttonRefreshProcedures.Click += new System.EventHandler(this.ButtonRefreshProceduresOnClick);
            // 
            // listBoxParameters
            // 
            this.listBoxParameters.DisplayMember = "Name";
            this.listBoxParameters.FormattingEnabled = true;
            this.listBoxParameters.Location = new System.Drawing.Point(3, 3);
            this.listBoxParameters.Name = "listBoxParameters";
            this.listBoxParameters.Size = new System.Drawing.Size(85, 108);
            this.listBoxParameters.TabIndex = 1;
            this.listBoxParameters.SelectedIndexChanged += new System.EventHandler(this.ListBoxParametersOnSelectedIndexChanged);
            // 
            // comboBoxProcedures
            // 
            this.comboBoxProcedures.DisplayMember = "Name";
            this.comboBoxProcedures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProcedures.FormattingEnabled = true;
            this.comboBoxProcedures.Location = new System.Drawing.Point(5, 5);
            this.comboBoxProcedures.Name = "comboBoxProcedures";
            this.comboBoxProcedures.Size = new System.Drawing.Size(170, 21);
            this.comboBoxProcedures.TabIndex = 2;
            this.comboBoxProcedures.SelectedIndexChanged += new System.EventHandler(this.ComboBoxProceduresOnSelectedIndexChanged);
            // 
            // panelParameters
            // 
            this.panelParameters.Controls.Add(this.panelParameterValue);
            this.panelParameters.Controls.Add(this.panelParameterProperties);
            this.panelParameters.Controls.Add(this.panelParameterList);
            this.panelParameters.Location = new System.Drawing.Point(6, 19);
            this.panelParameters.Name = "panelParameters";
            this.panelParameters.Size = new System.Drawing.Size(407, 152);
            this.panelParameters.TabIndex = 7;
            // 
            // panelParameterValue
            // 
            this.panelParameterValue.Controls.Add(this.panelParameterValueError);
            this.panelParameterValue.Controls.Add(this.panelParameterValueContainer);
            this.panelParameterValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelParameterValue.Location = new System.Drawing.Point(92, 95);
            this.panelParameterValue.Name = "panelParameterValue";
            this.panelParameterValue.Size = new System.Drawing.Size(315, 57);
            this.panelParameterValue.TabIndex = 9;
            // 
            // panelParameterValueError
            // 
            this.panelParameterValueError.Controls.Add(this.labelParameterNoControl);
            this.panelParameterValueError.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelParameterValueError.Location = new System.Drawing.Point(0, 30);
            this.panelParameterValueError.Name = "panelParameterValueError";
            this.panelParameterValueError.Size = new System.Drawing.Size(315, 23);
            this.panelParameterValueError.TabIndex = 11;
            // 
            // labelParameterNoControl
            // 
            this.labelParameterNoControl.AutoSize = true;
            this.labelParameterNoControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParameterNoControl.ForeColor = System.Drawing.Color.Maroon;
            this.labelParameterNoControl.Location = new System.Drawing.Point(19, 4);
            this.labelParameterNoControl.Name = "labelParameterNoControl";
            this.labelParameterNoControl.Size = new System.Drawing.Size(293, 13);
            this.labelParameterNoControl.TabIndex = 0;
            this.labelParameterNoControl.Text = "No control available for the type of this parameter.";
            // 
            // panelParameterValueContainer
            // 
            this.panelParameterValueContainer.Controls.Add(this.panelParameterValueControl);
            this.panelParameterValueContainer.Controls.Add(this.labelParameterValue);
            this.panelParameterValueContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelParameterValueContainer.Location = new System.Drawing.Point(0, 0);
            this.panelParameterValueContainer.Name = "panelParameterValueContainer";
            this.panelParameterValueContainer.Size = new System.Drawing.Size(315, 30);
            this.panelParameterValueContainer.TabIndex = 10;
            // 
            // panelParameterValueControl
            // 
            this.panelParameterValueControl.Location = new System.Drawing.Point(74, 0);
            this.panelParameterValueControl.Name = "panelParameterValueControl";
            this.panelParameterValueControl.Size = new System.Drawing.Size(167, 27);
            this.panelParameterValueControl.TabIndex = 2;
            // 
            // labelParameterValue
            // 
            this.labelParameterValue.AutoSize = true;
            this.labelParameterValue.Location = new System.Drawing.Point(31, 3);
            this.labelParameterValue.Name = "labelParameterValue";
            this.labelParameterValue.Size = new System.Drawing.Size(37, 13);
            this.labelParameterValue.TabIndex = 1;
            this.labelParameterValue.Text = "Value:";
            // 
            // panelParameterProperties
            // 
            this.panelParameterProperties.Controls.Add(this.textBoxParameterType);
            this.panelParameterProperties.Controls.Add(this.textBoxParameterDescription);
            this.panelParameterProperties.Controls.Add(this.textBoxParameterName);
            this.panelParameterProperties.Controls.Add(this.labelParameterType);
            this.panelParameterProperties.Controls.Add(this.labelParameterName);
            this.panelParameterProperties.Controls.Add(this.labelParameterDescription);
            this.panelParameterProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelParameterProperties.Location = new System.Drawing.Point(92, 0);
            this.panelParameterProperties.Name = "panelParameterProperties";
            this.panelParameterProperties.Size = new System.Drawing.Size(315, 95);
            this.panelParameterProperties.TabIndex = 10;
            // 
            // textBoxParameterType
            // 
            this.textBoxParameterType.Location = new System.Drawing.Point(74, 69);
            this.textBoxParameterType.Name = "textBoxParameterType";
            this.textBoxParameterType.ReadOnly = true;
            this.textBoxParameterType.Size = new System.Drawing.Size(167, 20);
            this.textBoxParameterType.TabIndex = 15;
            // 
            // textBoxParameterDescription
            // 
            this.textBoxParameterDescription.Location = new System.Drawing.Point(74, 29);
            this.textBoxParameterDescription.Multiline = true;
            this.textBoxParameterDescription.Name = "textBoxParameterDescription";
            this.textBoxParameterDescription.ReadOnly = true;
            this.textBoxParameterDescription.Size = new System.Drawing.Size(167, 34);
            this.textBoxParameterDescription.TabIndex = 14;
            // 
            // textBoxParameterName
            // 
            this.textBoxParameterName.Location = new System.Drawing.Point(74, 3);
            this.textBoxParameterName.Name = "textBoxParameterName";
            this.textBoxParameterName.ReadOnly = true;
            this.textBoxParameterName.Size = new System.Drawing.Size(167, 20);
            this.textBoxParameterName.TabIndex = 13;
            // 
            // labelParameterType
            // 
            this.labelParameterType.AutoSize = true;
            this.labelParameterType.Location = new System.Drawing.Point(34, 72);
            this.labelParameterType.Name = "labelParameterType";
            this.labelParameterType.Size = new System.Drawing.Size(34, 13);
            this.labelParameterType.TabIndex = 12;
            this.labelParameterType.Text = "Type:";
            // 
            // labelParameterName
            // 
            this.labelParameterName.AutoSize = true;
            this.labelParameterName.Location = new System.Drawing.Point(30, 6);
            this.labelParameterName.Name = "labelParameterName";
            this.labelParameterName.Size = new System.Drawing.Size(38, 13);
            this.labelParameterName.TabIndex = 10;
            this.labelParameterName.Text = "Name:";
            // 
            // labelParameterDescription
            // 
            this.labelParameterDescription.AutoSize = true;
            this.labelParameterDescription.Location = new System.Drawing.Point(5, 32);
            this.labelParameterDescription.Name = "labelParameterDescription";
            this.labelParameterDescription.Size = new System.Drawing.Size(63, 13);
            this.labelParameterDescription.TabIndex = 11;
            this.labelParameterDescription.Text = "Description:";
            // 
            // panelParameterList
            // 
            this.panelParameterList.Controls.Add(this.buttonRefreshParameters);
            this.panelParameterList.Controls.Add(this.listBoxParameters);
            this.panelParameterList.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelParameterList.Location = new System.Drawing.Point(0, 0);
            this.panelParameterList.Name = "panelParameterList";
            this.panelParameterList.Size = new System.Drawing.Size(92, 152);
            this.panelParameterList.TabIndex = 8;
            // 
            // buttonRefreshParameters
            // 
            this.buttonRefreshParameters.Location = new System.Drawing.Point(3, 119);
            this.buttonRefreshParameters.Name = "buttonRefreshParameters";
            this.buttonRefreshParameters.Size = new System.Drawing.Size(85, 23);
            this.buttonRefreshParameters.TabIndex = 8;
            this.buttonRefreshParameters.Text = "Refresh";
            this.buttonRefreshParameters.UseVisualStyleBackColor = true;
            this.buttonRefreshParameters.Click += new System.EventHandler(this.ButtonRefreshParametersOnClick);
            // 
            // labelProcedureDescription
            // 
            this.labelProcedureDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProcedureDescription.AutoEllipsis = true;
            this.labelProcedureDescription.Location = new System.Drawing.Point(3, 3);
            this.labelProcedureDescription.Name = "labelProcedureDescription";
            this.labelProcedureDescription.Size = new System.Drawing.Size(457, 20);
            this.labelProcedureDescription.TabIndex = 9;
            this.labelProcedureDescription.Text = "Description";
            // 
            // buttonExecuteProcedure
            // 
            this.buttonExecuteProcedure.Location = new System.Drawing.Point(262, 3);
            this.buttonExecuteProcedure.Name = "buttonExecuteProcedure";
            this.buttonExecuteProcedure.Size = new System.Drawing.Size(75, 23);
            this.buttonExecuteProcedure.TabIndex = 10;
            this.buttonExecuteProcedure.Text = "Execute";
            this.buttonExecuteProcedure.UseVisualStyleBackColor = true;
            this.buttonExecuteProcedure.Click += new System.EventHandler(this.ButtonExecuteProcedureOnClick);
            // 
            // richTextBoxOutput
            // 
            this.richTextBoxOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxOutput.Location = new System.Drawing.Point(3, 16);
            this.richTextBoxOutput.Name = "richTextBoxOutput";
            this.richTextBoxOutput.ReadOnly = true;
            this.richTextBoxOutput.Size = new System.Drawing.Size(463, 172);
            this.richTextBoxOutput.TabIndex = 11;
            this.richTextBoxOutput.Text = "";
            // 
            // groupBoxParameters
            // 
            this.groupBoxParameters.Controls.Add(this.panelParameters);
            this.groupBoxParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxParameters.Location = new System.Drawing.Point(0, 102);
            this.groupBoxParameters.Name = "groupBoxParameters";
            this.groupBoxParameters.Size = new System.Drawing.Size(469, 176);
            this.groupBoxParameters.TabIndex = 14;
            this.groupBoxParameters.TabStop = false;
            this.groupBoxParameters.Text = "Parameters";
            // 
            // groupBoxProcedures
            // 
            this.groupBoxProcedures.AutoSize = true;
            this.groupBoxProcedures.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxProcedures.Controls.Add(this.panelProcedureNoSelectedMessage);
            this.groupBoxProcedures.Controls.Add(this.panelProcedureDescription);
            this.groupBoxProcedures.Controls.Add(this.panelProcedures);
            this.groupBoxProcedures.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxProcedures.Location = new System.Drawing.Point(0, 0);
            this.groupBoxProcedures.MinimumSize = new System.Drawing.Size(424, 0);
            this.groupBoxProcedures.Name = "groupBoxProcedures";
            this.groupBoxProcedures.Size = new System.Drawing.Size(469, 102);
            this.groupBoxProcedures.TabIndex = 15;
            this.groupBoxProcedures.TabStop = false;
            this.groupBoxProcedures.Text = "Procedures";
            // 
            // panelProcedureNoSelectedMessage
            // 
            this.panelProcedureNoSelectedMessage.Controls.Add(this.labelProcedureNoSelected);
            this.panelProcedureNoSelectedMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProcedureNoSelectedMessage.Location = new System.Drawing.Point(3, 70);
            this.panelProcedureNoSelectedMessage.Name = "panelProcedureNoSelectedMessage";
            this.panelProcedureNoSelectedMessage.Size = new System.Drawing.Size(463, 29);
            this.panelProcedureNoSelectedMessage.TabIndex = 13;
            // 
            // labelProcedureNoSelected
            // 
            this.labelProcedureNoSelected.AutoSize = true;
            this.labelProcedureNoSelected.Location = new System.Drawing.Point(3, 3);
            this.labelProcedureNoSelected.Name = "labelProcedureNoSelected";
            this.labelProcedureNoSelected.Size = new System.Drawing.Size(358, 13);
            this.labelProcedureNoSelected.TabIndex = 0;
            this.labelProcedureNoSelected.Text = "No procedure selected. Click \'Refresh\' to get a list of available procedures.";
            // 
            // panelProcedureDescription
            // 
            this.panelProcedureDescription.Controls.Add(this.labelProcedureDescription);
            this.panelProcedureDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProcedureDescription.Location = new System.Drawing.Point(3, 47);
            this.panelProcedureDescription.Name = "panelProcedureDescription";
            this.panelProcedureDescription.Size = new System.Drawing.Size(463, 23);
            this.panelProcedureDescription.TabIndex = 12;
            // 
            // panelProcedures
            // 
            this.panelProcedures.Controls.Add(this.comboBoxProcedures);
            this.panelProcedures.Controls.Add(this.buttonExecuteProcedure);
            this.panelProcedures.Controls.Add(this.buttonRefreshProcedures);
            this.panelProcedures.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProcedures.Location = new System.Drawing.Point(3, 16);
            this.panelProcedures.Name = "panelProcedures";
            this.panelProcedures.Size = new System.Drawing.Size(463, 31);
            this.panelProcedures.TabIndex = 11;
            // 
            // groupBoxOutput
            // 
            this.groupBoxOutput.Controls.Add(this.richTextBoxOutput);
            this.groupBoxOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOutput.Location = new System.Drawing.Point(0, 278);
            this.groupBoxOutput.Name = "groupBoxOutput";
            this.groupBoxOutput.Size = new System.Drawing.Size(469, 191);
            this.groupBoxOutput.TabIndex = 16;
            this.groupBoxOutput.TabStop = false;
            this.groupBoxOutput.Text = "Output";
            // 
            // UCDebugProcedures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxOutput);
            this.Controls.Add(this.groupBoxParameters);
            this.Controls.Add(this.groupBoxProcedures);
            this.Name = "UCDebugProcedures";
            this.Size = new System.Drawing.Size(469, 469);
            this.panelParameters.ResumeLayout(false);
            this.panelParameterValue.ResumeLayout(false);
            this.panelParameterValueError.ResumeLayout(false);
            this.panelParameterValueError.PerformLayout();
            this.panelParameterValueContainer.ResumeLayout(false);
            this.panelParameterValueContainer.PerformLayout();
            this.panelParameterProperties.ResumeLayout(false);
            this.panelParameterProperties.PerformLayout();
            this.panelParameterList.ResumeLayout(false);
            this.groupBoxParameters.ResumeLayout(false);
            this.groupBoxProcedures.ResumeLayout(false);
            this.panelProcedureNoSelectedMessage.ResumeLayout(false);
            this.panelProcedureNoSelectedMessage.PerformLayout();
            this.panelProcedureDescription.ResumeLayout(false);
            this.panelProcedures.ResumeLayout(false);
            this.groupBoxOutput.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
