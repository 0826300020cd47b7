using System.Drawing;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Scanner;

namespace Brimeto.Ssi.SampleApp.Controls.Scanner
{
    /// <summary>
    /// Binds UCBase to ISsiScanner so that UCScanBasic derives from a non-generic type.
    /// </summary>
    internal class UCScanBasicBase : UCBase<ISsiScanner>
    {
        public UCScanBasicBase()
        {
        }

        protected UCScanBasicBase(IStatusDisplay status, ISsiScanner scanner)
            : base(status, scanner)
        {
        }
    }

    /// <summary>
    /// Panel of the scanner interface, which offers no operation to the application.
    /// </summary>
    internal class UCScanBasic : UCScanBasicBase
    {
        public UCScanBasic(IStatusDisplay status, ISsiScanner scanner)
            : base(status, scanner)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // UCScanBasic
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "UCScanBasic";
            Size = new Size(254, 82);
            ResumeLayout(false);
        }
    }
}
