/*
 * A read-only, scrolling, monospaced text box shows the string given to the constructor unchanged,
 * and Sair only closes the form.
 */
using System;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    /// <summary>
    /// Shows the problem text of a file (the reply or the rejected lines) as it was given.
    /// </summary>
    public class formproblemas : myForm
    {
        private TextBox textBox1;
        private myButton myButton1;

        public formproblemas(string problemas)
        {
            InitializeComponent();
            this.textBox1.Text = problemas;
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.myButton1 = new DraleZo.myButton();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Courier New", 9F);
            this.textBox1.Location = new System.Drawing.Point(6, 6);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(766, 330);
            this.textBox1.TabIndex = 0;
            // 
            // myButton1
            // 
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(687, 342);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(85, 32);
            this.myButton1.TabIndex = 1;
            this.myButton1.Text = "&Sair";
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // formproblemas
            // 
            this.ClientSize = new System.Drawing.Size(779, 380);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.textBox1);
            this.Name = "formproblemas";
            this.Text = "Problemas do Arquivo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
