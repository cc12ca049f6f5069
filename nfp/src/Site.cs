/*
 * A 1024 by 700 form whose docked browser goes, once built, to the address stored in the nfp_Site
 * application setting.
 */
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    /// <summary>
    /// Opens the state's site (setting nfp_Site) in a browser window.
    /// </summary>
    public class Site : myForm
    {
        private WebBrowser webBrowser1;

        public Site()
        {
            InitializeComponent();
            this.webBrowser1.Navigate(Properties.Settings.Default.nfp_Site);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.TabIndex = 0;
            // 
            // Site
            // 
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.webBrowser1);
            this.Name = "Site";
            this.Text = "Consulta Site Secretaria da Fazenda";
            this.ResumeLayout(false);
        }
    }
}
