/*
 * A WinForms user control that lets a user connect a sensor, cancel a pending connect or
 * disconnect it, and that lists the parameters of the sensor's current connection settings. The
 * constructor subscribes to the sensor's ConnectionStateChanged event and Dispose unsubscribes;
 * each state change rebuilds the parameter list and the disconnect-mode choices through
 * UpdateControls on the UI thread. Connect, cancel and disconnect use the sensor's Begin/End
 * asynchronous pattern: a button handler starts the operation and reports it to the shared
 * IStatusDisplay, and a completion callback moves back to the UI thread, calls the matching End
 * method and reports success or failure. The _startTime field carries the start time from a Begin
 * handler to its completion callback so the elapsed time can be shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Components.Controls.Connection;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.Interfaces;

namespace Brimeto.Ssi.SampleApp.Controls
{
	using System.Globalization;
	using System.Windows.Forms;

	/// <summary>
	/// GUI for testing the connection state
	/// </summary>
	public class UCSensor : UserControl
	{
		/// <summary>
		/// The sensor is dereferenced at once, so it must not be null; UpdateControls runs only
		/// after InitializeComponent because it touches the child controls that InitializeComponent
		/// creates.
		/// </summary>
		public UCSensor(IStatusDisplay status, ISensor sensor)
		{
			_sensor = sensor;
			_status = status;
			_sensor.ConnectionStateChanged += OnConnectionStateChanged;

			InitializeComponent();

			UpdateControls();
		}

		/// <summary>
		/// Removing the handler stops the sensor from holding a reference to this control and from
		/// calling back into it after disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && _sensor != null)
			{
				_sensor.ConnectionStateChanged -= OnConnectionStateChanged;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Refreshes everything shown from the sensor's state; it runs once at construction and
		/// again on each connection state change.
		/// </summary>
		private void UpdateControls()
		{
			_lvParameters.Enabled = _sensor.ConnectionSettings != null;
			UpdateConnectionParameters();
			UpdateDisconnectModes();
		}

		/// <summary>
		/// The combo box is shown only when the sensor reports two or more modes; with one mode it
		/// stays hidden and OnDisconnect uses PowerOff instead.
		/// </summary>
		private void UpdateDisconnectModes()
		{
			_comboBoxDisconnectMode.DataSource = _sensor.ListSupportedDisconnectModes().ToList();
			_comboBoxDisconnectMode.Visible = _comboBoxDisconnectMode.Items.Count > 1;
		}

		/// <summary>
		/// Rebuilds the list from scratch, adding one label/value row for each parameter kind found
		/// in the settings, in this fixed order; labels can repeat, so serial and IP settings would
		/// both add a "Port:" row. Without settings the list is left empty and disabled.
		/// </summary>
		private void UpdateConnectionParameters()
		{
			_lvParameters.Items.Clear();
			if (_sensor.ConnectionSettings == null)
			{
				_lvParameters.Enabled = false;
				return;
			}
			_lvParameters.Enabled = true;
			_lvParameters.Items.Add(new ListViewItem(new[] {"Connection Type:", _sensor.ConnectionSettings.ConnectionType.ToString()}));

			// Bluetooth Settings
            IConnectionParameterBluetoothSettings connectionSettingsBluetooth = _sensor.ConnectionSettings.GetParameter<IConnectionParameterBluetoothSettings>();
			if(connectionSettingsBluetooth != null)
			{
				_lvParameters.Items.Add(new ListViewItem(new[] { "Port:", connectionSettingsBluetooth.Port.ToString(CultureInfo.CurrentCulture) }));
			}
			IConnectionParameterBluetoothSocketSettings connectionParameterBluetoothSocketSettings = _sensor.ConnectionSettings.GetParameter<IConnectionParameterBluetoothSocketSettings>();
			if (connectionParameterBluetoothSocketSettings != null)
			{
				// A Bluetooth parameter of any type other than Address is cast to the COM-port
				// form.
				if (connectionParameterBluetoothSocketSettings.BluetoothParameter.Type == BluetoothParameterType.Address)
				{
					_lvParameters.Items.Add(new ListViewItem(new[] {"Address:", ((IBluetoothParameterAddress)connectionParameterBluetoothSocketSettings.BluetoothParameter).Address}));	
				}
				else
				{
                    _lvParameters.Items.Add(new ListViewItem(new[] { "Port:", ((IBluetoothParameterComPort)connectionParameterBluetoothSocketSettings.BluetoothParameter).Port.ToString(CultureInfo.InvariantCulture) }));	
				}
			}

            IConnectionParameterIPSettings connectionSettingsIP = _sensor.ConnectionSettings.GetParameter<IConnectionParameterIPSettings>();
			
			// TCP/IP settings
			if(connectionSettingsIP != null)
			{
				_lvParameters.Items.Add(new ListViewItem(new[] { "Port:", connectionSettingsIP.Port.ToString(CultureInfo.CurrentCulture) }));
				_lvParameters.Items.Add(new ListViewItem(new[] { "Host:", connectionSettingsIP.Host.ToString(CultureInfo.CurrentCulture) }));
			}

			// Bluetooth Radio Settings
            IConnectionParameterBluetoothRadioSettings connectionSettingsBluetoothRadio = _sensor.ConnectionSettings.GetParameter<IConnectionParameterBluetoothRadioSettings>();
			if(connectionSettingsBluetoothRadio != null)
			{
				_lvParameters.Items.Add(new ListViewItem(new[] { "Channel:", connectionSettingsBluetoothRadio.Channel.ToString(CultureInfo.CurrentCulture) }));
				_lvParameters.Items.Add(new ListViewItem(new[] { "NetworkId:", connectionSettingsBluetoothRadio.NetworkId.ToString(CultureInfo.CurrentCulture) }));

				if (connectionSettingsBluetoothRadio.BluetoothParameter.Type == BluetoothParameterType.Address)
				{
					IBluetoothParameterAddress param = (IBluetoothParameterAddress)connectionSettingsBluetoothRadio.BluetoothParameter;
					_lvParameters.Items.Add(new ListViewItem(new[] { "Address:", param.Address.ToString(CultureInfo.CurrentCulture) }));	
				}
				else
				{
					IBluetoothParameterComPort param = (IBluetoothParameterComPort)connectionSettingsBluetoothRadio.BluetoothParameter;
					_lvParameters.Items.Add(new ListViewItem(new[] { "Port:", param.Port.ToString(CultureInfo.CurrentCulture) }));	
				}
			}

			// Serial Radio Settings
            IConnectionParameterRadioSettings connectionSettingsRadio = _sensor.ConnectionSettings.GetParameter<IConnectionParameterRadioSettings>();
			if(connectionSettingsRadio != null)
			{
				_lvParameters.Items.Add(new ListViewItem(new[] { "Channel:", connectionSettingsRadio.Channel.ToString(CultureInfo.CurrentCulture) }));
				_lvParameters.Items.Add(new ListViewItem(new[] { "NetworkId:", connectionSettingsRadio.NetworkId.ToString(CultureInfo.CurrentCulture) }));
				_lvParameters.Items.Add(new ListViewItem(new[] { "Port:", connectionSettingsRadio.Port.ToString(CultureInfo.CurrentCulture) }));
			}

			// Serial Settings
            IConnectionParameterSerialSettings connectionSettingsSerial = _sensor.ConnectionSettings.GetParameter<IConnectionParameterSerialSettings>();
			
			if(connectionSettingsSerial != null)
			{
				_lvParameters.Items.Add(new ListViewItem(new[] { "Port:", connectionSettingsSerial.Port.ToString(CultureInfo.CurrentCulture) }));
			}
			// PIN			
			IConnectionParameterPin connectionSettingsPin = _sensor.ConnectionSettings.GetParameter<IConnectionParameterPin>();
			if (connectionSettingsPin != null)
			{
				_lvParameters.Items.Add(new ListViewItem(new[] { "PIN:", connectionSettingsPin.Pin }));	
			}

			// PUK
			IConnectionParameterPuk connectionSettingsPuk = _sensor.ConnectionSettings.GetParameter<IConnectionParameterPuk>();
			if (connectionSettingsPuk != null)
			{
				_lvParameters.Items.Add(new ListViewItem(new[] { "PUK:", connectionSettingsPuk.Puk }));
			}

			// Serial number
			var connectionParameterSerialNumber = _sensor.ConnectionSettings.GetParameter<IConnectionParameterSerialNumber>();
			if (connectionParameterSerialNumber != null)
			{
				_lvParameters.Items.Add(new ListViewItem(new[] { "Serial Number:", connectionParameterSerialNumber.SerialNumber }));
			}
		}

		/// <summary>
		/// The event may be raised on a non-UI thread; Invoke reruns this handler on the UI thread
		/// and blocks the raising thread until it finishes, and the return keeps the update from
		/// also running on the wrong thread.
		/// </summary>
		private void OnConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
		{
			if (InvokeRequired)
			{
                Invoke( new Action<object, ConnectionStateChangedEventArgs>(OnConnectionStateChanged), new object[] {sender, e});
				return;
			}
			UpdateControls();
		}
        
		/// <summary>
		/// Nothing happens if the dialog is not confirmed with OK. The settings are built from the
		/// dialog's values while it is still undisposed inside the using block. The catch here only
		/// sees exceptions thrown while starting the connect; failures during the connect surface
		/// in OnConnectCompleted.
		/// </summary>
		private void OnConnect(object sender, EventArgs e)
		{
			// Get settings
            using (ConnectionSettingsDialog dlg = new ConnectionSettingsDialog(_sensor))
			{
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				_status.SetOperationBegin("Connect Sensor");
				try
				{
                    IEnumerable<IConnectionParameter> parameters = dlg.ConnectionParameters;
                    ConnectionSettings connectionSettings = new ConnectionSettings(dlg.ConnectionType, parameters);
					// Taken just before BeginConnect so the reported duration covers the whole
					// asynchronous connect.
					_startTime = DateTime.UtcNow;
					_sensor.BeginConnect(connectionSettings, OnConnectCompleted);
				}
				catch (Exception ex)
				{
					_status.SetOperationFail("Connect sensor", ex);
				}
			}
		}

		/// <summary>
		/// The callback may run on a worker thread, so it is rescheduled with the non-blocking
		/// BeginInvoke; once the control is disposed it skips that step and calls EndConnect on the
		/// current thread.
		/// </summary>
		private void OnConnectCompleted(IAsyncResult asyncResult)
		{
			if (InvokeRequired && !IsDisposed)
			{
				BeginInvoke(new AsyncCallback(OnConnectCompleted), new object[] { asyncResult });
				return;
			}
			try
			{
				_sensor.EndConnect(asyncResult);
				// F2 gives two decimals, so a connect of 1.234 s is shown as "Connect succeeded in
				// 1.23sec".
				TimeSpan duration = (DateTime.UtcNow - _startTime);
				_status.SetStatusText(String.Format("Connect succeeded in {0:F2}sec", duration.TotalSeconds));
			}
			catch (Exception ex)
			{
				_status.SetOperationFail("Connect sensor", ex);
			}
		}

		/// <summary>
		/// Only starts the cancellation; its result is reported by OnStopConnectCompleted.
		/// </summary>
		private void OnStopConnect(object sender, EventArgs e)
		{
			_status.SetOperationBegin("Cancel connect");
			_sensor.BeginCancelConnect(OnStopConnectCompleted);
		}

		/// <summary>
		/// Moves to the UI thread like the other completion callbacks, but without the IsDisposed
		/// check.
		/// </summary>
		private void OnStopConnectCompleted(IAsyncResult asyncResult)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AsyncCallback(OnStopConnectCompleted), new object[] { asyncResult });
				return;
			}
			try
			{
				_sensor.EndCancelConnect(asyncResult);
                _status.SetOperationSuccess("Cancel connect");
			}
			catch (Exception ex)
			{
				_status.SetOperationFail("Cancel Connection", ex);
			}
		}

		/// <summary>
		/// The timestamp is taken before BeginDisconnect so the completion callback can report the
		/// elapsed time.
		/// </summary>
		private void OnDisconnect(object sender, EventArgs e)
		{
			_startTime = DateTime.UtcNow;
			_status.SetOperationBegin("Disconnect Sensor");

			// PowerOff is used whenever the combo box is hidden; otherwise the selected item is
			// unboxed, so the bound items must be DisconnectMode values.
			DisconnectMode mode = DisconnectMode.PowerOff;
			if (_comboBoxDisconnectMode.Visible)
			{
				mode = (DisconnectMode)_comboBoxDisconnectMode.SelectedItem;
			}

			_sensor.BeginDisconnect(mode, OnDisconnectCompleted);
		}

		/// <summary>
		/// Uses the same thread hop and timing report as OnConnectCompleted, for the disconnect.
		/// </summary>
		private void OnDisconnectCompleted(IAsyncResult asyncResult)
		{
			if (InvokeRequired && !IsDisposed)
			{
				BeginInvoke(new AsyncCallback(OnDisconnectCompleted), new object[] { asyncResult });
				return;
			}
			try
			{
				_sensor.EndDisconnect(asyncResult);
				TimeSpan duration = (DateTime.UtcNow - _startTime);
				_status.SetStatusText(string.Format("Disconnect succeeded in {0:F2}sec", duration.TotalSeconds));
			}
			catch (Exception ex)
			{
				_status.SetOperationFail("Disconnect sensor", ex);
			}
		}
		
		private readonly ISensor _sensor;
		private readonly IStatusDisplay _status;
		/// <summary>
		/// Written by OnConnect and OnDisconnect and read by their completion callbacks; both
		/// operations share this one field.
		/// </summary>
		private DateTime _startTime;

		#region Component Designer code

		private System.ComponentModel.IContainer components;
		private Button _btnConnect;
		private Button _btnStopConnect;
		private ListView _lvParameters;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button _btnDisconnect;
		private ComboBox _comboBoxDisconnectMode;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_btnConnect = new Button();
			_btnStopConnect = new Button();
			_lvParameters = new ListView();
			columnHeader1 = new ColumnHeader();
			columnHeader2 = new ColumnHeader();
			_btnDisconnect = new Button();
			_comboBoxDisconnectMode = new ComboBox();
			SuspendLayout();
			// 
			// _btnConnect
			// 
			_btnConnect.Location = new System.Drawing.Point(12, 17);
			_btnConnect.Name = "_btnConnect";
			_btnConnect.Size = new System.Drawing.Size(75, 23);
			_btnConnect.TabIndex = 0;
			_btnConnect.Text = "Connect...";
			_btnConnect.UseVisualStyleBackColor = true;
			_btnConnect.Click += OnConnect;
			// 
			// _btnStopConnect
			// 
			_btnStopConnect.Location = new System.Drawing.Point(93, 17);
			_btnStopConnect.Name = "_btnStopConnect";
			_btnStopConnect.Size = new System.Drawing.Size(75, 23);
			_btnStopConnect.TabIndex = 1;
			_btnStopConnect.Text = "Stop";
			_btnStopConnect.UseVisualStyleBackColor = true;
			_btnStopConnect.Click += OnStopConnect;
			// 
			// _lvParameters
			// 
			_lvParameters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			_lvParameters.Columns.AddRange(new[] {
            columnHeader1,
            columnHeader2});
			_lvParameters.FullRowSelect = true;
			_lvParameters.GridLines = true;
			_lvParameters.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			_lvParameters.Location = new System.Drawing.Point(12, 46);
			_lvParameters.Name = "_lvParameters";
			_lvParameters.Size = new System.Drawing.Size(365, 233);
			_lvParameters.TabIndex = 3;
			_lvParameters.UseCompatibleStateImageBehavior = false;
			_lvParameters.View = View.Details;
			// 
			// columnHeader1
			// 
			columnHeader1.Text = "Connection Parameters";
			columnHeader1.Width = 139;
			// 
			// columnHeader2
			// 
			columnHeader2.Text = "Value";
			columnHeader2.Width = 160;
			// 
			// _btnDisconnect
			// 
			_btnDisconnect.Location = new System.Drawing.Point(174, 17);
			_btnDisconnect.Name = "_btnDisconnect";
			_btnDisconnect.Size = new System.Drawing.Size(75, 23);
			_btnDisconnect.TabIndex = 4;
			_btnDisconnect.Text = "Disconnect";
			_btnDisconnect.UseVisualStyleBackColor = true;
			_btnDisconnect.Click += OnDisconnect;
			// 
			// _comboBoxDisconnectMode
			// 
			_comboBoxDisconnectMode.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxDisconnectMode.FormattingEnabled = true;
			_comboBoxDisconnectMode.Location = new System.Drawing.Point(256, 18);
			_comboBoxDisconnectMode.Name = "_comboBoxDisconnectMode";
			_comboBoxDisconnectMode.Size = new System.Drawing.Size(121, 21);
			_comboBoxDisconnectMode.TabIndex = 5;
			// 
			// UCSensor
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_comboBoxDisconnectMode);
			Controls.Add(_btnDisconnect);
			Controls.Add(_lvParameters);
			Controls.Add(_btnStopConnect);
			Controls.Add(_btnConnect);
			Name = "UCSensor";
			Size = new System.Drawing.Size(391, 298);
			ResumeLayout(false);
		}

		#endregion
	}
}
