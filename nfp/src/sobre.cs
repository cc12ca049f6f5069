/*
 * About window: the constructor builds the layout, then writes the program title and the
 * assembly's version into the label, and the OK button closes the window.
 */
using System;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    /// <summary>
    /// About box: the program's name and version.
    /// </summary>
    public class sobre : myForm
    {
        private myLabel myLabel1;
        private myButton myButton1;

        public sobre()
        {
            InitializeComponent();
            this.myLabel1.Text = "NFP - Envio de Arquivos ECF, Modelo 1 e Modelo 2\nVersão " + typeof(sobre).Assembly.GetName().Version;
        }

        private void InitializeComponent()
        {
            this.myLabel1 = new DraleZo.myLabel();
            this.myButton1 = new DraleZo.myButton();
            this.SuspendLayout();
            // 
            // myLabel1
            // 
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myLabel1.Location = new System.Drawing.Point(12, 12);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(380, 60);
            this.myLabel1.TabIndex = 0;
            // 
            // myButton1
            // 
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(307, 80);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(85, 32);
            this.myButton1.TabIndex = 1;
            this.myButton1.Text = "&OK";
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // sobre
            // 
            this.ClientSize = new System.Drawing.Size(404, 120);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.myLabel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "sobre";
            this.Text = "Sobre";
            this.ResumeLayout(false);
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
