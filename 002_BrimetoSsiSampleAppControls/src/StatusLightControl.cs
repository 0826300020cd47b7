/*
 * Shows a status light configuration: its mode in a read-only box, and two drop-down lists filled
 * once with every colour and pattern value. ShowConfiguration is the single refresh and runs on
 * construction and whenever ReadOnly or StatusLightConfiguration is set. With no configuration it
 * blanks the mode and hides both lists. The getter copies the lists' selections into the
 * configuration unless read-only, so edits reach the caller only when it reads the property.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.StatusLight;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Shows a status light configuration: its mode, and its colour and pattern for editing unless
    /// ReadOnly is set. The getter returns the configuration with the edits applied.
    /// </summary>
    internal class StatusLightControl : UserControl
    {
        private IContainer components;
        private IStatusLightConfiguration _configuration;
        private bool _readOnly;
        private Label labelType;
        private TextBox textBoxType;
        private Label labelColor;
        private ComboBox comboBoxColor;
        private Label labelPattern;
        private ComboBox comboBoxPattern;

        public StatusLightControl()
        {
            InitializeComponent();
            // Enum.GetValues yields boxed enum values, so the items can later be selected with,
            // and cast back to, the enum types directly.
            foreach (var color in Enum.GetValues(typeof(StatusLightColor)))
            {
                comboBoxColor.Items.Add(color);
            }
            foreach (var pattern in Enum.GetValues(typeof(StatusLightPattern)))
            {
                comboBoxPattern.Items.Add(pattern);
            }
            ShowConfiguration();
        }

        /// <summary>
        /// With DefaultValue(false), the designer serializes ReadOnly only when it is true.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                ShowConfiguration();
            }
        }

        /// <summary>
        /// This is a runtime object, so it is kept out of the property grid and out of designer
        /// serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IStatusLightConfiguration StatusLightConfiguration
        {
            get
            {
                if (_configuration != null && !_readOnly)
                {
                    // These writes go into the same instance the setter received, so every read of
                    // the property changes the caller's object in place.
                    _configuration.LightColor = (StatusLightColor)comboBoxColor.SelectedItem;
                    _configuration.Pattern = (StatusLightPattern)comboBoxPattern.SelectedItem;
                }
                return _configuration;
            }
            set
            {
                _configuration = value;
                ShowConfiguration();
            }
        }

        private void ShowConfiguration()
        {
            bool hasConfiguration = _configuration != null;
            textBoxType.Text = hasConfiguration ? _configuration.Type.ToString() : string.Empty;
            // Selections are set only when a configuration exists; with none, the old selections
            // remain but the lists are hidden.
            if (hasConfiguration)
            {
                comboBoxColor.SelectedItem = _configuration.LightColor;
                comboBoxPattern.SelectedItem = _configuration.Pattern;
            }
            comboBoxColor.Visible = hasConfiguration;
            comboBoxPattern.Visible = hasConfiguration;
            // Enabled follows ReadOnly whether or not the lists are visible, so a ReadOnly change
            // made while they are hidden still holds once a configuration arrives.
            comboBoxColor.Enabled = !_readOnly;
            comboBoxPattern.Enabled = !_readOnly;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelType = new System.Windows.Forms.Label();
            this.textBoxType = new System.Windows.Forms.TextBox();
            this.labelColor = new System.Windows.Forms.Label();
            this.comboBoxColor = new System.Windows.Forms.ComboBox();
            this.labelPattern = new System.Windows.Forms.Label();
            this.comboBoxPattern = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(3, 6);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(37, 13);
            this.labelType.TabIndex = 0;
            this.labelType.Text = "Mode:";
            // 
            // textBoxType
            // 
            this.textBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxType.Location = new System.Drawing.Point(60, 3);
            this.textBoxType.Name = "textBoxType";
            this.textBoxType.ReadOnly = true;
            this.textBoxType.Size = new System.Drawing.Size(187, 20);
            this.textBoxType.TabIndex = 1;
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Location = new System.Drawing.Point(3, 33);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(34, 13);
            this.labelColor.TabIndex = 2;
            this.labelColor.Text = "Color:";
            // 
            // comboBoxColor
            // 
            this.comboBoxColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColor.FormattingEnabled = true;
            this.comboBoxColor.Location = new System.Drawing.Point(60, 30);
            this.comboBoxColor.Name = "comboBoxColor";
            this.comboBoxColor.Size = new System.Drawing.Size(187, 21);
            this.comboBoxColor.TabIndex = 3;
            // 
            // labelPattern
            // 
            this.labelPattern.AutoSize = true;
            this.labelPattern.Location = new System.Drawing.Point(3, 60);
            this.labelPattern.Name = "labelPattern";
            this.labelPattern.Size = new System.Drawing.Size(44, 13);
            this.labelPattern.TabIndex = 4;
            this.labelPattern.Text = "Pattern:";
            // 
            // comboBoxPattern
            // 
            this.comboBoxPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPattern.FormattingEnabled = true;
            this.comboBoxPattern.Location = new System.Drawing.Point(60, 57);
            this.comboBoxPattern.Name = "comboBoxPattern";
            this.comboBoxPattern.Size = new System.Drawing.Size(187, 21);
            this.comboBoxPattern.TabIndex = 5;
            // 
            // StatusLightControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxPattern);
            this.Controls.Add(this.labelPattern);
            this.Controls.Add(this.comboBoxColor);
            this.Controls.Add(this.labelColor);
            this.Controls.Add(this.textBoxType);
            this.Controls.Add(this.labelType);
            this.Name = "StatusLightControl";
            this.Size = new System.Drawing.Size(250, 86);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
