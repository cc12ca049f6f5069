/*
 * A form that opens maximized around a public Crystal Reports viewer docked to fill it.
 */
using DraleZo;

namespace nfp
{
    /// <summary>
    /// Print preview of a report: the viewer fills the window.
    /// </summary>
    public class preview : myForm
    {
        public CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

        public preview()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.TabIndex = 0;
            // 
            // preview
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "preview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
