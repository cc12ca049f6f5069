/*
 * Lets the user pick text files, lists them in a grid bound to a BindingList of Arquivos, and
 * sends each waiting one to the Modelo 2 web service, then records and shows the result. Picking a
 * file reads its first line for the CNPJ, and Enviar Arquivos walks the list in order, calling
 * EnviarNFPModelo2 for each waiting file. That method parses the pipe-separated reply, polls the
 * batch status, saves through arquivodb and consultadb, and stores the consulta in listaConsulta
 * keyed by file Id for display and printing. ArquivoCorrente is shared state: each caller sets it
 * first, because AbrirArquivo, LerCNPJ, EnviarNFPModelo2 and LerArquivoRetorno all read or write
 * that one object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using DraleZo;

namespace nfp {
    public partial class Model2Form : myForm {
        /// <summary>
        /// Control fields for the Designer partial; InitializeComponent creates and places them, so
        /// they are null until it runs.
        /// </summary>
        private myGrid myGrid1;
        private TextBox textBox1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem localizarArquivosToolStripMenuItem;
        private myButton myButton2;
        private myButton myButton1;
        private myLabel myLabel1;
        private myButton myButton3;
        private ToolStripMenuItem consultaProtocoloToolStripMenuItem;
        private myButton myButton4;
        private proto proto1;

        private ToolStripMenuItem ajudaToolStripMenuItem;
        private ToolStripMenuItem sobreToolStripMenuItem;
        private ToolStripMenuItem relatórioToolStripMenuItem;
        private ToolStripMenuItem protocoloToolStripMenuItem;
        private ToolStripMenuItem consultaSiteSecretariaDaFazendaToolStripMenuItem;


        /// <summary>
        /// Declaração de Variáveis
        /// </summary>
        private Arquivos ArquivoCorrente = null;
        /// <summary>
        /// Collects error text for the file being sent; EnviarNFPModelo2 reads it to decide the
        /// file has a problem and empties it before returning, so one file's errors never reach the
        /// next.
        /// </summary>
        private StringBuilder sberro = new StringBuilder();
        /// <summary>
        /// Grid data source; each file's position and Item number match its grid row, which
        /// FazerIntegracaoAutomatico and the cell handlers rely on when indexing bind and Rows with
        /// the same number.
        /// </summary>
        BindingList<Arquivos> bind = new BindingList<Arquivos>();
        /// <summary>
        /// Status result for the current send; set while polling and reset to null after each file.
        /// </summary>
        private consulta Consulta = null;
        /// <summary>
        /// Status results keyed by Arquivos.Id, filled by EnviarNFPModelo2 and read by
        /// MostrarRetorno and the printed report.
        /// </summary>
        Dictionary<int, consulta> listaConsulta = new Dictionary<int, consulta>();


        /// <summary>
        /// MontarGride must follow InitializeComponent, because it adds columns to myGrid1, which
        /// only exists after that call.
        /// </summary>
        public Model2Form() {
            InitializeComponent();
            MontarGride();
        }

        private void myButton2_Click(object sender, EventArgs e) {
            Close();
        }

        private void localizarArquivosToolStripMenuItem_Click(object sender, EventArgs e) {
            SelecionarArquivos();
        }

        /// <summary>
        /// The dialog result is not checked: cancelling leaves FileNames empty, which leads to the
        /// message and return.
        /// </summary>
        private void SelecionarArquivos() {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.ShowReadOnly = true;
            dialog.Multiselect = true;
            dialog.ShowDialog();

            string[] meusarquivos = dialog.FileNames;
            if (meusarquivos.Length == 0) {
                MessageBox.Show("Nenhum Arquivo foi selecionado", "Contoso", MessageBoxButtons.OK);
                return;
            }
            CarregarArquivo(meusarquivos);
        }

        /// <summary>
        /// Adds each chosen path not already in bind, compared by exact string, so picking the same
        /// file twice adds it once. nfoi records whether anything was added, so the grid is rebound
        /// only when the list changed.
        /// </summary>
        private void CarregarArquivo(string[] meusarquivos) {


            int nfoi = 0;
            int nexiste = 0;
            for (int i = 0; i < meusarquivos.Length; i++) {
                for (int k = 0; k < bind.Count; k++) {
                    if (bind[k].LocalArquivo == meusarquivos[i]) {
                        nexiste = 1;
                    }
                }
                if (nexiste == 0) {
                    nfoi = 1;
                    FileInfo f_info = new FileInfo(meusarquivos[i]);
                    Arquivos m_arquivo = new Arquivos();
                    m_arquivo.LocalArquivo = meusarquivos[i];
                    m_arquivo.NomeArquivo = f_info.Name;
                    bind.Add(m_arquivo);
                    // Set after Add, so Item is the 1-based row number: with two files listed, the
                    // next one gets Item 3.
                    m_arquivo.Item = bind.Count;
                    ArquivoCorrente = m_arquivo;
                    AbrirArquivo();
                }
                // Reset for every path, so a duplicate does not stop the later paths in the same
                // selection from being added.
                nexiste = 0;
            }
            if (nfoi == 1) {
                myGrid1.DataSource = bind;
                myGrid1.Refresh();
            }
        }

        /// <summary>
        /// Reads only the first line; an empty file gives null, which becomes "" so LerCNPJ stores
        /// an empty CNPJ.
        /// </summary>
        private void AbrirArquivo() {
            String line = "";
            using (StreamReader sr = new StreamReader(ArquivoCorrente.LocalArquivo)) {
                line = sr.ReadLine();
            }
            LerCNPJ(line ?? "");
        }

        /// <summary>
        /// AutoGenerateColumns is off, so only these columns appear; each DataPropertyName must
        /// match a property of Arquivos for its cell to fill.
        /// </summary>
        private void MontarGride() {
            bind.AllowNew = false;
            bind.AllowEdit = false;
            myGrid1.AutoGenerateColumns = false;
            myGrid1.AllowUserToDeleteRows = false;
            myGrid1.DataSource = "";
            var Item = new DataGridViewTextBoxColumn();
            Item.Width = 25;
            Item.DataPropertyName = "Item";
            Item.HeaderText = "Item";
            Item.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.myGrid1.Columns.Add(Item);
            
            var TxtArquivo = new DataGridViewTextBoxColumn();
            TxtArquivo.Width = 280;
            TxtArquivo.DataPropertyName = "NomeArquivo";
            TxtArquivo.HeaderText = "Nome do Arquivo";
            this.myGrid1.Columns.Add(TxtArquivo);
            
            TxtArquivo = new DataGridViewTextBoxColumn();
            TxtArquivo.Width = 80;
            TxtArquivo.DataPropertyName = "TipoProc";
            TxtArquivo.HeaderText = "Processo";
            TxtArquivo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.myGrid1.Columns.Add(TxtArquivo);
            
            DataGridViewLinkColumn Link = new DataGridViewLinkColumn();
            Link.Width = 140;
            Link.HeaderText = "Mensagem";
            Link.DataPropertyName = "Problemas";
            // CellClick compares the column Name with "problemas" to open the error window, so
            // this name and that check must stay the same.
            Link.Name = "problemas";
            this.myGrid1.Columns.Add(Link);
            
            TxtArquivo = new DataGridViewTextBoxColumn();
            TxtArquivo.Width = 100;
            TxtArquivo.HeaderText = "CNPJ";
            TxtArquivo.DataPropertyName = "CNPJ";
            this.myGrid1.Columns.Add(TxtArquivo);

            TxtArquivo = new DataGridViewTextBoxColumn();
            TxtArquivo.Width = 60;
            TxtArquivo.HeaderText = "Tempo";
            TxtArquivo.DataPropertyName = "Tempo";
            this.myGrid1.Columns.Add(TxtArquivo);

            TxtArquivo = new DataGridViewTextBoxColumn();
            TxtArquivo.Width = 50;
            TxtArquivo.HeaderText = "Linhas";
            TxtArquivo.DataPropertyName = "Linha";
            this.myGrid1.Columns.Add(TxtArquivo);

            TxtArquivo = new DataGridViewTextBoxColumn();
            TxtArquivo.Width = 110;
            TxtArquivo.HeaderText = "Nr. Lote";
            TxtArquivo.DataPropertyName = "NumeroLote";
            this.myGrid1.Columns.Add(TxtArquivo);

            TxtArquivo = new DataGridViewTextBoxColumn();
            TxtArquivo.Width = 35;
            TxtArquivo.HeaderText = "Cód";
            TxtArquivo.DataPropertyName = "LoteCodigo";
            this.myGrid1.Columns.Add(TxtArquivo);

            TxtArquivo = new DataGridViewTextBoxColumn();
            TxtArquivo.Width = 800;
            TxtArquivo.HeaderText = "Descrição";
            TxtArquivo.DataPropertyName = "LoteDescricao";
            this.myGrid1.Columns.Add(TxtArquivo);

   
        }

        /// <summary>
        /// Splits on '|' and keeps the field that ends at the third pipe, index 2. For "x|y|123|z",
        /// "x" is field 0, "y" is field 1 and "123" is field 2, so CNPJ becomes "123". Text after
        /// the last pipe is dropped, and a line with fewer than three pipes gives "".
        /// </summary>
        private void LerCNPJ(string primeiralinha) {
            int pos = 0;
            string esteitem = "";
            string cnpj = "";
            for (int i = 0; i < primeiralinha.Length; i++) {
                if (primeiralinha.Substring(i, 1) == "|") {
                    switch (pos) {
                        case 2:
                        cnpj = esteitem;
                        break;
                    }
                    pos += 1;
                    esteitem = "";
                } else {
                    esteitem += primeiralinha.Substring(i, 1);
                }
            }
            ArquivoCorrente.CNPJ = cnpj;
            myGrid1.Refresh();
        }


        /// <summary>
        /// Sends one file and records the outcome on ArquivoCorrente. Only a reply whose code field
        /// is "103" goes on to saving and status polling. Any other reply, a missing file or a
        /// failed call fills sberro and ends early with the file marked Problemas.
        /// </summary>
        private void EnviarNFPModelo2() {
            ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Processando;
            myGrid1.Refresh();
            DateTime iagora = DateTime.Now;
            TimeSpan isegundos;
            nfp_2.Autenticacao autentica = new nfp_2.Autenticacao();
            nfp_2.ArquivoNF_Mod2 mw = new nfp_2.ArquivoNF_Mod2();
            string sline;
            StringBuilder sarquivo = new StringBuilder();
            string retorno = "";
            string conteudo = "";
            // Responsabel values other than 1 or 2 leave the category at 0; myButton1_Click has
            // already rejected 0.
            byte categoria = 0;
            if (Program.Usuario.Responsabel == 1) {
                categoria = 1;
            } else if (Program.Usuario.Responsabel == 2) {
                categoria = 2;
            }
            //montar a Autenticaao;

            autentica.CNPJ = ArquivoCorrente.CNPJ;
            autentica.Usuario = Program.Usuario.Usuario;
            autentica.Senha = Program.Usuario.Senha;
            autentica.CategoriaUsuario = categoria;
            // The proxy Timeout is in milliseconds, so 600000 allows each call up to ten minutes.
            mw.Timeout = 600000;
            mw.AutenticacaoValue = autentica;
            ArquivoCorrente.Usuario = Program.Usuario.Usuario;
            ArquivoCorrente.Senha = Program.Usuario.Senha;
            ArquivoCorrente.Categoria = categoria;
            FileInfo f_info = new FileInfo(ArquivoCorrente.LocalArquivo);
            if (!f_info.Exists) {
                sberro.AppendLine("999 - Arquivo não localizado");
            } else {
                int n = 0;
                // Read as windows-1252 and rejoined with AppendLine, so every line ends with
                // Environment.NewLine whatever the file used; n becomes the Linhas column.
                StreamReader sr = new StreamReader(ArquivoCorrente.LocalArquivo, System.Text.Encoding.GetEncoding("windows-1252"));
                while ((sline = sr.ReadLine()) != null) {
                    n += 1;
                    sarquivo.AppendLine(sline);
                }
                sr.Close();
                ArquivoCorrente.Linha = n;

                try {
                    // A thrown call is turned into a reply of the same shape. "999|Problemas..."
                    // parses as DataHora "999", with the text after the pipe as the description
                    // and an empty code, so the check below treats it as an error.
                    retorno = mw.Enviar(f_info.Name, sarquivo.ToString(), true, "Arquivo enviado WebService");
                } catch (Exception) {
                    retorno = "999|Problemas com a conexão com o Governo Estadual";
                }
                // Enviando is set before parsing; the check after the error block uses it to
                // choose the polling path.
                ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Enviando;
                LerArquivoRetorno(retorno);

            }
            // Code 103 is the only reply not added to the errors, so it alone skips the early
            // return below.
            if (ArquivoCorrente.LoteCodigo != "103") {
                sberro.AppendLine(retorno);
            }

            // Cleared here so the grid's Mensagem link opens the error window only for files that
            // failed in this run.
            ArquivoCorrente.ErrosNFe = 0;
            // Any text in sberro ends the send for this file: time taken, problem state, and
            // sberro cleared for the next file.
            if (!string.IsNullOrEmpty(sberro.ToString())) {
                ArquivoCorrente.Problemas = "Arquivo com problema";
                ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                ArquivoCorrente.ArquivoComProblema = sberro.ToString();
                ArquivoCorrente.ErrosNFe = 1;
                isegundos = DateTime.Now - iagora;
                ArquivoCorrente.Tempo = isegundos.TotalSeconds.ToString("N2") + " Seg";
                sberro.Remove(0, sberro.Length);
                Refresh();
                return;
            }
            if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Enviando) {
                lerretornomod1 c_mod1 = new lerretornomod1();
                arquivodb bd_arquivo = new arquivodb();
                // The file record is saved before polling, and ArquivoCorrente.Id is read
                // afterwards as the Consulta.Id and the listaConsulta key.
                bd_arquivo.Salvar(ArquivoCorrente);

                // Polls the batch status at most five times with no delay between calls. A final
                // code (104, 124, 106, 214, 215, 225, 120) or any other code not listed sets
                // nvezes to 10 to leave the loop. Codes 103 and 105 count one try each.
                int cstatus = 0;
                int nvezes = 1;
                do {
                    //consultar a Nota
                    try {
                        conteudo = mw.Consultar(ArquivoCorrente.NumeroLote);
                        Consulta = c_mod1.LerArquivoRetornoConsultaMOD1(conteudo);
                        cstatus = Convert.ToInt32(Consulta.Status);
                    } catch (Exception) {
                        // A failed call or a status that is not numeric leaves the file saved as
                        // not received, so Consulta Protocolo queries it again.
                        ArquivoCorrente.Problemas = "999 Problemas com a conexão com o Governo Estadual";
                        ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                        isegundos = DateTime.Now - iagora;
                        ArquivoCorrente.Tempo = isegundos.TotalSeconds.ToString("N2") + " Seg";
                        Refresh();
                        return;
                    }
                    // Se Status = 103 ou 105; Nota ou lote está em processamento
                    switch (cstatus) {
                        case 104://Lote Processado
                        case 124://Lote Processado com erro
                        case 106:
                        case 214:
                        case 215:
                        case 225:
                        case 120:
                        nvezes = 10;
                        break;
                        // Each in-progress answer counts one try. Four 103 answers then a 104 give
                        // nvezes 2, 3, 4, 5, then 10, and the result is 104. Five 103 answers push
                        // nvezes to 6, and the loop ends with cstatus still 103.
                        case 103:
                        case 105:
                        nvezes += 1;
                        break;
                        default:
                        nvezes = 10;
                        break;
                    }
                } while (nvezes <= 5);
                // Links the status record to the saved file so consultadb stores it against that
                // file.
                Consulta.Id = ArquivoCorrente.Id;
                //checar se código do erro está entre 106, 214, 215, 225 ou 120
                if (cstatus == 106 || cstatus == 214 || cstatus == 215 || cstatus == 225 || cstatus == 120) {
                    ArquivoCorrente.Problemas = Consulta.Status + " Arquivo com problema";
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                    ArquivoCorrente.ArquivoComProblema = Consulta.Problemas;
                    ArquivoCorrente.ErrosNFe = 1;
                    myGrid1.Refresh();
                }
                // 104 and 124 both count as processed; 124 also adds the service's problem text to
                // sberro, so the end of this method marks ErrosNFe and the details can be opened.
                if (cstatus == 104 || cstatus == 124) {
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Processado;
                    ArquivoCorrente.Problemas = Consulta.Status + " " + Consulta.Alertas;
                    if (cstatus == 124) {
                        sberro.AppendLine(Consulta.Problemas);
                    }
                }
                // A batch still in progress after five polls stays Enviando and is not written by
                // consultadb or Atualizar. Every other code, listed or not, is saved and updates
                // the file record.
                if (cstatus == 103 || cstatus == 105) {
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Enviando;
                    ArquivoCorrente.Problemas = Consulta.Status + " Em Processamento";
                } else {
                    consultadb c_bd_result = new consultadb();
                    c_bd_result.Salvar(Consulta);
                    bd_arquivo.Atualizar(ArquivoCorrente);
                }
                // Dictionary.Add needs a key not already present.
                listaConsulta.Add(ArquivoCorrente.Id, Consulta);
                MostrarRetorno(ArquivoCorrente.Id);
            }
            // Cleared so the next file cannot reuse this file's status object.
            Consulta = null;

            // Elapsed time covers the send and every status poll.
            isegundos = DateTime.Now - iagora;
            ArquivoCorrente.Tempo = isegundos.TotalSeconds.ToString("N2") + " Seg";
            if (!string.IsNullOrEmpty(sberro.ToString())) {
                ArquivoCorrente.ArquivoComProblema = sberro.ToString();
                ArquivoCorrente.ErrosNFe = 1;
            }
            // Emptied so the next file in FazerIntegracaoAutomatico starts without this file's
            // errors.
            sberro.Remove(0, sberro.Length);
            Refresh();
        }

        /// <summary>
        /// Writes a fixed-layout summary of the stored status for one file Id into the text box; an
        /// Id with no entry leaves the text box as it was.
        /// </summary>
        private void MostrarRetorno(int nid) {
            consulta m_retorno = null;
            if (!listaConsulta.TryGetValue(nid, out m_retorno)) {
                m_retorno = null;
            }
            if (m_retorno == null) return;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Arquivo................: " + m_retorno.NomeArquivo);
            sb.AppendLine("Número Protocolo.......: " + m_retorno.Protocolo + " - Status: " + m_retorno.Status + " - Alertas: " + m_retorno.Alertas + " - Nr. Alertas: " + m_retorno.NrAlertas);
            sb.AppendLine("CNPJ Empresa...........: " + m_retorno.CNPJ + " - Razão Social: " + m_retorno.NomeEmpresa + " - Responsável: " + m_retorno.Responsavel);
            sb.AppendLine("Tipo Processamento.....: " + m_retorno.TipoProc + " - Nome Arquivo: " + m_retorno.NomeArquivo + " - Tamanho Arquivo: " + m_retorno.Tamanho + " Hash: " + m_retorno.Hash);
            sb.AppendLine("Observações............: " + m_retorno.Observacao + " - Data Recebimento: " + m_retorno.DataRec + " - Data de Processamento: " + m_retorno.DataPro);
            sb.AppendLine("Tempo Processamento....: " + m_retorno.Tempo + "- Data Inicial: " + m_retorno.DataIni + " Data Final: " + m_retorno.DataFin);
            sb.AppendLine("NFs Enviadas...........: " + m_retorno.NfsEnviadas + " NFs Processadas: " + m_retorno.NfsProcessa + " NFs Rejeitadas: " + m_retorno.NfsRejeitadas);
            sb.AppendLine("Valor Total Informada..: " + m_retorno.VlrTotalInf + " Valor Total Registrado: " + m_retorno.VlrTotalReg);
            sb.AppendLine("Problemas..............: " + m_retorno.Problemas);
            textBox1.Text = sb.ToString();
        }



        /// <summary>
        /// The modal login form fills Program.Usuario; sending starts only when user, password and
        /// a non-zero Responsabel are all set, because EnviarNFPModelo2 builds its credentials and
        /// category from them.
        /// </summary>
        private void myButton1_Click(object sender, EventArgs e) {
            UserLoginForm usuario = new UserLoginForm();
            usuario.ShowDialog();
            if (string.IsNullOrEmpty(Program.Usuario.Usuario)) {
                MessageBox.Show("Usuario não pode estar em branco", "Contoso", MessageBoxButtons.OK);
                return;
            }
            if (string.IsNullOrEmpty(Program.Usuario.Senha)) {
                MessageBox.Show("Senha Não Pode estar em branco", "Contoso", MessageBoxButtons.OK);
                return;
            }
            if (Program.Usuario.Responsabel == 0) {
                MessageBox.Show("Responsavel Pelo Envio Nao pode estar em branco", "Contoso", MessageBoxButtons.OK);
                return;
            }
            FazerIntegracaoAutomatico();
        }

        /// <summary>
        /// Sends the listed files one after another on the UI thread. Only files still Aguardando
        /// are sent, so clicking again skips files already processed or failed. The label shows
        /// progress, for example "Arquivo(s): 2/5".
        /// </summary>
        private void FazerIntegracaoAutomatico() {
            for (int nitem = 0; nitem < bind.Count; nitem++) {
                int nx = nitem + 1;
                myLabel1.Text = "Arquivo(s): " + nx.ToString() + "/" + bind.Count.ToString();
                // Moving the current cell raises CellEnter, which reassigns ArquivoCorrente, so
                // the assignment on the next line must come after this one.
                myGrid1.CurrentCell = this.myGrid1.Rows[nitem].Cells[0];
                ArquivoCorrente = bind[nitem];
                if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Aguardando) {
                    ArquivoCorrente.TipoArq = "MOD 2";
                    EnviarNFPModelo2();
                }
                // Blue marks processed rows and red marks rows with problems; rows in other states
                // keep their color.
                if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Processado) this.myGrid1.Rows[nitem].DefaultCellStyle.ForeColor = Color.Blue;
                else if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Problemas) {
                    this.myGrid1.Rows[nitem].DefaultCellStyle.ForeColor = Color.Red;
                }
                // Repaints after each file because the loop holds the UI thread until every file
                // is done.
                Refresh();
            }
            Refresh();
        }


        /// <summary>
        /// Splits the send reply on '|' into date, batch number, code and description, fields 0 to
        /// 3. For "d|L|103|desc" the three pipes fill date "d", batch "L" and code "103", and the
        /// trailing "desc" becomes the description. Text after the last pipe always replaces the
        /// description; an empty reply leaves all four empty.
        /// </summary>
        private void LerArquivoRetorno(string cretorno) {
            int pos = 0;
            string esteitem = "";
            string data = "";
            string num_lote = "";
            string codigo = "";
            string descricao = "";
            for (int i = 0; i < cretorno.Length; i++) {
                if (cretorno.Substring(i, 1) == "|") {
                    switch (pos) {
                        case 0:
                        data = esteitem;
                        break;

                        case 1:
                        num_lote = esteitem;
                        break;

                        case 2:
                        codigo = esteitem;
                        break;
                        case 3:
                        descricao = esteitem;
                        break;
                    }
                    pos += 1;
                    esteitem = "";
                } else {
                    esteitem += cretorno.Substring(i, 1);
                }
            }
            if (!string.IsNullOrEmpty(esteitem)) descricao = esteitem;
            ArquivoCorrente.DataHora = data;
            ArquivoCorrente.NumeroLote = num_lote;
            ArquivoCorrente.LoteCodigo = codigo;
            ArquivoCorrente.LoteDescricao = descricao;
        }
        /// <summary>
        /// Header clicks carry negative indexes and are ignored. Clicking a row recolors it by
        /// state, and clicking its Mensagem cell opens the error text only when ErrosNFe is
        /// non-zero.
        /// </summary>
        private void myGrid1_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex < 0) return;
            if (e.RowIndex < 0) return;
            ArquivoCorrente = bind[e.RowIndex];
            if (ArquivoCorrente == null) return;

            if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Processado) this.myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
            else if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Problemas) this.myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            
            if (myGrid1.Columns[e.ColumnIndex].Name == "problemas") {
                if (ArquivoCorrente.ErrosNFe != 0) {
                    formproblemas m_formproblemas = new formproblemas(ArquivoCorrente.ArquivoComProblema);
                    m_formproblemas.Show();
                }

            }
        }

        /// <summary>
        /// Makes the entered row current and shows its stored status when it has a non-zero Id.
        /// </summary>
        private void myGrid1_CellEnter(object sender, DataGridViewCellEventArgs e) {
            ArquivoCorrente = bind[e.RowIndex];
            if (ArquivoCorrente.Id != 0) MostrarRetorno(ArquivoCorrente.Id);
        }

        private void Model2Form_Load(object sender, EventArgs e) {

        }

      
        /// <summary>
        /// Clears the file list and the display, but listaConsulta is kept, so Imprimir still lists
        /// results sent before clearing.
        /// </summary>
        private void myButton3_Click(object sender, EventArgs e) {
            bind.Clear();
            textBox1.Clear();
            myLabel1.Text = "";
        }

        private void consultaProtocoloToolStripMenuItem_Click(object sender, EventArgs e) {
            protomod2 eprotomod2 = new protomod2();
            eprotomod2.ShowDialog();
        }

        /// <summary>
        /// Rebuilds proto1 on every print: header, company and one row per stored status in
        /// listaConsulta, then binds it to the recibo report and shows the preview without blocking
        /// the form.
        /// </summary>
        private void myButton4_Click(object sender, EventArgs e) {
            proto1.Clear();

            montarrelatorio emontarrelatorio = new montarrelatorio();
            emontarrelatorio.MontarCabeca(proto1.Tables["Cabeca"], "RELATÓRIO ARQUIVOS MOD 2(CONSUMIDOR)", "");
            emontarrelatorio.MontarEmpresaMod1(proto1.Tables["Empresa"]);
            emontarrelatorio.MontarDadosReciboMod1(listaConsulta, proto1.Tables["Proto"]);
            
            recibo erecibo = new recibo();
            erecibo.SetDataSource(proto1);
            preview epreview = new preview();
            epreview.crystalReportViewer1.ReportSource = erecibo;
            epreview.crystalReportViewer1.DisplayGroupTree = false;
            epreview.crystalReportViewer1.Zoom(120);
            epreview.Text = "Protocolo de Entrega de Arquivos";
            epreview.Show();
        }

        private void sobreToolStripMenuItem_Click(object sender, EventArgs e) {
            sobre esobre = new sobre();
            esobre.ShowDialog();
        }

        private void protocoloToolStripMenuItem_Click(object sender, EventArgs e) {
            // Opens the protocol print window with null and "MOD 2" as its arguments.
            nfp.imprimirprotocolo eimprimirprotocolo = new imprimirprotocolo(null, "MOD 2");
            eimprimirprotocolo.ShowDialog();
        }

        private void consultaSiteSecretariaDaFazendaToolStripMenuItem_Click(object sender, EventArgs e) {
            Site esite = new Site();
            esite.Show();
        }

  
    }
}
