/*
 * Specializes the survey-log session panel for a static single session. The session and status
 * display go to the base constructor, which builds the shared layout and subscribes to updates,
 * and this class also keeps the session typed as IStaticSingleSurveyLogSession.
 */
using System.Windows.Forms;
using Brimeto.Ssi.Components.Controls;
using Brimeto.Ssi.Core.Translation;
using Brimeto.Ssi.Interfaces.Gnss.DataLog;
using Brimeto.Ssi.Interfaces.Gnss;

namespace Brimeto.Ssi.SampleApp.Controls.DataLog
{
    public class UCStaticSingleSession : UCSurveyLogSession
    {        
        private readonly IStaticSingleSurveyLogSession _surveyLogSession;
        private System.ComponentModel.IContainer components;
        private Label label3;

        public UCStaticSingleSession() //For designer
        {
            InitializeComponent();
        }

        public UCStaticSingleSession(IStaticSingleSurveyLogSession surveyLogSession, IStatusDisplay status) : base(surveyLogSession, status)
        {
            _surveyLogSession = surveyLogSession;
            // The base constructor has already run its own layout setup by now, so the size set
            // here (432 by 421) replaces the base's 441 by 413.
            InitializeComponent();
        }        

        #region Windows Form Designer generated code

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
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Logging LogDuration:";
            // 
            // UCStaticSingleSession
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCStaticSingleSession";
            this.Size = new System.Drawing.Size(432, 421);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
