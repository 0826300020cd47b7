/*
 * Shows the type of the current target and a control built for it, kept in step with a targets
 * source. SetTargets must be called once with a non-null source: it subscribes to TargetChanged
 * and shows the current target at once. Later changes may arrive on another thread and are passed
 * to the UI thread before the panel is rebuilt, and Dispose unsubscribes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.SampleApp.Controls.Targets;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal partial class UCCurrentTarget : UserControl
    {
        private ISsiTargets _targets;

        public UCCurrentTarget() {
            InitializeComponent();
        }

        /// <summary>
        /// A null source is ignored and leaves the control unbound; a second non-null call throws.
        /// </summary>
        public void SetTargets(ISsiTargets targets) {
            if (targets == null) {
                return;
            }

            if (_targets != null) {
                throw new InvalidOperationException("You cannot set the targets twice.");
            }

            _targets = targets;
            _targets.TargetChanged += OnTargetChanged;
            
            // Shows the present target without waiting for the first change event.
            SetCurrentTarget(_targets.GetTarget());
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (_targets != null) {
                    // Removes the handler so the targets source stops calling into this disposed
                    // control.
                    _targets.TargetChanged -= OnTargetChanged;
                }

                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void SetCurrentTarget(ITarget target) {
            if (target == null) {
                return;
            }

            _tbCurrentTargetType.Text = target.TargetType.ToString();

            // Drops and disposes the previous target control before adding the one for the new
            // target.
            var previous = _PanelCurrentTarget.Controls.Cast<Control>().ToList();
            _PanelCurrentTarget.Controls.Clear();
            previous.ForEach(control => control.Dispose());

            Control targetControl = TargetControlFactory.CreateTargetControl(target, true);
            targetControl.Dock = DockStyle.Fill;
            targetControl.Visible = true;
            _PanelCurrentTarget.Controls.Add(targetControl);
        }

        private void OnTargetChanged(object sender, TargetChangedEventArgs e) {
            if (InvokeRequired) {
                // Invoke waits until the UI thread has run this handler again, where
                // InvokeRequired is false.
                Invoke(new EventHandler<TargetChangedEventArgs>(OnTargetChanged), new object[] {sender, e});
                return;
            }
            SetCurrentTarget(e.Target);
        }
    }
}
