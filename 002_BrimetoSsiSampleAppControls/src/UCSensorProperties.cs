/*
 * Two user controls for showing a sensor's properties. UCSensorPropertiesBase binds UCBase to the
 * ISsiSensorProperties interface and passes the status display and interface on to it.
 * UCSensorProperties, when loaded, fills a name/value list with each of a fixed set of properties
 * the sensor returns, skipping any it returns as null, and reports the whole read to the status
 * display as one operation. Values are formatted with ToString, except the warranty date, which
 * uses the short date format.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.SensorProperties;

namespace Brimeto.Ssi.SampleApp.Controls
{
    using Brimeto.Ssi.Interfaces.Gnss.SensorProperties;

    internal class UCSensorPropertiesBase : UCBase<ISsiSensorProperties>
    {
        /// <summary>
        /// Calls UCBase's parameterless constructor, so no status display or sensor interface is
        /// supplied.
        /// </summary>
        public UCSensorPropertiesBase()
        {
        }

        protected UCSensorPropertiesBase(IStatusDisplay status, ISsiSensorProperties sensorProps)
            : base(status, sensorProps)
        {
        }
    }

    internal class UCSensorProperties : UCSensorPropertiesBase
    {
        public UCSensorProperties(IStatusDisplay status, ISsiSensorProperties sensorProps) : base(status, sensorProps)
        {
            InitializeComponent();
        }

        #region Overrides of UserControl

        /// <summary>
        /// The list is cleared first so that loading again does not duplicate rows. If reading any
        /// property throws, the rows already added stay, the remaining ones are skipped and the
        /// failure is reported.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            listViewSensorProperties.Items.Clear();
            _Status.SetOperationBegin("Getting sensor properties");
            try
            {
                AddProperty<ISensorNameProperty, string>(SensorPropertyType.Name);
                AddProperty<ISensorModelProperty, string>(SensorPropertyType.Model);
                AddProperty<ISensorSerialNumberProperty, string>(SensorPropertyType.SerialNumber);
                AddProperty<ISensorFirmwareProperty, string>(SensorPropertyType.Firmware);
                AddProperty<ISensorInstalledMemoryProperty, long>(SensorPropertyType.InstalledMemory);
                // Receiver ID and channel count come from the GNSS property types, unlike the
                // generic ones around them.
                AddProperty<ISensorReceiverIdProperty, int>(SensorPropertyTypeGnss.ReceiverId);
                AddProperty<ISensorFirmwareWarrantyDateProperty, DateTime>(SensorPropertyType.FirmwareWarrantyDate, d=>d.ToShortDateString());
                AddProperty<ISensorNumberOfChannelsProperty, int>(SensorPropertyTypeGnss.NumberOfChannels);

                _Status.SetOperationSuccess("Getting sensor properties");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Getting sensor properties", ex);
            }
        }

        /// <summary>
        /// Formats the value with its own ToString.
        /// </summary>
        private void AddProperty<TSensorProperty, T>(SensorPropertyType<TSensorProperty> propertyType) where TSensorProperty : class, ISensorProperty<T>
        {
            AddProperty<TSensorProperty, T>(propertyType, d=>d.ToString());
        }

        /// <summary>
        /// Adds a row only when GetProperty returns a property; the name column shows
        /// propertyType.ToString() and the value column shows the delegate's output.
        /// </summary>
        private void AddProperty<TSensorProperty, T>(SensorPropertyType<TSensorProperty> propertyType, Func<T, string> toStringDelegate) where TSensorProperty : class, ISensorProperty<T>
        {
            TSensorProperty sensorProperty = _Interface.GetProperty(propertyType);
            if (sensorProperty != null)
            {
                listViewSensorProperties.Items.Add(new ListViewItem(new[] { propertyType.ToString(), toStringDelegate(sensorProperty.Value)}));
            }
        }

        #endregion

        #region Component Designer code

        /// <summary>
        /// Disposes the designer's component container before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private ListView listViewSensorProperties;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderValue;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            listViewSensorProperties = new ListView();
            columnHeaderName = new ColumnHeader();
            columnHeaderValue = new ColumnHeader();
            SuspendLayout();
            // 
            // listViewSensorProperties
            // 
            listViewSensorProperties.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listViewSensorProperties.Columns.AddRange(new[] {
            columnHeaderName,
            columnHeaderValue});
            listViewSensorProperties.FullRowSelect = true;
            listViewSensorProperties.GridLines = true;
            listViewSensorProperties.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewSensorProperties.Location = new System.Drawing.Point(0, 0);
            listViewSensorProperties.Name = "listViewSensorProperties";
            listViewSensorProperties.Size = new System.Drawing.Size(346, 231);
            listViewSensorProperties.TabIndex = 9;
            listViewSensorProperties.UseCompatibleStateImageBehavior = false;
            listViewSensorProperties.View = View.Details;
            // 
            // columnHeaderName
            // 
            columnHeaderName.Text = "Name";
            columnHeaderName.Width = 127;
            // 
            // columnHeaderValue
            // 
            columnHeaderValue.Text = "Value";
            columnHeaderValue.Width = 175;
            // 
            // UCSensorProperties
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(listViewSensorProperties);
            Name = "UCSensorProperties";
            Size = new System.Drawing.Size(346, 231);
            ResumeLayout(false);
        }

        #endregion
    }
}
