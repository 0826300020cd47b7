/*
 * Lists the logged sessions in a details list view with one row per session. Reading is
 * asynchronous: it starts at construction and on Refresh, and the completion callback moves itself
 * to the UI thread, where assigning SessionList rebuilds the rows. Delete finds the selected row's
 * session by name, starts an asynchronous delete and, on success, reads the list again. Progress
 * and failures go to the status display held by the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Controls;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Gnss.DataLog;
using Brimeto.Ssi.Interfaces.Gnss.SessionInfo;
using Antenna = Brimeto.Ssi.Interfaces.Gnss.Antenna;

namespace Brimeto.Ssi.SampleApp.Controls
{
	class UCSessionInfo : UCSessionInfoBase
	{
		/// <summary>
		/// Set only by the constructor that takes the interface; the parameterless constructor
		/// leaves it null.
		/// </summary>
		private readonly ISsiSessionInfo _sessionInfo;
		private SessionListContainer _sessionList;
		private ListViewColumnSorter listViewColumnSorter;
		/// <summary>
		/// Guards SessionList: it is replaced in the read callback and searched during delete.
		/// </summary>
		private object _lockSessionlist;
		private IContainer components;
		private ListView sessionListView;
		private ColumnHeader sessionName;
		private ColumnHeader startDate;
		private ColumnHeader loggingTime;
		private Panel panel1;
		private Button buttonReadSessionList;
		private Button buttonDelete;
		private ColumnHeader elevationMask;
		private ColumnHeader antennaHeight;
		private ColumnHeader antennaMethod;
		private ColumnHeader antennaID;
		private ColumnHeader epochInterval;
		private ColumnHeader antennaSN;

		public UCSessionInfo()
		{
			_lockSessionlist = new object();
			InitializeComponent();
		}

		public UCSessionInfo(IStatusDisplay statusDisplay, ISsiSessionInfo sessionInfo)
			: base(statusDisplay, sessionInfo)
		{
			_sessionInfo = sessionInfo;
			_lockSessionlist = new object();
			InitializeComponent();
			// Starts reading the session list as soon as the control is built.
			ReadSessions();
			
			listViewColumnSorter = new FileListViewSorter();
			sessionListView.ListViewItemSorter = listViewColumnSorter;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		private SessionListContainer SessionList
		{
			get { return _sessionList; }
			// Assigning is the only step needed to refresh the rows, because the setter
			// repopulates the view.
			set
			{
				_sessionList = value;
				PopulateSessionListView();
			}
		}

		/// <summary>
		/// Rebuilds every row. Each GetLogInfo call selects one kind of info by LoggingInfoType,
		/// and the strings are added in the same order as the columns in InitializeComponent.
		/// </summary>
		private void PopulateSessionListView()
		{
			sessionListView.Items.Clear();

			foreach (var file in SessionList.SessionInfo)
			{
				string name = file.GetLogInfo<ILogSessionName>(LoggingInfoType.SessionName).Name;
				// The start time uses a fixed day.month.year hour:minute:second pattern whatever
				// the culture, while the other numbers use the current culture.
				var sessionStart = file.GetLogInfo<ILogStartTime>(LoggingInfoType.LogStartTime).StartTime.ToString(@"dd.MM.yyyy HH:mm:ss");
				var loggingTime = file.GetLogInfo<ILogTime>(LoggingInfoType.LoggingTime).Time.ToString(CultureInfo.CurrentCulture);
				var epochInterval = file.GetLogInfo<ILogInterval>(LoggingInfoType.EpochInterval).Interval.ToString(CultureInfo.CurrentCulture);
				var elevationMask = file.GetLogInfo<ILogElevationMask>(LoggingInfoType.ElevationMask).ElevationMask.ToString();
				var heightMeasurement = file.GetLogInfo<ILogAntennaHeight>(LoggingInfoType.AntennaHeight).HeightConfiguration.AntennaHeight.ToString(CultureInfo.CurrentCulture);
				var heightMethod = file.GetLogInfo<ILogAntennaHeight>(LoggingInfoType.AntennaHeight).HeightConfiguration.MeasurementMethod.ToString();
				string antennaID;
				string antennaSN;

				// Internal antennas are cast to IAntennaInternal, and every other type is treated
				// as external.
				if (file.GetLogInfo<ILogAntenna>(LoggingInfoType.Antenna).Antenna.Type == Antenna.AntennaType.Internal)
				{
					var antenna =
						(Antenna.IAntennaInternal)file.GetLogInfo<ILogAntenna>(LoggingInfoType.Antenna).Antenna;
					antennaID = antenna.ID.ToString();
					antennaSN = antenna.SerialNumber;
				}
				else
				{
					var antenna =
						(Antenna.IAntennaExternal)file.GetLogInfo<ILogAntenna>(LoggingInfoType.Antenna).Antenna;
					antennaID = antenna.ID.ToString();
					antennaSN = antenna.SerialNumber;
				}

				sessionListView.Items.Add(new ListViewItem(new[]
				{
					name,
					sessionStart,
					loggingTime,
					epochInterval,
					elevationMask,
					heightMeasurement,
					heightMethod,
					antennaID,
					antennaSN
				}));
			}
		}
		
		private void ButtonReadFileListClick(object sender, EventArgs e)
		{
			ReadSessions();
		}

		private void ReadSessions()
		{
			_Status.SetOperationBegin("Reading session list");
			_sessionInfo.BeginReadSessionList(OnReadSessionListCompleted);
		}

		private void OnReadSessionListCompleted(IAsyncResult ar)
		{
			// The callback can arrive on a worker thread. BeginInvoke re-posts the same callback
			// to the UI thread, where InvokeRequired is false.
			if (InvokeRequired)
			{
				BeginInvoke(new AsyncCallback(OnReadSessionListCompleted), ar);
				return;
			}

			lock (_lockSessionlist)
			{
				try
				{
					// EndReadSessionList rethrows a failed read; the catch then leaves the
					// previous list in place.
					SessionList = _sessionInfo.EndReadSessionList(ar);
					_Status.SetOperationSuccess("Reading session list");
				}
				catch (Exception ex)
				{
					_Status.SetOperationFail("Reading file list", ex);
				}
			}
		}

		private void ButtonDeleteClick(object sender, EventArgs e)
		{
			lock (_lockSessionlist)
			{
				// MultiSelect is off, so at most one row is selected, and its Text is the Name
				// column.
				if (sessionListView.SelectedIndices.Count == 0)
				{
					_Status.SetStatusText("No session selected");
					return;
				}

				// Matches by name, so when two sessions share a name, the first one in the list is
				// deleted.
				ILogInfoContainer logInfo = SessionList.SessionInfo.FirstOrDefault(p => p.GetLogInfo<ILogSessionName>(LoggingInfoType.SessionName).Name == sessionListView.SelectedItems[0].Text);
				if (logInfo == null)
				{
					_Status.SetStatusText("No session selected");
					return;
				}

				_Status.SetOperationBegin("Delete session");
				_sessionInfo.BeginDeleteSession(logInfo.GetLogInfo<ILogSessionName>(LoggingInfoType.SessionName),
					OnDeleteSessionCompleted);
			}
		}

		private void OnDeleteSessionCompleted(IAsyncResult ar)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AsyncCallback(OnDeleteSessionCompleted), ar);
				return;
			}

			try
			{
				_sessionInfo.EndDeleteSession(ar);
				_Status.SetOperationSuccess("Delete session");
				// Re-reading after success removes the deleted row; on failure the rows stay as
				// they are.
				ReadSessions();
			}
			catch (Exception ex)
			{
				_Status.SetOperationFail("Delete session", ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.sessionListView = new System.Windows.Forms.ListView();
			this.sessionName = new System.Windows.Forms.ColumnHeader();
			this.startDate = new System.Windows.Forms.ColumnHeader();
			this.loggingTime = new System.Windows.Forms.ColumnHeader();
			this.epochInterval = new System.Windows.Forms.ColumnHeader();
			this.elevationMask = new System.Windows.Forms.ColumnHeader();
			this.antennaHeight = new System.Windows.Forms.ColumnHeader();
			this.antennaMethod = new System.Windows.Forms.ColumnHeader();
			this.antennaID = new System.Windows.Forms.ColumnHeader();
			this.antennaSN = new System.Windows.Forms.ColumnHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonReadSessionList = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// sessionListView
			// 
			this.sessionListView.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			this.sessionListView.AutoArrange = false;
			this.sessionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sessionName,
            this.startDate,
            this.loggingTime,
            this.epochInterval,
            this.elevationMask,
            this.antennaHeight,
            this.antennaMethod,
            this.antennaID,
            this.antennaSN});
			this.sessionListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sessionListView.FullRowSelect = true;
			this.sessionListView.Location = new System.Drawing.Point(0, 0);
			this.sessionListView.MultiSelect = false;
			this.sessionListView.Name = "sessionListView";
			this.sessionListView.Size = new System.Drawing.Size(481, 242);
			this.sessionListView.TabIndex = 0;
			this.sessionListView.UseCompatibleStateImageBehavior = false;
			this.sessionListView.View = System.Windows.Forms.View.Details;
			// 
			// sessionName
			// 
			this.sessionName.Text = "Name";
			this.sessionName.Width = 79;
			// 
			// startDate
			// 
			this.startDate.Text = "Start";
			this.startDate.Width = 85;
			// 
			// loggingTime
			// 
			this.loggingTime.Text = "Time";
			this.loggingTime.Width = 81;
			// 
			// epochInterval
			// 
			this.epochInterval.Text = "Interval";
			// 
			// elevationMask
			// 
			this.elevationMask.Text = "Elevation mask";
			this.elevationMask.Width = 72;
			// 
			// antennaHeight
			// 
			this.antennaHeight.Text = "Height";
			// 
			// antennaMethod
			// 
			this.antennaMethod.Text = "Method";
			// 
			// antennaID
			// 
			this.antennaID.Text = "ID";
			// 
			// antennaSN
			// 
			this.antennaSN.Text = "SN";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonReadSessionList);
			this.panel1.Controls.Add(this.buttonDelete);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 242);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(481, 68);
			this.panel1.TabIndex = 1;
			// 
			// buttonReadSessionList
			// 
			this.buttonReadSessionList.Location = new System.Drawing.Point(3, 6);
			this.buttonReadSessionList.Name = "buttonReadSessionList";
			this.buttonReadSessionList.Size = new System.Drawing.Size(75, 23);
			this.buttonReadSessionList.TabIndex = 4;
			this.buttonReadSessionList.Text = "Refresh";
			this.buttonReadSessionList.UseVisualStyleBackColor = true;
			this.buttonReadSessionList.Click += new System.EventHandler(this.ButtonReadFileListClick);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(381, 6);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(75, 23);
			this.buttonDelete.TabIndex = 3;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.ButtonDeleteClick);
			// 
			// UCSessionInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.sessionListView);
			this.Controls.Add(this.panel1);
			this.Name = "UCSessionInfo";
			this.Size = new System.Drawing.Size(481, 310);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
