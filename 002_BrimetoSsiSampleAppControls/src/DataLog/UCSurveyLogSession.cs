/*
 * Shows the live status of a survey-log session in a two-column Name/Value list. The public
 * constructor stores the session, builds the controls and then subscribes to the session's
 * LogInfoUpdate event, and each update rebuilds the list from whichever info items the event's
 * container holds. OnLoad writes the session type into a read-only text box once, and Dispose
 * unsubscribes before releasing components. The protected parameterless constructor leaves the
 * session null, so OnLoad and Dispose both check it before use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Controls;
using Brimeto.Ssi.Core.Translation;
using Brimeto.Ssi.Interfaces.Gnss;
using Brimeto.Ssi.Interfaces.Gnss.DataLog;

namespace Brimeto.Ssi.SampleApp.Controls.DataLog
{
    public class UCSurveyLogSession : UserControl
    {
        #region private members

        /// <summary>
        /// Null when the designer constructor is used, which is why OnLoad and Dispose test it
        /// before touching it.
        /// </summary>
        private readonly ISurveyLogSession _surveyLogSession;
        /// <summary>
        /// Protected so derived panels can reach the status display; this class itself only stores
        /// it.
        /// </summary>
        protected readonly IStatusDisplay _Status;
        private System.ComponentModel.IContainer components;
        private ListView listViewLogInfo;
        private ColumnHeader name;
        private ColumnHeader value;
        private Label label1;
        private TextBox textBoxSurveyMode;

        #endregion
        
        public UCSurveyLogSession(ISurveyLogSession surveyLogSession, IStatusDisplay status)
        {
            _surveyLogSession = surveyLogSession;
            _Status = status;          
            // Building the controls before subscribing means listViewLogInfo already exists by the
            // time the handler can first run.
            InitializeComponent();

            // This subscription stays in place until Dispose removes it.
            _surveyLogSession.LogInfoUpdate +=
                SurveyLogSessionLogInfoUpdate;
        }

        /// <summary>
        /// Rebuilds the whole list on every update, adding rows only for info types the container
        /// reports and always in this fixed order. For example, a container holding only LogState
        /// and PointName yields exactly two rows, "Log State" then "Point Name".
        /// </summary>
        private void SurveyLogSessionLogInfoUpdate(object sender, LogInfoUpdateEventArgs e)
        {
            // Updates may be raised off the UI thread. BeginInvoke queues this same call on the
            // control's thread without waiting, and the early return stops the off-thread pass
            // from touching controls; the queued call then finds InvokeRequired false and does the
            // work.
            if (InvokeRequired)
            {                
                BeginInvoke(new EventHandler<LogInfoUpdateEventArgs>(SurveyLogSessionLogInfoUpdate), new object[] { sender, e });
                return;
            }

            // Clearing first makes rows for info types missing from this update disappear instead
            // of keeping old values.
            listViewLogInfo.Items.Clear();

            // Each block checks HasLogInfo before GetLogInfo for the same type and key, so only
            // items the container reports are read.
            if(e.LogInfoContainer.HasLogInfo<ILogState>(LoggingInfoType.LogState))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new []
                                                               {
                                                                   "Log State", e.LogInfoContainer.GetLogInfo<ILogState>(LoggingInfoType.LogState).LogActivityState.ToString(),
                                                               }));
            }

            if (e.LogInfoContainer.HasLogInfo<ILogPointName>(LoggingInfoType.PointName))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Point Name", e.LogInfoContainer.GetLogInfo<ILogPointName>(LoggingInfoType.PointName).Name,
                                                               }));
            }

            // One antenna-height item produces two rows, height and measurement method, both read
            // from its HeightConfiguration.
            if (e.LogInfoContainer.HasLogInfo<ILogAntennaHeight>(LoggingInfoType.AntennaHeight))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Antenna Height",
                                                                   e.LogInfoContainer.GetLogInfo<ILogAntennaHeight>(LoggingInfoType.AntennaHeight).
                                                                       HeightConfiguration.AntennaHeight.ToString(),
                                                               }));

                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Measurement Method",
                                                                   e.LogInfoContainer.GetLogInfo<ILogAntennaHeight>(LoggingInfoType.AntennaHeight).
                                                                       HeightConfiguration.
                                                                       MeasurementMethod.ToString(),
                                                               }));
            }

            if (e.LogInfoContainer.HasLogInfo<ILogSessionState>(LoggingInfoType.SessionState))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Session State",
                                                                   e.LogInfoContainer.GetLogInfo<ILogSessionState>(LoggingInfoType.SessionState).SessionState.ToString()
                                                               }));
            }

            if (e.LogInfoContainer.HasLogInfo<ILogSurveyMode>(LoggingInfoType.SurveyMode))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Survey Mode",
                                                                   e.LogInfoContainer.GetLogInfo<ILogSurveyMode>(LoggingInfoType.SurveyMode).SurveyMode.ToString()
                                                               }));
            }

            if (e.LogInfoContainer.HasLogInfo<ILogSurveyType>(LoggingInfoType.SurveyType))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Survey Type",
                                                                   e.LogInfoContainer.GetLogInfo<ILogSurveyType>(LoggingInfoType.SurveyType).SurveyType.ToString()
                                                               }));
            }

            // Only the receiver file's name is shown, not any other file details.
            if (e.LogInfoContainer.HasLogInfo<ILogFileInfo>(LoggingInfoType.LogFileInfo))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Log File",
                                                                   e.LogInfoContainer.GetLogInfo<ILogFileInfo>(LoggingInfoType.LogFileInfo).ReceiverFileInfo.FileName
                                                               }));                
            }

            if (e.LogInfoContainer.HasLogInfo<ILogStartTime>(LoggingInfoType.LogStartTime))
            {
                // Times and counts from here on are formatted with the current culture, so their
                // text follows the user's regional settings.
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Start Time",
                                                                   e.LogInfoContainer.GetLogInfo<ILogStartTime>(LoggingInfoType.LogStartTime).StartTime.ToString(System.Globalization.CultureInfo.CurrentCulture)
                                                               }));
            }

            if (e.LogInfoContainer.HasLogInfo<ILogStaticEpochs>(LoggingInfoType.StaticEpochs))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Static Epochs", 
                                                                   e.LogInfoContainer.GetLogInfo<ILogStaticEpochs>(LoggingInfoType.StaticEpochs).Epochs.ToString(System.Globalization.CultureInfo.CurrentCulture)
                                                               }));
            }

            if (e.LogInfoContainer.HasLogInfo<ILogTime>(LoggingInfoType.LoggingTime))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Logging Time", 
                                                                   e.LogInfoContainer.GetLogInfo<ILogTime>(LoggingInfoType.LoggingTime).Time.ToString(System.Globalization.CultureInfo.CurrentCulture)
                                                               }));
            }

            // One fast-static item produces three rows, taken from its Time4SV, Time5SV and
            // Time6SV values in that order.
            if (e.LogInfoContainer.HasLogInfo<ILogTimeFastStatic>(LoggingInfoType.LoggingTimeFastStatic))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Logging Time SV4",
                                                                   e.LogInfoContainer.GetLogInfo<ILogTimeFastStatic>(LoggingInfoType.LoggingTimeFastStatic).Time4SV.ToString(System.Globalization.CultureInfo.CurrentCulture)
                                                               }));

                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Logging Time SV5",
                                                                   e.LogInfoContainer.GetLogInfo<ILogTimeFastStatic>(LoggingInfoType.LoggingTimeFastStatic).Time5SV.ToString(System.Globalization.CultureInfo.CurrentCulture)
                                                               }));

                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Logging Time SV6",
                                                                   e.LogInfoContainer.GetLogInfo<ILogTimeFastStatic>(LoggingInfoType.LoggingTimeFastStatic).Time6SV.ToString(System.Globalization.CultureInfo.CurrentCulture)
                                                               }));
            }

            if (e.LogInfoContainer.HasLogInfo<ILogTimeToGo>(LoggingInfoType.LogTimeToGo))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Time To Go",
                                                                   e.LogInfoContainer.GetLogInfo<ILogTimeToGo>(LoggingInfoType.LogTimeToGo).Time.ToString(System.Globalization.CultureInfo.CurrentCulture)
                                                               }));
            }

            if (e.LogInfoContainer.HasLogInfo<ILogSurveyMotionState>(LoggingInfoType.SurveyMotionState))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Survey Motion State",
                                                                   e.LogInfoContainer.GetLogInfo<ILogSurveyMotionState>(LoggingInfoType.SurveyMotionState).SurveyMotionState.ToString()
                                                               }));
            }

            // Shown as the raw byte count with no unit conversion.
            if (e.LogInfoContainer.HasLogInfo<IAvailableMemory>(LoggingInfoType.AvailableMemory))
            {
                listViewLogInfo.Items.Add(new ListViewItem(new[]
                                                               {
                                                                   "Available Memory",
                                                                   e.LogInfoContainer.GetLogInfo<IAvailableMemory>(LoggingInfoType.AvailableMemory).Bytes.ToString(System.Globalization.CultureInfo.CurrentCulture)
                                                               }));
            }
        }

        /// <summary>
        /// Leaves the session and status display null; only the controls are built.
        /// </summary>
        protected UCSurveyLogSession() //For designer
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calling base.OnLoad first lets the Load event fire before this method's own work.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Under the designer constructor there is no session to read, so the text box stays
            // empty.
            if (_surveyLogSession == null)
            {
                return;
            }

            // Set once at load; later updates change only the list, never this box.
            textBoxSurveyMode.Text = _surveyLogSession.SurveyLogSessionType.ToString();            
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching stops the session, which outlives this panel, from calling into it once
            // it is disposed.
            if (disposing && _surveyLogSession != null)
            {
                _surveyLogSession.LogInfoUpdate -= SurveyLogSessionLogInfoUpdate;
            }

            // components is null unless the designer added components needing disposal, hence the
            // check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Places the list below the top row at y=159. Details view is what shows the Name and
        /// Value columns, with each row's first string under Name and its second under Value.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewLogInfo = new System.Windows.Forms.ListView();
            this.name = new System.Windows.Forms.ColumnHeader();
            this.value = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSurveyMode = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // listViewLogInfo
            // 
            this.listViewLogInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.name,
            this.value});
            this.listViewLogInfo.Location = new System.Drawing.Point(3, 159);
            this.listViewLogInfo.Name = "listViewLogInfo";
            this.listViewLogInfo.Size = new System.Drawing.Size(435, 251);
            this.listViewLogInfo.TabIndex = 2;
            this.listViewLogInfo.UseCompatibleStateImageBehavior = false;
            this.listViewLogInfo.View = System.Windows.Forms.View.Details;
            // 
            // name
            // 
            this.name.Text = "Name";
            this.name.Width = 90;
            // 
            // value
            // 
            this.value.Text = "Value";
            this.value.Width = 130;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Survey Type:";
            // 
            // textBoxSurveyMode
            // 
            this.textBoxSurveyMode.Location = new System.Drawing.Point(82, 3);
            this.textBoxSurveyMode.Name = "textBoxSurveyMode";
            this.textBoxSurveyMode.ReadOnly = true;
            this.textBoxSurveyMode.Size = new System.Drawing.Size(139, 20);
            this.textBoxSurveyMode.TabIndex = 4;
            // 
            // UCSurveyLogSession
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.textBoxSurveyMode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listViewLogInfo);
            this.Name = "UCSurveyLogSession";
            this.Size = new System.Drawing.Size(441, 413);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
