namespace nfp
{
    partial class listaentidades
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(listaentidades));
            this.myGrid1 = new DraleZo.myGrid();
            this.myButton1 = new DraleZo.myButton();
            this.myLabel1 = new DraleZo.myLabel();
            this.myTextBox1 = new DraleZo.myTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.myGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // myGrid1
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Cyan;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.myGrid1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.myGrid1.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.myGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.myGrid1.Location = new System.Drawing.Point(4, 38);
            this.myGrid1.Name = "myGrid1";
            this.myGrid1.Size = new System.Drawing.Size(621, 464);
            this.myGrid1.TabIndex = 1;
            this.myGrid1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.myGrid1_CellDoubleClick);
            this.myGrid1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myGrid1_CellFormatting);
            this.myGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myGrid1_KeyDown);
            // 
            // myButton1
            // 
            this.myButton1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(534, 506);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(92, 32);
            this.myButton1.TabIndex = 2;
            this.myButton1.Text = "&Saida";
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel1.ForeColor = System.Drawing.Color.Blue;
            this.myLabel1.Location = new System.Drawing.Point(1, 11);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(43, 14);
            this.myLabel1.TabIndex = 2;
            this.myLabel1.Text = "Nome:";
            // 
            // myTextBox1
            // 
            this.myTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myTextBox1.Location = new System.Drawing.Point(41, 6);
            this.myTextBox1.MascaraEntrada = "";
            this.myTextBox1.MaxLenght = 0;
            this.myTextBox1.MeuTexto = "";
            this.myTextBox1.MyTipo = DraleZo.myTextBox.Tipo.Nenhum;
            this.myTextBox1.Name = "myTextBox1";
            this.myTextBox1.PromptChar = ' ';
            this.myTextBox1.Size = new System.Drawing.Size(584, 24);
            this.myTextBox1.TabIndex = 0;
            this.myTextBox1.TextChanged += new System.EventHandler(this.myTextBox1_TextChanged);
            // 
            // listaentidades
            // 
            this.ClientSize = new System.Drawing.Size(629, 544);
            this.Controls.Add(this.myTextBox1);
            this.Controls.Add(this.myLabel1);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.myGrid1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "listaentidades";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listaentidades_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.myGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DraleZo.myGrid myGrid1;
        private DraleZo.myButton myButton1;
        private DraleZo.myLabel myLabel1;
        private DraleZo.myTextBox myTextBox1;
    }
}
