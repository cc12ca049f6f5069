/*
 * A dialog that collects paths picked through an open-file dialog into bindl, which the grid
 * shows, and keeps them only when Enviar closes it. bindl is public so the chosen list is still
 * there after the form closes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    /// <summary>
    /// Lets the user pick the files to send. bindl holds one Arquivos per file chosen, and is
    /// empty when the user cancels.
    /// </summary>
    public class files : myForm
    {
        private myGrid myGrid1;
        private myButton myButton1;
        private myButton myButton2;
        private myButton myButton3;
        public BindingList<Arquivos> bindl = new BindingList<Arquivos>();
        private bool confirmado = false;

        public files()
        {
            InitializeComponent();
            myGrid1.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Width = 560;
            col.DataPropertyName = "LocalArquivo";
            col.HeaderText = "Arquivo";
            myGrid1.Columns.Add(col);
            // AutoGenerateColumns is off and the one column is added by hand, so only the full
            // path in LocalArquivo shows.
            myGrid1.DataSource = bindl;
        }

        private void InitializeComponent()
        {
            this.myGrid1 = new DraleZo.myGrid();
            this.myButton1 = new DraleZo.myButton();
            this.myButton2 = new DraleZo.myButton();
            this.myButton3 = new DraleZo.myButton();
            ((System.ComponentModel.ISupportInitialize)(this.myGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // myGrid1
            // 
            this.myGrid1.Location = new System.Drawing.Point(6, 6);
            this.myGrid1.Name = "myGrid1";
            this.myGrid1.ReadOnly = true;
            this.myGrid1.Size = new System.Drawing.Size(600, 300);
            this.myGrid1.TabIndex = 0;
            // 
            // myButton1
            // 
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(6, 312);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(110, 32);
            this.myButton1.TabIndex = 1;
            this.myButton1.Text = "&Localizar";
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // myButton2
            // 
            this.myButton2.ForeColor = System.Drawing.Color.Blue;
            this.myButton2.Location = new System.Drawing.Point(380, 312);
            this.myButton2.Name = "myButton2";
            this.myButton2.Size = new System.Drawing.Size(110, 32);
            this.myButton2.TabIndex = 2;
            this.myButton2.Text = "&Enviar";
            this.myButton2.Click += new System.EventHandler(this.myButton2_Click);
            // 
            // myButton3
            // 
            this.myButton3.ForeColor = System.Drawing.Color.Blue;
            this.myButton3.Location = new System.Drawing.Point(496, 312);
            this.myButton3.Name = "myButton3";
            this.myButton3.Size = new System.Drawing.Size(110, 32);
            this.myButton3.TabIndex = 3;
            this.myButton3.Text = "&Cancelar";
            this.myButton3.Click += new System.EventHandler(this.myButton3_Click);
            // 
            // files
            // 
            this.ClientSize = new System.Drawing.Size(612, 350);
            this.Controls.Add(this.myButton3);
            this.Controls.Add(this.myButton2);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.myGrid1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "files";
            this.Text = "Selecionar Arquivos";
            ((System.ComponentModel.ISupportInitialize)(this.myGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            OpenFileDialog form = new OpenFileDialog();
            form.Multiselect = true;
            // Each Localizar appends to the list, and no check for duplicates is made, so picking
            // a file twice lists it twice.
            if (form.ShowDialog() != DialogResult.OK) return;
            foreach (string arquivo in form.FileNames)
            {
                Arquivos arq = new Arquivos();
                arq.LocalArquivo = arquivo;
                // NomeArquivo keeps only the file name with its extension, without the folder.
                arq.NomeArquivo = new FileInfo(arquivo).Name;
                bindl.Add(arq);
            }
        }

        private void myButton2_Click(object sender, EventArgs e)
        {
            confirmado = true;
            this.Close();
        }

        private void myButton3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Leaving by Cancelar or the window's close box picks nothing.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The list is cleared before base.OnFormClosed raises FormClosed, so handlers of that
            // event already see it empty.
            if (!confirmado) bindl.Clear();
            base.OnFormClosed(e);
        }
    }
}
