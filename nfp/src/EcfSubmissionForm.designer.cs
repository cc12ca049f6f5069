namespace nfp
{
    partial class EcfSubmissionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EcfSubmissionForm));
            this.myButton1 = new DraleZo.myButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.myLabel8 = new DraleZo.myLabel();
            this.myButton4 = new DraleZo.myButton();
            this.myTextBox5 = new DraleZo.myTextBox();
            this.myLabel7 = new DraleZo.myLabel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.myLabel6 = new DraleZo.myLabel();
            this.myTextBox4 = new DraleZo.myTextBox();
            this.myLabel5 = new DraleZo.myLabel();
            this.myTextBox3 = new DraleZo.myTextBox();
            this.myGrid1 = new DraleZo.myGrid();
            this.myLabel3 = new DraleZo.myLabel();
            this.myTextBox2 = new DraleZo.myTextBox();
            this.myLabel2 = new DraleZo.myLabel();
            this.myButton3 = new DraleZo.myButton();
            this.myButton2 = new DraleZo.myButton();
            this.myTextBox1 = new DraleZo.myTextBox();
            this.myLabel1 = new DraleZo.myLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.localizarArquivosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contabilistaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.empresasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.saidaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.escolherEmpresaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatórioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.protocolosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultaProtocoloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sobreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.proto1 = new nfp.proto();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGrid1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proto1)).BeginInit();
            this.SuspendLayout();
            // 
            // myButton1
            // 
            this.myButton1.Font = new System.Drawing.Font("Tahoma", 11F);
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(3, 503);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(214, 30);
            this.myButton1.TabIndex = 0;
            this.myButton1.Text = "myButton1";
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Cornsilk;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.myLabel8);
            this.panel1.Controls.Add(this.myButton4);
            this.panel1.Controls.Add(this.myTextBox5);
            this.panel1.Controls.Add(this.myLabel7);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.myLabel6);
            this.panel1.Controls.Add(this.myTextBox4);
            this.panel1.Controls.Add(this.myLabel5);
            this.panel1.Controls.Add(this.myTextBox3);
            this.panel1.Controls.Add(this.myGrid1);
            this.panel1.Controls.Add(this.myLabel3);
            this.panel1.Controls.Add(this.myTextBox2);
            this.panel1.Controls.Add(this.myLabel2);
            this.panel1.Controls.Add(this.myButton3);
            this.panel1.Controls.Add(this.myButton2);
            this.panel1.Controls.Add(this.myTextBox1);
            this.panel1.Controls.Add(this.myLabel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1074, 627);
            this.panel1.TabIndex = 1;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(173, 9);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(66, 18);
            this.checkBox1.TabIndex = 16;
            this.checkBox1.Text = "Retificar";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // myLabel8
            // 
            this.myLabel8.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.myLabel8.AutoSize = true;
            this.myLabel8.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myLabel8.ForeColor = System.Drawing.Color.Black;
            this.myLabel8.Location = new System.Drawing.Point(245, 597);
            this.myLabel8.Name = "myLabel8";
            this.myLabel8.Size = new System.Drawing.Size(0, 17);
            this.myLabel8.TabIndex = 15;
            // 
            // myButton4
            // 
            this.myButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.myButton4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton4.ForeColor = System.Drawing.Color.Blue;
            this.myButton4.Location = new System.Drawing.Point(101, 588);
            this.myButton4.Name = "myButton4";
            this.myButton4.Size = new System.Drawing.Size(98, 33);
            this.myButton4.TabIndex = 14;
            this.myButton4.Text = "Imprimir";
            this.myButton4.UseVisualStyleBackColor = true;
            this.myButton4.Click += new System.EventHandler(this.myButton4_Click);
            // 
            // myTextBox5
            // 
            this.myTextBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myTextBox5.ForeColor = System.Drawing.Color.Red;
            this.myTextBox5.Location = new System.Drawing.Point(268, 6);
            this.myTextBox5.MascaraEntrada = "";
            this.myTextBox5.MaxLenght = ((uint)(0u));
            this.myTextBox5.MeuTexto = "";
            this.myTextBox5.MyTipo = DraleZo.myTextBox.Tipo.Normal;
            this.myTextBox5.Name = "myTextBox5";
            this.myTextBox5.PromptChar = ' ';
            this.myTextBox5.Size = new System.Drawing.Size(135, 21);
            this.myTextBox5.TabIndex = 13;
            this.myTextBox5.TextChanged += new System.EventHandler(this.myTextBox5_TextChanged);
            // 
            // myLabel7
            // 
            this.myLabel7.AutoSize = true;
            this.myLabel7.Font = new System.Drawing.Font("Arial", 8F);
            this.myLabel7.ForeColor = System.Drawing.Color.Blue;
            this.myLabel7.Location = new System.Drawing.Point(236, 10);
            this.myLabel7.Name = "myLabel7";
            this.myLabel7.Size = new System.Drawing.Size(35, 14);
            this.myLabel7.TabIndex = 12;
            this.myLabel7.Text = "CNPJ:";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(6, 436);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(1060, 145);
            this.textBox1.TabIndex = 11;
            // 
            // myLabel6
            // 
            this.myLabel6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.myLabel6.AutoSize = true;
            this.myLabel6.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myLabel6.ForeColor = System.Drawing.Color.Black;
            this.myLabel6.Location = new System.Drawing.Point(399, 597);
            this.myLabel6.Name = "myLabel6";
            this.myLabel6.Size = new System.Drawing.Size(0, 17);
            this.myLabel6.TabIndex = 10;
            // 
            // myTextBox4
            // 
            this.myTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myTextBox4.ForeColor = System.Drawing.Color.Red;
            this.myTextBox4.Location = new System.Drawing.Point(48, 6);
            this.myTextBox4.MascaraEntrada = "";
            this.myTextBox4.MaxLenght = ((uint)(0u));
            this.myTextBox4.MeuTexto = "";
            this.myTextBox4.MyTipo = DraleZo.myTextBox.Tipo.Normal;
            this.myTextBox4.Name = "myTextBox4";
            this.myTextBox4.PromptChar = ' ';
            this.myTextBox4.Size = new System.Drawing.Size(120, 21);
            this.myTextBox4.TabIndex = 9;
            // 
            // myLabel5
            // 
            this.myLabel5.AutoSize = true;
            this.myLabel5.Font = new System.Drawing.Font("Arial", 8F);
            this.myLabel5.ForeColor = System.Drawing.Color.Blue;
            this.myLabel5.Location = new System.Drawing.Point(2, 8);
            this.myLabel5.Name = "myLabel5";
            this.myLabel5.Size = new System.Drawing.Size(48, 14);
            this.myLabel5.TabIndex = 8;
            this.myLabel5.Text = "Arquivo:";
            // 
            // myTextBox3
            // 
            this.myTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myTextBox3.ForeColor = System.Drawing.Color.Red;
            this.myTextBox3.Location = new System.Drawing.Point(768, 6);
            this.myTextBox3.MascaraEntrada = "";
            this.myTextBox3.MaxLenght = ((uint)(0u));
            this.myTextBox3.MeuTexto = "";
            this.myTextBox3.MyTipo = DraleZo.myTextBox.Tipo.Normal;
            this.myTextBox3.Name = "myTextBox3";
            this.myTextBox3.PromptChar = ' ';
            this.myTextBox3.Size = new System.Drawing.Size(133, 21);
            this.myTextBox3.TabIndex = 7;
            this.myTextBox3.TextChanged += new System.EventHandler(this.myTextBox3_TextChanged);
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
            this.myGrid1.BackgroundColor = System.Drawing.Color.Azure;
            this.myGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Cyan;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.InfoText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myGrid1.DefaultCellStyle = dataGridViewCellStyle2;
            this.myGrid1.Location = new System.Drawing.Point(5, 33);
            this.myGrid1.Name = "myGrid1";
            this.myGrid1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.myGrid1.RowHeadersWidth = 30;
            this.myGrid1.Size = new System.Drawing.Size(1061, 398);
            this.myGrid1.TabIndex = 3;
            this.myGrid1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.myGrid1_CellClick);
            this.myGrid1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myGrid1_CellEnter);
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.Font = new System.Drawing.Font("Arial", 8F);
            this.myLabel3.ForeColor = System.Drawing.Color.Blue;
            this.myLabel3.Location = new System.Drawing.Point(724, 9);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(47, 14);
            this.myLabel3.TabIndex = 6;
            this.myLabel3.Text = "Usuário:";
            // 
            // myTextBox2
            // 
            this.myTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myTextBox2.ForeColor = System.Drawing.Color.Red;
            this.myTextBox2.Location = new System.Drawing.Point(960, 6);
            this.myTextBox2.MascaraEntrada = "";
            this.myTextBox2.MaxLenght = ((uint)(0u));
            this.myTextBox2.MeuTexto = "";
            this.myTextBox2.MyTipo = DraleZo.myTextBox.Tipo.Normal;
            this.myTextBox2.Name = "myTextBox2";
            this.myTextBox2.PromptChar = ' ';
            this.myTextBox2.Size = new System.Drawing.Size(107, 21);
            this.myTextBox2.TabIndex = 5;
            this.myTextBox2.TextChanged += new System.EventHandler(this.myTextBox2_TextChanged);
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.Font = new System.Drawing.Font("Arial", 8F);
            this.myLabel2.ForeColor = System.Drawing.Color.Blue;
            this.myLabel2.Location = new System.Drawing.Point(907, 9);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(56, 14);
            this.myLabel2.TabIndex = 4;
            this.myLabel2.Text = "Categoria:";
            // 
            // myButton3
            // 
            this.myButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.myButton3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton3.ForeColor = System.Drawing.Color.Blue;
            this.myButton3.Location = new System.Drawing.Point(4, 588);
            this.myButton3.Name = "myButton3";
            this.myButton3.Size = new System.Drawing.Size(98, 33);
            this.myButton3.TabIndex = 3;
            this.myButton3.Text = "Limpar Dados";
            this.myButton3.UseVisualStyleBackColor = true;
            this.myButton3.Click += new System.EventHandler(this.myButton3_Click);
            // 
            // myButton2
            // 
            this.myButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton2.ForeColor = System.Drawing.Color.Blue;
            this.myButton2.Location = new System.Drawing.Point(970, 588);
            this.myButton2.Name = "myButton2";
            this.myButton2.Size = new System.Drawing.Size(98, 33);
            this.myButton2.TabIndex = 2;
            this.myButton2.Text = "&Sair";
            this.myButton2.UseVisualStyleBackColor = true;
            this.myButton2.Click += new System.EventHandler(this.myButton2_Click);
            // 
            // myTextBox1
            // 
            this.myTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myTextBox1.ForeColor = System.Drawing.Color.Red;
            this.myTextBox1.Location = new System.Drawing.Point(454, 6);
            this.myTextBox1.MascaraEntrada = "";
            this.myTextBox1.MaxLenght = ((uint)(0u));
            this.myTextBox1.MeuTexto = "";
            this.myTextBox1.MyTipo = DraleZo.myTextBox.Tipo.Normal;
            this.myTextBox1.Name = "myTextBox1";
            this.myTextBox1.PromptChar = ' ';
            this.myTextBox1.Size = new System.Drawing.Size(268, 21);
            this.myTextBox1.TabIndex = 1;
            this.myTextBox1.TextChanged += new System.EventHandler(this.myTextBox1_TextChanged);
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.Font = new System.Drawing.Font("Arial", 8F);
            this.myLabel1.ForeColor = System.Drawing.Color.Blue;
            this.myLabel1.Location = new System.Drawing.Point(404, 9);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(52, 14);
            this.myLabel1.TabIndex = 0;
            this.myLabel1.Text = "Empresa:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.localizarArquivosToolStripMenuItem,
            this.cadastrosToolStripMenuItem,
            this.escolherEmpresaToolStripMenuItem,
            this.relatórioToolStripMenuItem,
            this.consultaProtocoloToolStripMenuItem,
            this.ajudaToolStripMenuItem,
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1074, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // localizarArquivosToolStripMenuItem
            // 
            this.localizarArquivosToolStripMenuItem.Name = "localizarArquivosToolStripMenuItem";
            this.localizarArquivosToolStripMenuItem.Size = new System.Drawing.Size(123, 20);
            this.localizarArquivosToolStripMenuItem.Text = "&Localizar Arquivo(s)";
            this.localizarArquivosToolStripMenuItem.Click += new System.EventHandler(this.localizarArquivosToolStripMenuItem_Click);
            // 
            // cadastrosToolStripMenuItem
            // 
            this.cadastrosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contabilistaToolStripMenuItem,
            this.empresasToolStripMenuItem,
            this.toolStripMenuItem1,
            this.saidaToolStripMenuItem});
            this.cadastrosToolStripMenuItem.Name = "cadastrosToolStripMenuItem";
            this.cadastrosToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.cadastrosToolStripMenuItem.Text = "&Cadastros";
            // 
            // contabilistaToolStripMenuItem
            // 
            this.contabilistaToolStripMenuItem.Name = "contabilistaToolStripMenuItem";
            this.contabilistaToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.contabilistaToolStripMenuItem.Text = "Contabilista";
            this.contabilistaToolStripMenuItem.Click += new System.EventHandler(this.contabilistaToolStripMenuItem_Click);
            // 
            // empresasToolStripMenuItem
            // 
            this.empresasToolStripMenuItem.Name = "empresasToolStripMenuItem";
            this.empresasToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.empresasToolStripMenuItem.Text = "Empresas";
            this.empresasToolStripMenuItem.Click += new System.EventHandler(this.empresasToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(134, 6);
            // 
            // saidaToolStripMenuItem
            // 
            this.saidaToolStripMenuItem.Name = "saidaToolStripMenuItem";
            this.saidaToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.saidaToolStripMenuItem.Text = "Saida";
            this.saidaToolStripMenuItem.Click += new System.EventHandler(this.saidaToolStripMenuItem_Click);
            // 
            // escolherEmpresaToolStripMenuItem
            // 
            this.escolherEmpresaToolStripMenuItem.Name = "escolherEmpresaToolStripMenuItem";
            this.escolherEmpresaToolStripMenuItem.Size = new System.Drawing.Size(111, 20);
            this.escolherEmpresaToolStripMenuItem.Text = "&Escolher Empresa";
            this.escolherEmpresaToolStripMenuItem.Click += new System.EventHandler(this.escolherEmpresaToolStripMenuItem_Click);
            // 
            // relatórioToolStripMenuItem
            // 
            this.relatórioToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.protocolosToolStripMenuItem});
            this.relatórioToolStripMenuItem.Name = "relatórioToolStripMenuItem";
            this.relatórioToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.relatórioToolStripMenuItem.Text = "Relatório";
            // 
            // protocolosToolStripMenuItem
            // 
            this.protocolosToolStripMenuItem.Name = "protocolosToolStripMenuItem";
            this.protocolosToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.protocolosToolStripMenuItem.Text = "Protocolos";
            this.protocolosToolStripMenuItem.Click += new System.EventHandler(this.protocolosToolStripMenuItem_Click);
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
            // proto1
            // 
            this.proto1.DataSetName = "proto";
            this.proto1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // EcfSubmissionForm
            // 
            this.ClientSize = new System.Drawing.Size(1074, 651);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = false;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "EcfSubmissionForm";
            this.Text = "Enviar Arquivo ECF";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.EcfSubmissionForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGrid1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proto1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DraleZo.myButton myButton1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem localizarArquivosToolStripMenuItem;
        private DraleZo.myGrid myGrid1;
        private DraleZo.myTextBox myTextBox1;
        private DraleZo.myLabel myLabel1;
        private DraleZo.myButton myButton2;
        private System.Windows.Forms.ToolStripMenuItem cadastrosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem empresasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem escolherEmpresaToolStripMenuItem;
        private DraleZo.myButton myButton3;
        private DraleZo.myTextBox myTextBox2;
        private DraleZo.myLabel myLabel2;
        private System.Windows.Forms.ToolStripMenuItem contabilistaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saidaToolStripMenuItem;
        private DraleZo.myTextBox myTextBox3;
        private DraleZo.myLabel myLabel3;
        private System.Windows.Forms.Timer timer1;
        private DraleZo.myTextBox myTextBox4;
        private DraleZo.myLabel myLabel5;
        private DraleZo.myLabel myLabel6;
        private System.Windows.Forms.TextBox textBox1;
        private DraleZo.myTextBox myTextBox5;
        private DraleZo.myLabel myLabel7;
        private System.Windows.Forms.ToolStripMenuItem relatórioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem protocolosToolStripMenuItem;
        private DraleZo.myButton myButton4;
        private proto proto1;
        private DraleZo.myLabel myLabel8;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem consultaProtocoloToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ajudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sobreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultaSiteSecretariaDaFazendaToolStripMenuItem;
    }
}
