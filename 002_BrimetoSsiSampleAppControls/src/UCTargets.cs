/*
 * Lets the user pick a target type, fill in a new target of that type in a generated editor, and
 * send it to the device asynchronously. OnLoad fills the type list from the types the interface
 * reports as supported and hands the interface to the current-target control. Choosing a type
 * creates a fresh target and its editor. The Set button checks the editor and starts
 * BeginSetTarget, and the completion callback reports the outcome through the status display.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.SampleApp.Controls.Targets;

namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCTargets : UCTargetsBase
    {
        /// <summary>
        /// Target created for the chosen type; the editor in the panel edits this object, and it is
        /// what gets sent on Set.
        /// </summary>
        private ITarget _newTarget;
        private ITargetUC _targetUC;

        public UCTargets(IStatusDisplay status, ISsiTargets targets)
            : base(status, targets)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _cbTargetTypes.ValueMember = "Name";
            // Items are TargetType objects, and ValueMember points at their Name property.
            foreach (TargetType type in _Interface.ListSupportedTargetTypes())
            {
                _cbTargetTypes.Items.Add(type);
            }

            // Setting SelectedItem raises SelectedIndexChanged, so OnTargetTypeChanged builds an
            // editor for the current target's type when that type matches a listed item.
            if (_cbTargetTypes.Items.Count > 0 && _Interface.GetTarget() != null)
            {
                _cbTargetTypes.SelectedItem = _Interface.GetTarget().TargetType;
            }

            _CurrentTarget.SetTargets(_Interface);
        }

        private void OnTargetTypeChanged(object sender, EventArgs e)
        {
            TargetType type = (TargetType)_cbTargetTypes.SelectedItem;
            _newTarget = _Interface.CreateTarget(type);

            Control ctrl = TargetControlFactory.CreateTargetControl(_newTarget, false);
            // The panel holds one editor at a time; _newTarget and _targetUC always refer to the
            // editor just added, and the previous editor is disposed.
            var previous = _PanelNewTarget.Controls.Cast<Control>().ToList();
            _PanelNewTarget.Controls.Clear();
            previous.ForEach(control => control.Dispose());
            _PanelNewTarget.Controls.Add(ctrl);
            // The cast assumes every control the factory returns implements ITargetUC.
            _targetUC = (ITargetUC)ctrl;
        }

        void OnSetTarget(object sender, EventArgs e)
        {
            // _targetUC is null until a type has been chosen, so pressing Set before that shows
            // the error instead of sending anything.
            if ((_targetUC == null) || (!_targetUC.IsValid))
            {
                MessageBox.Show(this, "Target settings invalid or incomplete.", "Target Settings",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (_newTarget != null)
            {
                _Status.SetOperationBegin("Setting target");
                _Interface.BeginSetTarget(_newTarget, OnSetTargetCompleted);
            }
        }

        void OnSetTargetCompleted(IAsyncResult asyncResult)
        {
            try
            {
                // Failures of the asynchronous set are reported as an operation failure instead of
                // escaping the callback.
                _Interface.EndSetTarget(asyncResult);
                _Status.SetOperationSuccess("Set Target");
            }
            catch (Exception exc)
            {
                _Status.SetOperationFail("Set Target", exc);
            }
        }

    }
}
