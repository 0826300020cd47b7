/*
 * Lets the user enter turn-to angles in a child editor and start an asynchronous turn with the
 * Turn button. A click reads the parameter from the editor, reports the start on the status
 * display and calls BeginTurnTo. The completion callback calls EndTurnTo and reports either
 * success or the exception as a failure. InitializeComponent must run before SetServo, because it
 * creates the editor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Servo;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Panel for the servo: the turn-to parameter editor and a Turn button that turns the
    /// instrument to the entered angles.
    /// </summary>
    internal class UCServoTotalStation : UCServoTotalStationBase
    {
        private const string TurnOperation = "Turning instrument";
        private IContainer components;
        private UCTurnToParameter _turnToParameter;
        private Button _btnTurn;

        public UCServoTotalStation(IStatusDisplay status, ISsiServo servo)
            : base(status, servo)
        {
            InitializeComponent();
            // Called once only: each call appends the supported kinds to the editor's list.
            _turnToParameter.SetServo(servo);
        }

        private void BtnTurnOnClick(object sender, EventArgs e)
        {
            ITurnToParameter parameter;
            try
            {
                parameter = _turnToParameter.GetParameter();
            }
            catch (InvalidOperationException ex)
            {
                // An InvalidOperationException from the editor is reported as a failed turn, and
                // no turn is started.
                _Status.SetOperationFail(TurnOperation, ex);
                return;
            }

            // Null means the editor has already shown why the input does not parse.
            if (parameter == null)
            {
                return;
            }

            // The begin message is shown before the turn starts, so a completion that arrives
            // quickly still follows it on the status display.
            _Status.SetOperationBegin(TurnOperation);
            _Interface.BeginTurnTo(parameter, OnTurnToCompleted);
        }

        /// <summary>
        /// Touches only the status display, so it does not marshal to the UI thread.
        /// </summary>
        private void OnTurnToCompleted(IAsyncResult asyncResult)
        {
            try
            {
                // Any exception from EndTurnTo is caught below and reported as a failed turn
                // rather than escaping the callback.
                _Interface.EndTurnTo(asyncResult);
                _Status.SetOperationSuccess(TurnOperation);
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail(TurnOperation, ex);
            }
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
            this._turnToParameter = new Brimeto.Ssi.SampleApp.Controls.UCTurnToParameter();
            this._btnTurn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _turnToParameter
            // 
            this._turnToParameter.Location = new System.Drawing.Point(3, 3);
            this._turnToParameter.Name = "_turnToParameter";
            this._turnToParameter.Size = new System.Drawing.Size(244, 201);
            this._turnToParameter.TabIndex = 0;
            // 
            // _btnTurn
            // 
            this._btnTurn.Location = new System.Drawing.Point(253, 6);
            this._btnTurn.Name = "_btnTurn";
            this._btnTurn.Size = new System.Drawing.Size(75, 23);
            this._btnTurn.TabIndex = 1;
            this._btnTurn.Text = "Turn";
            this._btnTurn.UseVisualStyleBackColor = true;
            this._btnTurn.Click += new System.EventHandler(this.BtnTurnOnClick);
            // 
            // UCServoTotalStation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btnTurn);
            this.Controls.Add(this._turnToParameter);
            this.Name = "UCServoTotalStation";
            this.Size = new System.Drawing.Size(334, 210);
            this.ResumeLayout(false);
        }
    }
}
