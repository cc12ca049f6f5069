/*
 * Once shown, this window loads the stored Modelo 2 files into a grid and queries the state web
 * service for each file's batch, one file at a time on the UI thread. Each answer is parsed into a
 * consulta and kept in listaConsulta by file Id. The answer is shown in the text box and, unless
 * the batch is still processing, saved along with the file's new state. ArquivoCorrente is a
 * shared cursor: the query loop and the grid's cell events both set it, and RetornoModelo2 works
 * only on it. The print button builds a report from the gathered answers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    public partial class protomod2 : myForm
    {
        /// <summary>
        /// Collects problem text from status 124 answers during one RetornoModelo2 call; it is
        /// emptied at the end of each completed call, so one file's text does not carry over to the
        /// next.
        /// </summary>
        StringBuilder sberro = new StringBuilder();
        /// <summary>
        /// Rows behind the grid, replaced by TrazerArquivos; the loop and the cell events index it
        /// by grid row number.
        /// </summary>
        BindingList<Arquivos> bind = new BindingList<Arquivos>();
        /// <summary>
        /// Parsed answers keyed by file Id; Dictionary.Add throws if the same Id comes up twice in
        /// one window.
        /// </summary>
        Dictionary<int, consulta> listaConsulta = new Dictionary<int, consulta>();
        /// <summary>
        /// The answer being handled; set back to null at the end of each completed query.
        /// </summary>
        consulta Consulta = null;
        Arquivos ArquivoCorrente = null;

        public protomod2()
        {
            InitializeComponent();
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Builds the eight columns by hand, each bound through DataPropertyName to a property of
        /// Arquivos; with AutoGenerateColumns off, only these columns appear.
        /// </summary>
        private void MontarGride()
        {
            myGrid1.AutoGenerateColumns = false;
            myGrid1.AllowUserToDeleteRows = false;

            myGrid1.DataSource = "";
            DataGridViewTextBoxColumn coluna = new DataGridViewTextBoxColumn();
            coluna.Width = 40;
            coluna.DataPropertyName = "Item";
            coluna.HeaderText = "Item";
            coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            myGrid1.Columns.Add(coluna);

            coluna = new DataGridViewTextBoxColumn();
            coluna.Width = 50;
            coluna.DataPropertyName = "TipoArq";
            coluna.HeaderText = "Tipo";
            myGrid1.Columns.Add(coluna);

            coluna = new DataGridViewTextBoxColumn();
            coluna.Width = 270;
            coluna.DataPropertyName = "NomeArquivo";
            coluna.HeaderText = "Nome do Arquivo";
            myGrid1.Columns.Add(coluna);

            coluna = new DataGridViewTextBoxColumn();
            coluna.Width = 100;
            coluna.DataPropertyName = "CNPJ";
            coluna.HeaderText = "CNPJ";
            myGrid1.Columns.Add(coluna);

            coluna = new DataGridViewTextBoxColumn();
            coluna.Width = 150;
            coluna.DataPropertyName = "numerolote";
            coluna.HeaderText = "Lote";
            myGrid1.Columns.Add(coluna);

            coluna = new DataGridViewTextBoxColumn();
            coluna.Width = 80;
            coluna.DataPropertyName = "TipoProc";
            coluna.HeaderText = "Processo";
            coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            myGrid1.Columns.Add(coluna);

            // This link column is named problemas; myGrid1_CellClick finds it by that name, so the
            // two must match.
            DataGridViewLinkColumn l = new DataGridViewLinkColumn();
            l.Width = 250;
            l.HeaderText = "Mensagem";
            l.DataPropertyName = "Problemas";
            l.Name = "problemas";
            myGrid1.Columns.Add(l);

            coluna = new DataGridViewTextBoxColumn();
            coluna.Width = 65;
            coluna.HeaderText = "Tempo";
            coluna.DataPropertyName = "Tempo";
            myGrid1.Columns.Add(coluna);

        }
        private void TrazerArquivos()
        {
            arquivodb d = new arquivodb();
            bind = d.RetornaArquivoMod2();
            myGrid1.DataSource = bind;
            // Blocks adding and editing rows through the grid; the list itself is still changed in
            // code.
            bind.AllowNew = false;
            bind.AllowEdit = false;
            myGrid1.Refresh();
        }
        private void FazerIntegracao()
        {
            for (int i = 0; i < bind.Count; i++)
            {
                // Shows progress, e.g. "Arquivo(s) 2/5" for the second of five rows; Refresh
                // repaints now because the loop keeps messages from being handled.
                myLabel1.Text = "Arquivo(s) " + (i + 1).ToString() + "/" + bind.Count.ToString();
                myLabel1.Refresh();
                // Moving CurrentCell can fire CellEnter, which also sets ArquivoCorrente; the
                // assignment on the next line makes this row's file current either way.
                myGrid1.CurrentCell = myGrid1.Rows[i].Cells[0];
                ArquivoCorrente = bind[i];
                RetornoModelo2();
                myGrid1.Refresh();
            }
        }
        /// <summary>
        /// Order matters: columns must exist before binding, and binding before the loop, which
        /// walks bind by index. The whole loop runs inside this handler, so the window stays
        /// unresponsive until every file has been queried.
        /// </summary>
        private void protomod2_Shown(object sender, EventArgs e)
        {
            Refresh();
            MontarGride();
            TrazerArquivos();
            FazerIntegracao();
        }
        /// <summary>
        /// Queries the batch of ArquivoCorrente and records the result on it. TipoProc is set to
        /// Enviando first, so the Enviando check further down always holds here.
        /// </summary>
        private void RetornoModelo2()
        {
            ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Enviando;
            myGrid1.Refresh();
            DateTime inicio = DateTime.Now;
            TimeSpan ts;
            nfp_2.Autenticacao autenticacao = new nfp_2.Autenticacao();
            nfp_2.ArquivoNF_Mod2 webservice = new nfp_2.ArquivoNF_Mod2();
            string retorno = "";


            // Categoria 1 or 2 is passed through; any other value is sent as 0.
            byte categoria = 0;
            if (ArquivoCorrente.Categoria == 1) categoria = 1;
            else if (ArquivoCorrente.Categoria == 2) categoria = 2;

            autenticacao.CNPJ = ArquivoCorrente.CNPJ;
            autenticacao.Usuario = ArquivoCorrente.Usuario;
            autenticacao.Senha = ArquivoCorrente.Senha;
            autenticacao.CategoriaUsuario = categoria;

            // The timeout is in milliseconds: 600000 ms is ten minutes per query.
            webservice.Timeout = 600000;
            webservice.AutenticacaoValue = autenticacao;
            // Cleared so the flag reflects only this query's result.
            ArquivoCorrente.ErrosNFe = 0;

            if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Enviando)
            {
                lerretornomod1 ler = new lerretornomod1();
                int iStatus = 0;
                try
                {
                    retorno = webservice.Consultar(ArquivoCorrente.NumeroLote);
                    Consulta = ler.LerArquivoRetornoConsultaMOD1(retorno);
                    // If Status is null, Convert.ToInt32 gives 0, which matches no code below, so
                    // the file is stored like a final answer.
                    iStatus = Convert.ToInt32(Consulta.Status);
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
                // Ties the answer to the file so it can be saved and later found by Id.
                Consulta.Id = ArquivoCorrente.Id;
                // These codes mark the file as rejected: the status goes into the message column,
                // the parsed problem text is kept for the problem window and ErrosNFe is set.
                if (iStatus == 106 ||
                    iStatus == 214 ||
                    iStatus == 215 ||
                    iStatus == 225 ||
                    iStatus == 120)
                {
                    ArquivoCorrente.Problemas = Consulta.Status + "  Arquivo com problema";
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                    ArquivoCorrente.ArquivoComProblema = Consulta.Problemas;
                    ArquivoCorrente.ErrosNFe = 1;
                    myGrid1.Refresh();
                }
                // Both 104 and 124 count as processed, with the alerts shown; only 124 adds its
                // problem text to sberro, which is copied onto the file at the end.
                if (iStatus == 104 || iStatus == 124)
                {
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Processado;
                    ArquivoCorrente.Problemas = Consulta.Status + " " + Consulta.Alertas;
                    if (iStatus == 124)
                    {
                        sberro.AppendLine(Consulta.Problemas);
                    }
                }
                // 103 and 105 mean the batch is still processing: the file stays Enviando and is
                // neither updated in the database nor saved as a consulta.
                if (iStatus == 103 || iStatus == 105)
                {
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Enviando;
                    ArquivoCorrente.Problemas = Consulta.Status + " Em Processamento";
                }
                else
                {
                    // Any other code, listed above or not, stores the file's new state; e.g. 106
                    // stores it as Problemas.
                    arquivodb dbarq = new arquivodb();
                    dbarq.Atualizar(ArquivoCorrente);
                }
                // Kept even for 103 and 105, so the text box and the report can show in-progress
                // answers.
                listaConsulta.Add(ArquivoCorrente.Id, Consulta);
                MostrarRetorno(ArquivoCorrente.Id);
                // Same condition as the branch above: in-progress answers are not saved.
                if (iStatus != 103 && iStatus != 105)
                {
                    consultadb dbconsu = new consultadb();
                    dbconsu.Salvar(Consulta);
                }
            }
            Consulta = null;
            // Elapsed time, e.g. 3.456 s gives "3.46 Seg"; format N2 uses the current culture's
            // decimal separator.
            ts = DateTime.Now - inicio;
            ArquivoCorrente.Tempo = ts.TotalSeconds.ToString("N2") + " Seg";
            // Non-empty only after a 124 answer; sets the problem text and ErrosNFe so the link
            // column opens it.
            if (!string.IsNullOrEmpty(sberro.ToString()))
            {
                ArquivoCorrente.ArquivoComProblema = sberro.ToString();
                ArquivoCorrente.ErrosNFe = 1;
            }
            sberro.Remove(0, sberro.Length);
            Refresh();
        }


        /// <summary>
        /// Writes every field of the answer kept for nid into the text box, one labelled line per
        /// group; an Id with no answer leaves the text box as it was.
        /// </summary>
        private void MostrarRetorno(int nid)
        {
            consulta consu = null;
            if (!listaConsulta.TryGetValue(nid, out consu))
            {
                consu = null;
            }
            if (consu == null) return;
            StringBuilder dados = new StringBuilder();
            dados.AppendLine("Arquivo................: " + consu.NomeArquivo);
            dados.AppendLine("Número Protocolo.......: " + consu.Protocolo + " - Status: " + consu.Status + " - Alertas: " + consu.Alertas + " - Nr. Alertas: " + consu.NrAlertas.ToString());
            dados.AppendLine("CNPJ Empresa...........: " + consu.CNPJ + " - Razão Social: " + consu.NomeEmpresa + " - Responsável: " + consu.Responsavel);
            dados.AppendLine("Tipo Processamento.....: " + consu.TipoProc + " - Nome Arquivo: " + consu.NomeArquivo + " - Tamanho Arquivo: " + consu.Tamanho + " Hash: " + consu.Hash);
            dados.AppendLine("Observações............: " + consu.Observacao + " - Data Recebimento: " + consu.DataRec + " - Data de Processamento: " + consu.DataPro);
            dados.AppendLine("Tempo Processamento....: " + consu.Tempo + "- Data Inicial: " + consu.DataIni + " Data Final: " + consu.DataFin);
            dados.AppendLine("NFs Enviadas...........: " + consu.NfsEnviadas + " NFs Processadas: " + consu.NfsProcessa + " NFs Rejeitadas: " + consu.NfsRejeitadas);
            dados.AppendLine("Valor Total Informada..: " + consu.VlrTotalInf + " Valor Total Registrado: " + consu.VlrTotalReg);
            dados.AppendLine("Problemas..............: " + consu.Problemas);
            textBox1.Text = dados.ToString();
        }


        private void myGrid1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            ArquivoCorrente = bind[e.RowIndex];
            // An Id of 0 is not looked up, so the text box keeps what it already showed.
            if (ArquivoCorrente.Id != 0)
                MostrarRetorno(ArquivoCorrente.Id);
        }

        /// <summary>
        /// Header clicks have a negative row or column index and are ignored. A click colours the
        /// row by state, blue for processed and red for problems; rows still sending keep their
        /// colour.
        /// </summary>
        private void myGrid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0) return;
            if (e.RowIndex < 0) return;

            ArquivoCorrente = bind[e.RowIndex];
            if (ArquivoCorrente == null) return;
            if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Processado)
                myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
            else if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Problemas)
                myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;

            if (myGrid1.Columns[e.ColumnIndex].Name == "problemas")
            {
                // Only files flagged by a rejection code or by 124 open the problem window.
                if (ArquivoCorrente.ErrosNFe != 0)
                {
                    formproblemas fr = new formproblemas(ArquivoCorrente.ArquivoComProblema);
                    fr.Show();
                }
            }
        }
        /// <summary>
        /// Clears proto1 first so an earlier print leaves no rows, then fills its Cabeca, Empresa
        /// and Proto tables, the last from listaConsulta. The filled data set is then bound to the
        /// report and previewed.
        /// </summary>
        private void myButton2_Click(object sender, EventArgs e)
        {
            proto1.Clear();
            montarrelatorio monta = new montarrelatorio();
            monta.MontarCabeca(proto1.Tables["Cabeca"], "RELATÓRIO ARQUIVO MOD 2(CONSUMIDOR)", "");
            monta.MontarEmpresaMod2(proto1.Tables["Empresa"]);
            monta.MontarDadosReciboMod2(listaConsulta,proto1.Tables["Proto"]);

            recibo prorec = new recibo();
            prorec.SetDataSource(proto1);
            preview pre = new preview();
            pre.crystalReportViewer1.ReportSource = prorec;
            pre.crystalReportViewer1.DisplayGroupTree = false;
            // The preview opens at 120 percent zoom.
            pre.crystalReportViewer1.Zoom(120);
            pre.Text = "Protocolo de Entrega de Arquivos";
            pre.Show();
        }
    }
}
