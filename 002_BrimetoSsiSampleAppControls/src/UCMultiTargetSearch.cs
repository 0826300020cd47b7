/*
 * Binds the multi-target search panel to its interface through UCBase and lays it out empty at a
 * fixed size; the base keeps status and interface for derived code.
 */
using Brimeto.Ssi.Interfaces.TotalStation.Search;

namespace Brimeto.Ssi.SampleApp.Controls
{
    class UCMultiTargetSearchBase : UCBase<ISsiMultiTargetSearch>
    {
        public UCMultiTargetSearchBase()
        {
        }

        protected UCMultiTargetSearchBase(IStatusDisplay status, ISsiMultiTargetSearch multiTargetSearch) : base(status, multiTargetSearch)
        {
        }
    }

    /// <summary>
    /// Panel of the multi-target search. The interface offers nothing to call yet, so the panel is
    /// empty.
    /// </summary>
    class UCMultiTargetSearch : UCMultiTargetSearchBase
    {
        public UCMultiTargetSearch(IStatusDisplay status, ISsiMultiTargetSearch multiTargetSearch)
            : base(status, multiTargetSearch)
        {
            // Runs after the base constructor, so status and interface are already stored when the
            // layout is set.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCMultiTargetSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCMultiTargetSearch";
            this.Size = new System.Drawing.Size(378, 442);
            this.ResumeLayout(false);
        }
    }
}
