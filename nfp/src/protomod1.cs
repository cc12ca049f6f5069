/*
 * Builds a window that checks, one by one, the status of each file listed by
 * arquivodb.RetornaArquivoMod1, using the remote ArquivoNF_Mod1.Consultar call. It shows progress
 * and results in a bound grid and a text box. When the window first appears, the grid columns are
 * set up, then the files are loaded into bind, then each file is queried in turn. Each parsed
 * reply is stored in listaConsulta by file Id, and that dictionary later feeds both the detail
 * text and the printed receipt. The current row is shared through ArquivoCorrente and Consulta.
 * PostgresConnection builds unopened Npgsql connections to a server address read from
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using DraleZo;

namespace nfp
{
    public class protomod1 : DraleZo.myForm
    {
        private DraleZo.myGrid myGrid1;
        private DraleZo.myButton myButton1;
        private System.Windows.Forms.TextBox textBox1;
        private DraleZo.myButton myButton2;
        private proto proto1;
        private DraleZo.myLabel myLabel1;

        StringBuilder sberro = new StringBuilder();
        /// <summary>
        /// The grid is bound to this list, and the handlers index it by grid row number, so they
        /// rely on rows matching list order. TrazerArquivos replaces the empty list created here.
        /// </summary>
        BindingList<Arquivos> bind = new BindingList<Arquivos>();
        /// <summary>
        /// Holds one reply per file Id. Dictionary.Add throws ArgumentException on a repeated key,
        /// so each Id can be queried only once per window instance.
        /// </summary>
        Dictionary<int, consulta> listaConsulta = new Dictionary<int, consulta>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The grid is anchored on all four sides, so it grows with the window while the buttons,
        /// label and text box stay at the bottom. The grid's cell events, both button clicks and
        /// Shown are wired here.
        /// </summary>
        private void InitializeComponent()
        {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(protomod1));
			this.myGrid1 = new DraleZo.myGrid();
			this.myButton1 = new DraleZo.myButton();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.myButton2 = new DraleZo.myButton();
			this.proto1 = new nfp.proto();
			this.myLabel1 = new DraleZo.myLabel();
			((System.ComponentModel.ISupportInitialize)(this.myGrid1)).BeginInit();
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
			this.myGrid1.BackgroundColor = System.Drawing.Color.Beige;
			this.myGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.myGrid1.Location = new System.Drawing.Point(7, 11);
			this.myGrid1.Name = "myGrid1";
			this.myGrid1.Size = new System.Drawing.Size(1044, 349);
			this.myGrid1.TabIndex = 0;
			this.myGrid1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.myGrid1_CellClick);
			this.myGrid1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myGrid1_CellEnter);
			// 
			// myButton1
			// 
			this.myButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.myButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myButton1.ForeColor = System.Drawing.Color.Black;
			this.myButton1.Location = new System.Drawing.Point(946, 531);
			this.myButton1.Name = "myButton1";
			this.myButton1.Size = new System.Drawing.Size(104, 32);
			this.myButton1.TabIndex = 1;
			this.myButton1.Text = "Saida";
			this.myButton1.UseVisualStyleBackColor = true;
			this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(8, 366);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(1040, 162);
			this.textBox1.TabIndex = 13;
			// 
			// myButton2
			// 
			this.myButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.myButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myButton2.ForeColor = System.Drawing.Color.Black;
			this.myButton2.Location = new System.Drawing.Point(7, 531);
			this.myButton2.Name = "myButton2";
			this.myButton2.Size = new System.Drawing.Size(104, 32);
			this.myButton2.TabIndex = 14;
			this.myButton2.Text = "Imprimir";
			this.myButton2.UseVisualStyleBackColor = true;
			this.myButton2.Click += new System.EventHandler(this.myButton2_Click);
			// 
			// proto1
			// 
			this.proto1.DataSetName = "proto";
			this.proto1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// myLabel1
			// 
			this.myLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.myLabel1.AutoSize = true;
			this.myLabel1.Font = new System.Drawing.Font("Tahoma", 10F);
			this.myLabel1.ForeColor = System.Drawing.Color.Blue;
			this.myLabel1.Location = new System.Drawing.Point(164, 540);
			this.myLabel1.Name = "myLabel1";
			this.myLabel1.Size = new System.Drawing.Size(0, 17);
			this.myLabel1.TabIndex = 15;
			// 
			// protomod1
			// 
			this.ClientSize = new System.Drawing.Size(1054, 566);
			this.Controls.Add(this.myLabel1);
			this.Controls.Add(this.myButton2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.myButton1);
			this.Controls.Add(this.myGrid1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "protomod1";
			this.Text = "Consulta Protocolos Modelo 1";
			this.Shown += new System.EventHandler(this.protomod1_Shown);
			((System.ComponentModel.ISupportInitialize)(this.myGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.proto1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        /// <summary>
        /// Only builds the layout. Loading and querying wait for the Shown event, so the window is
        /// already on screen when the blocking calls begin.
        /// </summary>
        public protomod1()
        {
            InitializeComponent();
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// With AutoGenerateColumns off, only the eight columns below appear, each bound by
        /// DataPropertyName to an Arquivos property.
        /// </summary>
        private void MontarGride()
        {
            myGrid1.AutoGenerateColumns = false;
            myGrid1.AllowUserToDeleteRows = false;
            myGrid1.DataSource = "";
            DataGridViewTextBoxColumn c0;


            c0 = new DataGridViewTextBoxColumn();
            c0.Width = 40;
            c0.DataPropertyName = "Item";
            c0.HeaderText = "Item";
            c0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            myGrid1.Columns.Add(c0);

            c0 = new DataGridViewTextBoxColumn();
            c0.Width = 50;
            c0.DataPropertyName = "TipoArq";
            c0.HeaderText = "Tipo";
            myGrid1.Columns.Add(c0);

            c0 = new DataGridViewTextBoxColumn();
            c0.Width = 270;
            c0.DataPropertyName = "NomeArquivo";
            c0.HeaderText = "Nome do Arquivo";
            myGrid1.Columns.Add(c0);

            c0 = new DataGridViewTextBoxColumn();
            c0.Width = 100;
            c0.DataPropertyName = "CNPJ";
            c0.HeaderText = "CNPJ";
            myGrid1.Columns.Add(c0);

            c0 = new DataGridViewTextBoxColumn();
            c0.Width = 150;
            c0.DataPropertyName = "numerolote";
            c0.HeaderText = "Lote";
            myGrid1.Columns.Add(c0);

            c0 = new DataGridViewTextBoxColumn();
            c0.Width = 80;
            c0.DataPropertyName = "TipoProc";
            c0.HeaderText = "Processo";
            c0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            myGrid1.Columns.Add(c0);

            DataGridViewLinkColumn c1 = new DataGridViewLinkColumn();
            c1.Width = 250;
            c1.HeaderText = "Mensagem";
            c1.DataPropertyName = "Problemas";
            // CellClick compares against this column name, so the two must stay the same.
            c1.Name = "problemas";
            myGrid1.Columns.Add(c1);

            c0 = new DataGridViewTextBoxColumn();
            c0.Width = 65;
            c0.HeaderText = "Tempo";
            c0.DataPropertyName = "Tempo";
            myGrid1.Columns.Add(c0);
        }

        private void TrazerArquivos()
        {
            arquivodb arq = new arquivodb();
            // Calling this a second time gives the grid a new list, but listaConsulta keeps its
            // old entries.
            bind = arq.RetornaArquivoMod1();
            myGrid1.DataSource = bind;
            bind.AllowNew = false;
            bind.AllowEdit = false;
            myGrid1.Refresh();
        }

        /// <summary>
        /// Runs on the UI thread with no message pumping, so the explicit Refresh calls are what
        /// repaint the window. For example, the third of ten files shows "Arquivo(s) 3/10". With
        /// zero rows the loop does nothing.
        /// </summary>
        private void FazerIntegracao()
        {
            for (int n = 0; n < bind.Count; n++)
            {
                myLabel1.Text = "Arquivo(s) " + (n + 1).ToString() + "/" + bind.Count.ToString();
                myLabel1.Refresh();
                // Moving the current cell raises CellEnter, which overwrites ArquivoCorrente. The
                // next line sets it again to the row being processed.
                myGrid1.CurrentCell = myGrid1.Rows[n].Cells[0];
                ArquivoCorrente = bind[n];
                RetornoModelo1();
                myGrid1.Refresh();
            }
        }

        private void protomod1_Shown(object sender, EventArgs e)
        {
            Refresh();
            // The order matters: columns must exist before binding, and rows must be bound before
            // FazerIntegracao indexes Rows[n].
            MontarGride();
            TrazerArquivos();
            FazerIntegracao();
        }

        /// <summary>
        /// Holds the parsed reply during a single RetornoModelo1 call and is reset to null at its
        /// end.
        /// </summary>
        private consulta Consulta = null;
        private Arquivos ArquivoCorrente = null;

        /// <summary>
        /// The state is set to Enviando on entry, so the Enviando check below always passes and the
        /// query always runs.
        /// </summary>
        private void RetornoModelo1()
        {
            ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Enviando;
            myGrid1.Refresh();

            System.DateTime DataIni = System.DateTime.Now;

            var cab = new nfp.nfp_1.Autenticacao();
            var arq = new nfp.nfp_1.ArquivoNF_Mod1();
            string sbretorno = "";
            byte categoria = 0;

            // Categoria 1 or 2 passes through unchanged, and any other value is sent as 0.
            if (ArquivoCorrente.Categoria == 1) categoria = 1;
            else if (ArquivoCorrente.Categoria == 2) categoria = 2;

            cab.CNPJ = ArquivoCorrente.CNPJ;
            cab.Usuario = ArquivoCorrente.Usuario;
            cab.Senha = ArquivoCorrente.Senha;
            cab.CategoriaUsuario = categoria;

            arq.Timeout = 600000;
            arq.AutenticacaoValue = cab;

            // Cleared first so that an error flag from an earlier query of this file does not
            // linger.
            ArquivoCorrente.ErrosNFe = 0;

            if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Enviando)
            {
                lerretornomod1 lre = new lerretornomod1();
                Int32 st = 0;

                try
                {
                    sbretorno = arq.Consultar(ArquivoCorrente.NumeroLote);
                    Consulta = lre.LerArquivoRetornoConsultaMOD1(sbretorno);
                    // A status that is not numeric throws here and falls into the catch below.
                    st = Convert.ToInt32(Consulta.Status);
                }
                catch
                {
                    // A failed call or a status that is not numeric leaves the file not received,
                    // so it is queried again next time; the loop goes on with the next file.
                    ArquivoCorrente.Problemas = "999 Problemas com a conexão com o Governo Estadual";
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                    myGrid1.Refresh();
                    return;
                }
                // Gives the reply the file's Id, which is used as the dictionary key and when the
                // reply is saved.
                Consulta.Id = ArquivoCorrente.Id;

                // For example, st 120 marks the file as having problems and sets ErrosNFe to 1. It
                // then reaches the database update and Salvar below, like every status except 103
                // and 105.
                if ((st == 106) || (st == 214) || (st == 215) || (st == 225) || (st == 120))
                {
                    ArquivoCorrente.Problemas = Consulta.Status + "  Arquivo com problema";
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                    ArquivoCorrente.ArquivoComProblema = Consulta.Problemas;
                    ArquivoCorrente.ErrosNFe = 1;
                    myGrid1.Refresh();
                }
                if (st == 104 || st == 124)
                {
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Processado;
                    ArquivoCorrente.Problemas = Consulta.Status + " " + Consulta.Alertas;

                    // Status 124 counts as processed but also carries problems. They are appended
                    // to sberro, kept on the file at the end of the call and then cleared, so it
                    // holds the text of one file only.
                    if (st == 124)
                    {
                        sberro.AppendLine(Consulta.Problemas);
                    }
                }
                // For 103 or 105 the file stays Enviando and nothing is written to the database,
                // but the reply is still cached and shown. A status not listed in any branch also
                // stays Enviando, yet is updated and saved.
                if (st == 103 || st == 105)
                {
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Enviando;
                    ArquivoCorrente.Problemas = Consulta.Status + " Em Processamento";
                }
                else
                {
                    arquivodb ard = new arquivodb();
                    ard.Atualizar(ArquivoCorrente);
                }
                listaConsulta.Add(ArquivoCorrente.Id, Consulta);
                MostrarRetorno(ArquivoCorrente.Id);

                if (st != 103 && st != 105)
                {
                    consultadb cdb = new consultadb();
                    cdb.Salvar(Consulta);
                }

            }

            Consulta = null;
            TimeSpan diferenca = System.DateTime.Now - DataIni;
            // For a call lasting 2.5 seconds, this gives "2.50 Seg", with the decimal separator of
            // the current culture.
            ArquivoCorrente.Tempo = diferenca.TotalSeconds.ToString("N2") + " Seg";

            // Only status 124 fills sberro, so this replaces the ArquivoComProblema text only in
            // that case.
            if (!string.IsNullOrEmpty(sberro.ToString()))
            {
                ArquivoCorrente.ArquivoComProblema = sberro.ToString();
                ArquivoCorrente.ErrosNFe = 1;
            }
            sberro.Remove(0, sberro.Length);
            Refresh();
        }

        /// <summary>
        /// If no reply is cached for the Id, because the file was not queried or its query failed,
        /// the text box keeps whatever it showed before.
        /// </summary>
        private void MostrarRetorno(int nid)
        {
            consulta cr = null;

            if (!listaConsulta.TryGetValue(nid, out cr))
            {
                cr = null;
            }
            if (cr == null) return;

            StringBuilder r = new StringBuilder();
            r.AppendLine("Arquivo................: " + cr.NomeArquivo);
            r.AppendLine("Número Protocolo.......: " + cr.Protocolo + " - Status: " + cr.Status + " - Alertas: " + cr.Alertas + " - Nr. Alertas: " + cr.NrAlertas);
            r.AppendLine("CNPJ Empresa...........: " + cr.CNPJ + " - Razão Social: " + cr.NomeEmpresa + " - Responsável: " + cr.Responsavel);
            r.AppendLine("Tipo Processamento.....: " + cr.TipoProc + " - Nome Arquivo: " + cr.NomeArquivo + " - Tamanho Arquivo: " + cr.Tamanho + " Hash: " + cr.Hash);
            r.AppendLine("Observações............: " + cr.Observacao + " - Data Recebimento: " + cr.DataRec + " - Data de Processamento: " + cr.DataPro);
            r.AppendLine("Tempo Processamento....: " + cr.Tempo + "- Data Inicial: " + cr.DataIni + " Data Final: " + cr.DataFin);
            r.AppendLine("NFs Enviadas...........: " + cr.NfsEnviadas + " NFs Processadas: " + cr.NfsProcessa + " NFs Rejeitadas: " + cr.NfsRejeitadas);
            r.AppendLine("Valor Total Informada..: " + cr.VlrTotalInf + " Valor Total Registrado: " + cr.VlrTotalReg);
            r.AppendLine("Problemas..............: " + cr.Problemas);

            textBox1.Text = r.ToString();
        }

        /// <summary>
        /// Indexes bind directly with the row number. Files whose Id is 0 skip the lookup.
        /// </summary>
        private void myGrid1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            ArquivoCorrente = bind[e.RowIndex];
            if (ArquivoCorrente.Id != 0) MostrarRetorno(ArquivoCorrente.Id);
        }

        private void myGrid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0) return;
            if (e.RowIndex < 0) return;
            ArquivoCorrente = bind[e.RowIndex];
            if (ArquivoCorrente == null) return;

            // The row colour is set only when a cell is clicked, and it stays set after that.
            if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Processado) myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
            if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Problemas) myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;

            if (myGrid1.Columns[e.ColumnIndex].Name == "problemas")
            {
                // Only files set to ErrosNFe = 1 by the problem statuses or by 124 open the
                // problem window. Other link cells do nothing.
                if (ArquivoCorrente.ErrosNFe != 0)
                {
                    formproblemas ff = new formproblemas(ArquivoCorrente.ArquivoComProblema);
                    ff.Show();
                }
            }
        }
		
        /// <summary>
        /// Clears the typed dataset, then fills its Cabeca, Empresa and Proto tables. Proto is
        /// filled only from replies cached in listaConsulta. The dataset is bound to the recibo
        /// report, which opens in a non-modal preview zoomed to 120 percent.
        /// </summary>
        private void myButton2_Click(object sender, EventArgs e)
        {
            proto1.Clear();
            montarrelatorio mr = new montarrelatorio();
            mr.MontarCabeca(proto1.Tables["Cabeca"], "RELATÓRIO ARQUIVO MOD 1", "");
            mr.MontarEmpresaMod1(proto1.Tables["Empresa"]);
            mr.MontarDadosReciboMod1(listaConsulta, proto1.Tables["Proto"]);

            recibo rr = new recibo();
            rr.SetDataSource(proto1);

            preview pp = new preview();
            pp.crystalReportViewer1.ReportSource = rr;
            pp.crystalReportViewer1.DisplayGroupTree = false;
            pp.crystalReportViewer1.Zoom(120);
            pp.Text = "Protocolo de Entrega de Arquivos";
            pp.Show();
        }
	}

    /// <summary>
    /// The field initializer calls ServidorRemoto each time an instance is created, so every new
    /// instance reads the configuration again. The connection uses port 5432.
    /// </summary>
    public class PostgresConnection
    {
        private string StrConexao = "Server=" + ServidorRemoto() + ";Port=5432;User Id=servidor;" +
            "PASSWORD=<password>;DATABASE=prosolnfp;";

        /// <summary>
        /// The licence server's address is the IPRemoto of confprosol.xml.
        /// </summary>
        private static string ServidorRemoto()
        {
            // Ler has to run before IPRemoto is read.
            LerConfiguracao configuracao = new LerConfiguracao();
            configuracao.Ler();
            return configuracao.IPRemoto;
        }

        /// <summary>
        /// Returns a new connection that is not yet open. The caller opens and disposes it.
        /// </summary>
        public NpgsqlConnection FazerConexao()
        {
            NpgsqlConnection conn = new NpgsqlConnection(StrConexao);
            return conn;
        }
    }

}
