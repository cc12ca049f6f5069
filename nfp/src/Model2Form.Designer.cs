namespace nfp {
    partial class Model2Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(nfp.Model2Form));
            this.myGrid1 = new DraleZo.myGrid();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.localizarArquivosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatórioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.protocoloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultaProtocoloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sobreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myButton2 = new DraleZo.myButton();
            this.myButton1 = new DraleZo.myButton();
            this.myLabel1 = new DraleZo.myLabel();
            this.myButton3 = new DraleZo.myButton();
            this.myButton4 = new DraleZo.myButton();
            this.proto1 = new nfp.proto();
            ((System.ComponentModel.ISupportInitialize)(this.myGrid1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proto1)).BeginInit();
            this.SuspendLayout();
            // 
            // myGrid1
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Cyan;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.myGrid1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.myGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myGrid1.BackgroundColor = System.Drawing.Color.LightBlue;
            this.myGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.myGrid1.Location = new System.Drawing.Point(6, 36);
            this.myGrid1.Name = "myGrid1";
            this.myGrid1.Size = new System.Drawing.Size(1045, 350);
            this.myGrid1.TabIndex = 0;
            this.myGrid1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.myGrid1_CellClick);
            this.myGrid1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myGrid1_CellEnter);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(6, 392);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(1045, 162);
            this.textBox1.TabIndex = 12;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.localizarArquivosToolStripMenuItem,
            this.relatórioToolStripMenuItem,
            this.consultaProtocoloToolStripMenuItem,
            this.ajudaToolStripMenuItem,
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1058, 24);
            this.menuStrip1.TabIndex = 13;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // localizarArquivosToolStripMenuItem
            // 
            this.localizarArquivosToolStripMenuItem.Name = "localizarArquivosToolStripMenuItem";
            this.localizarArquivosToolStripMenuItem.Size = new System.Drawing.Size(115, 20);
            this.localizarArquivosToolStripMenuItem.Text = "Localizar Arquivos";
            this.localizarArquivosToolStripMenuItem.Click += new System.EventHandler(this.localizarArquivosToolStripMenuItem_Click);
            // 
            // relatórioToolStripMenuItem
            // 
            this.relatórioToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.protocoloToolStripMenuItem});
            this.relatórioToolStripMenuItem.Name = "relatórioToolStripMenuItem";
            this.relatórioToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.relatórioToolStripMenuItem.Text = "Relatório";
            // 
            // protocoloToolStripMenuItem
            // 
            this.protocoloToolStripMenuItem.Name = "protocoloToolStripMenuItem";
            this.protocoloToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.protocoloToolStripMenuItem.Text = "Protocolos";
            this.protocoloToolStripMenuItem.Click += new System.EventHandler(this.protocoloToolStripMenuItem_Click);
            // 
            // consultaProtocoloToolStripMenuItem
            // 
            this.consultaProtocoloToolStripMenuItem.Name = "consultaProtocoloToolStripMenuItem";
            this.consultaProtocoloToolStripMenuItem.Size = new System.Drawing.Size(121, 20);
            this.consultaProtocoloToolStripMenuItem.Text = "Consulta Protocolo";
            this.consultaProtocoloToolStripMenuItem.Click += new System.EventHandler(this.consultaProtocoloToolStripMenuItem_Click);
            // 
            // ajudaToolStripMenuItem
            // 
            this.ajudaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sobreToolStripMenuItem});
            this.ajudaToolStripMenuItem.Name = "ajudaToolStripMenuItem";
            this.ajudaToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.ajudaToolStripMenuItem.Text = "Ajuda";
            // 
            // sobreToolStripMenuItem
            // 
            this.sobreToolStripMenuItem.Name = "sobreToolStripMenuItem";
            this.sobreToolStripMenuItem.Size = new System.Drawing.Size(104, 22);
            this.sobreToolStripMenuItem.Text = "Sobre";
            this.sobreToolStripMenuItem.Click += new System.EventHandler(this.sobreToolStripMenuItem_Click);
            // 
            // consultaSiteSecretariaDaFazendaToolStripMenuItem
            // 
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem.ForeColor = System.Drawing.Color.Yellow;
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem.Name = "consultaSiteSecretariaDaFazendaToolStripMenuItem";
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem.Size = new System.Drawing.Size(204, 20);
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem.Text = "Consulta Site Secretaria da Fazenda";
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem.Click += new System.EventHandler(this.consultaSiteSecretariaDaFazendaToolStripMenuItem_Click);
            // 
            // myButton2
            // 
            this.myButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton2.ForeColor = System.Drawing.Color.Blue;
            this.myButton2.Location = new System.Drawing.Point(932, 561);
            this.myButton2.Name = "myButton2";
            this.myButton2.Size = new System.Drawing.Size(121, 33);
            this.myButton2.TabIndex = 14;
            this.myButton2.Text = "&Sair";
            this.myButton2.UseVisualStyleBackColor = true;
            this.myButton2.Click += new System.EventHandler(this.myButton2_Click);
            // 
            // myButton1
            // 
            this.myButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.myButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(5, 561);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(117, 33);
            this.myButton1.TabIndex = 15;
            this.myButton1.Text = "Enviar Arquivos";
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // myLabel1
            // 
            this.myLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.myLabel1.AutoSize = true;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myLabel1.ForeColor = System.Drawing.Color.Blue;
            this.myLabel1.Location = new System.Drawing.Point(434, 570);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(0, 17);
            this.myLabel1.TabIndex = 16;
            // 
            // myButton3
            // 
            this.myButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.myButton3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton3.ForeColor = System.Drawing.Color.Blue;
            this.myButton3.Location = new System.Drawing.Point(122, 561);
            this.myButton3.Name = "myButton3";
            this.myButton3.Size = new System.Drawing.Size(117, 33);
            this.myButton3.TabIndex = 17;
            this.myButton3.Text = "Limpar";
            this.myButton3.UseVisualStyleBackColor = true;
            this.myButton3.Click += new System.EventHandler(this.myButton3_Click);
            // 
            // myButton4
            // 
            this.myButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.myButton4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton4.ForeColor = System.Drawing.Color.Blue;
            this.myButton4.Location = new System.Drawing.Point(239, 561);
            this.myButton4.Name = "myButton4";
            this.myButton4.Size = new System.Drawing.Size(117, 33);
            this.myButton4.TabIndex = 18;
            this.myButton4.Text = "Imprimir";
            this.myButton4.UseVisualStyleBackColor = true;
            this.myButton4.Click += new System.EventHandler(this.myButton4_Click);
            // 
            // proto1
            // 
            this.proto1.DataSetName = "proto";
            this.proto1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // Model2Form
            // 
            this.ClientSize = new System.Drawing.Size(1058, 606);
            this.Controls.Add(this.myButton4);
            this.Controls.Add(this.myButton3);
            this.Controls.Add(this.myLabel1);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.myButton2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.myGrid1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = false;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Model2Form";
            this.Text = "Enviar Arquivo Modelo 2 (Consumidor)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Model2Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.myGrid1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proto1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
