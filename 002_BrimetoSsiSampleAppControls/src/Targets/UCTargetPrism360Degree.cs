/*
 * Extends the advanced prism target editor with a target size field and a target lock mode list
 * for a 360-degree prism. The base constructor runs first and supplies Target, which two
 * properties reinterpret as the size and 360-degree interfaces. The constructor loads both inputs
 * from them, and the change handlers write edits straight back.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.SampleApp.Controls.Targets
{
    internal partial class UCTargetPrism360Degree : UCTargetPrismAdvanced
    {
        #region Constructors
        public UCTargetPrism360Degree()
            : this(null, false)
        {
        }

        public UCTargetPrism360Degree(IPrism360DegreeTarget prism360DegreeTarget, bool readOnly) : base(prism360DegreeTarget, readOnly)
        {
            InitializeComponent();

            if (PrismWithSize != null)
            {
                // The Value setter throws if the size lies outside the spin box's Minimum and
                // Maximum; setting it also raises ValueChanged, which writes the same size back.
                _nudTargetSize.Value = (decimal)PrismWithSize.TargetSize;
            }

            _nudTargetSize.Enabled = !readOnly;
            _cbTargetLockMode.Enabled = !readOnly;

            // A null Target casts to null, so with the parameterless constructor both checks skip
            // and the lock mode list stays empty.
            if (Prism360Degree != null)
            {
                foreach (var lockMode in Prism360Degree.ListSupportedTargetLockModes())
                {
                    _cbTargetLockMode.Items.Add(lockMode);
                }

                _cbTargetLockMode.SelectedItem = Prism360Degree.TargetLockMode;
            }

        }
        #endregion

        #region Private Properties
        /// <summary>
        /// Target cast to the prism with size interface
        /// </summary>
        private IPrismWithSizeTarget PrismWithSize
        {
            get { return (IPrismWithSizeTarget)Target; }
        }
        /// <summary>
        /// Target cast to the 360Degree prism interface
        /// </summary>
        private IPrism360DegreeTarget Prism360Degree
        {
            get { return (IPrism360DegreeTarget)Target; }
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// New target size has been set, update the target size
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _nudTargetSize_ValueChanged(object sender, EventArgs e)
        {
            PrismWithSize.TargetSize = (double)_nudTargetSize.Value;
        }


        private void _cbTargetLockMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Prism360Degree.TargetLockMode = (Prism360DegreeTargetLockMode)_cbTargetLockMode.SelectedItem;
        }
        #endregion
    }
}
