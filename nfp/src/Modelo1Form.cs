/*
 * Lets the user pick text files and lists them in a read-only grid, with the company tax ID taken
 * from each file's first line. It then sends every waiting file to the state web service under the
 * logged-in user's credentials. Helpers take no row argument: they read and write ArquivoCorrente,
 * so each caller sets it first, and the grid's CellEnter and CellClick handlers also overwrite it.
 * A send parses the reply into the row, polls the batch status, saves results through the database
 * classes and keeps each status reply in listaConsulta by record Id. That dictionary feeds both
 * the status text box and the printed receipt report.
 */
using nfp.nfp_1;
using DraleZo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Data;
namespace nfp
{
    /// <summary>
    /// Screen for the model 1 file flow; its state lives in the fields below and the file list
    /// lasts until Limpar empties it.
    /// </summary>
    public class Modelo1Form : myForm
    {
        private DraleZo.myGrid myGrid1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem localizarArquivosToolStripMenuItem;
        private DraleZo.myButton myButton2;
        private DraleZo.myButton myButton1;
        private DraleZo.myLabel myLabel1;
        private DraleZo.myButton myButton3;
        private System.Windows.Forms.ToolStripMenuItem consultaProtocoloToolStripMenuItem;
        private DraleZo.myButton myButton4;
        /// <summary>
        /// Typed data set whose Cabeca, Empresa and Proto tables are filled on each print and bound
        /// to the report.
        /// </summary>
        private proto proto1;
        private System.Windows.Forms.ToolStripMenuItem ajudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sobreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatórioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem protocoloToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultaSiteSecretariaDaFazendaToolStripMenuItem;

        /// <summary>
        /// Row being worked on. AbrirArquivo, LerCNPJ, LerArquivoRetorno and EnviarNFPModelo1 use
        /// it instead of a parameter, so it must point at the right row before any of them is
        /// called.
        /// </summary>
        Arquivos ArquivoCorrente = null;

        /// <summary>
        /// Error text for the file being sent; EnviarNFPModelo1 both fills it and empties it.
        /// </summary>
        StringBuilder sberro = new StringBuilder();

        /// <summary>
        /// Grid source. Its order is the grid's row order, which the send loop and the cell
        /// handlers rely on when they index bind and myGrid1.Rows with the same number.
        /// </summary>
        BindingList<Arquivos> bind = new BindingList<Arquivos>();
        /// <summary>
        /// Last parsed status reply; set during polling and reset to null at the end of a completed
        /// send.
        /// </summary>
        consulta Consulta = null;
        /// <summary>
        /// Status replies from this session keyed by file record Id; read by MostrarRetorno and the
        /// report.
        /// </summary>
        Dictionary<int, consulta> listaConsulta = new Dictionary<int, consulta>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, since MontarGride adds columns to myGrid1, which
        /// InitializeComponent creates.
        /// </summary>
        public Modelo1Form() : base()
        {
            InitializeComponent();
            MontarGride();
        }


        private void myButton2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void localizarArquivosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelecionarArquivos();
            return;
        }

        /// <summary>
        /// Opens a multi-select file dialog and passes every chosen path on; the dialog's result is
        /// not checked, so a cancel is handled by the empty-list case.
        /// </summary>
        private void SelecionarArquivos()
        {
            OpenFileDialog form = new OpenFileDialog();
            form.ShowReadOnly = true;
            form.Multiselect = true;

            form.ShowDialog();

            string[] meusarquivos = form.FileNames;

            // Cancelling the dialog leaves FileNames empty, which lands here.
            if (meusarquivos.Length == 0)
            {
                MessageBox.Show("Nenhum Arquivo foi selecionado", "Welnozo", MessageBoxButtons.OK);
                return;
            }

            else
                CarregarArquivo(meusarquivos);


        }

        /// <summary>
        /// Adds picked files to the grid, skipping any path already listed. Each new file is opened
        /// at once so its tax ID shows before sending.
        /// </summary>
        private void CarregarArquivo(string[] meusarquivos)
        {
            // linhapassada records that at least one file was added in this call; linhabaixa flags
            // that the current path is already listed.
            int linhapassada = 0;
            int linhabaixa = 0;
            for (int i = 0; i < meusarquivos.Length; i++)
            {
                // Paths are matched with case-sensitive string equality, so picking a.txt again
                // when a.txt is listed sets linhabaixa and skips it.
                for (int j = 0; j < bind.Count; j++)
                {
                    if (bind[j].LocalArquivo == meusarquivos[i])
                    {
                        linhabaixa = 1;
                    }
                }
                if (linhabaixa == 0)
                {
                    linhapassada = 1;
                    // FileInfo is used only for the bare file name shown in the grid.
                    FileInfo fi = new FileInfo(meusarquivos[i]);

                    Arquivos arq = new Arquivos();

                    arq.LocalArquivo = meusarquivos[i];
                    arq.NomeArquivo = fi.Name;


                    bind.Add(arq);

                    // Item is set after Add, so numbering is 1-based and equals the row's
                    // position.
                    arq.Item = bind.Count;


                    ArquivoCorrente = arq;

                    // The new row is made current first because AbrirArquivo and LerCNPJ write the
                    // tax ID onto ArquivoCorrente.
                    AbrirArquivo();

                }

                // Cleared for each path so one duplicate does not also block the paths after it.
                linhabaixa = 0;
            }

            // The grid is rebound only when at least one new file was added.
            if (linhapassada == 1)
            {
                myGrid1.DataSource = bind;

                myGrid1.Refresh();

            }

        }




        /// <summary>
        /// Only the first line is read, because the tax ID lives in the file header.
        /// </summary>
        private void AbrirArquivo()
        {
            string linhaleitura = "";


            // This read uses the reader's default encoding, unlike the Windows-1252 read used when
            // sending.
            using (StreamReader reader = new StreamReader(ArquivoCorrente.LocalArquivo))
            {
                linhaleitura = reader.ReadLine();

            }

            // ReadLine returns null for an empty file; the fallback gives LerCNPJ an empty line,
            // so CNPJ ends up empty.
            LerCNPJ(linhaleitura ?? "");

        }

        /// <summary>
        /// Builds the grid's fixed column set once, at construction; each column binds to an
        /// Arquivos property through DataPropertyName.
        /// </summary>
        private void MontarGride()
        {

            // The grid is read-only: rows come only from file selection, and values only from
            // processing.
            bind.AllowNew = false;
            bind.AllowEdit = false;

            // AutoGenerateColumns is off, so only the columns added here are shown, bound by
            // DataPropertyName.
            myGrid1.AutoGenerateColumns = false;
            myGrid1.AllowUserToDeleteRows = false ;
            myGrid1.DataSource = "";

            DataGridViewTextBoxColumn col;

            col = new DataGridViewTextBoxColumn();
            col.Width = 25;
            col.DataPropertyName = "Item";
            col.HeaderText = "Item";
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            myGrid1.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.Width = 280;
            col.DataPropertyName = "NomeArquivo";
            col.HeaderText = "Nome do Arquivo";
            myGrid1.Columns.Add(col);
        


            col = new DataGridViewTextBoxColumn();
            col.Width = 80;
            col.DataPropertyName = "TipoProc";
            col.HeaderText = "Processo";
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            myGrid1.Columns.Add(col);

            // The link-style column shows the Problemas text so a row's message looks clickable;
            // the click itself is handled in myGrid1_CellClick.
            DataGridViewLinkColumn linkColumn = new DataGridViewLinkColumn();
            linkColumn.Width = 140;
            linkColumn.HeaderText = "Mensagem";
            linkColumn.DataPropertyName = "Problemas";
            // CellClick finds this column by this Name, so the two must stay in sync.
            linkColumn.Name = "problemas";
            myGrid1.Columns.Add(linkColumn);

            col = new DataGridViewTextBoxColumn();
            col.Width = 100;
            col.HeaderText = "CNPJ";
            col.DataPropertyName = "CNPJ";
            myGrid1.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.Width = 60;
            col.HeaderText = "Tempo";
            col.DataPropertyName = "Tempo";
            myGrid1.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.Width = 50;
            col.HeaderText = "Linhas";
            col.DataPropertyName = "Linha";
            myGrid1.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.Width = 110;
            col.HeaderText = "Nr. Lote";
            col.DataPropertyName = "NumeroLote";
            myGrid1.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.Width = 35;
            col.HeaderText = "Cód";
            col.DataPropertyName = "LoteCodigo";
            myGrid1.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.Width = 800;
            col.HeaderText = "Descrição";
            col.DataPropertyName = "LoteDescricao";
            myGrid1.Columns.Add(col);


        }

        /// <summary>
        /// Takes the company tax ID from the third pipe-delimited field of a file's first line. A
        /// field counts only once a following "|" closes it, so "A|B|123|C" gives "123", and a line
        /// with fewer than three pipes leaves CNPJ empty.
        /// </summary>
        private void LerCNPJ(string primeiralinha)
        {
            // coluna counts the fields closed so far; linha collects the characters of the field
            // still open.
            int coluna = 0;

            string linha = "";
            string cnpj = "";
            for (int i = 0; i < primeiralinha.Length; i++)
            {
                // Characters are checked one at a time as one-letter substrings.
                if (primeiralinha.Substring(i, 1) == "|")
                {
                    switch (coluna)
                    {
                        case 2:
                            cnpj = linha;
                            break;
                    }
                    // Incremented after the switch, so the value matched is the index of the field
                    // just closed: 0, 1, then 2 for the tax ID.
                    coluna++;

                    linha = "";
                }
                else
                {
                    linha = linha + primeiralinha.Substring(i, 1);
                }

            }

            // Only field 2 is kept; text after the last pipe is never assigned.
            ArquivoCorrente.CNPJ = cnpj;
            // Repaints so the new CNPJ shows in its column.
            myGrid1.Refresh();

        }

        /// <summary>
        /// Sends the current file with the logged-in user's credentials, then polls the batch
        /// status and records the outcome on the row. Problems is the path for a missing file, a
        /// failed connection or any result code other than 103.
        /// </summary>
        private void EnviarNFPModelo1()
        {
            // The row shows Processando and the grid repaints before the slow send starts.
            ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Processando;
            myGrid1.Refresh();

            // Start time used for the Tempo column on each way out of this method.
            DateTime tinicio = DateTime.Now;
            TimeSpan tempo;

            nfp_1.Autenticacao aut = new Autenticacao();
            nfp_1.ArquivoNF_Mod1 ws = new ArquivoNF_Mod1();


            string linhaleitura;
            StringBuilder sarquivo = new StringBuilder();

            string retornoenvio = "";
            string retornoconsulta = "";
            byte tipocat = 0;
            // Only responsible values 1 and 2 map to a user category; any other value is sent as
            // category 0.
            if (Program.Usuario.Responsabel == 1)
                tipocat = 1;
            else
                if (Program.Usuario.Responsabel == 2)
                tipocat = 2;






            // The tax ID read from the file's first line is sent as part of authentication.
            aut.CNPJ = ArquivoCorrente.CNPJ;
            aut.Usuario = Program.Usuario.Usuario;
            aut.Senha = Program.Usuario.Senha;
            aut.CategoriaUsuario = tipocat;

            // Value is in milliseconds: 10 * 60 * 1000 = 600000.
            ws.Timeout = 10 * 60 * 1000;          // 10 minutos
            ws.AutenticacaoValue = aut;

            // Credentials and category are also copied to the row, which is later passed to
            // arqdb.Salvar.
            ArquivoCorrente.Usuario = Program.Usuario.Usuario;
            ArquivoCorrente.Senha = Program.Usuario.Senha;
            ArquivoCorrente.Categoria = tipocat;

            FileInfo fi = new FileInfo(ArquivoCorrente.LocalArquivo);


            int i;

            // A missing file skips reading and sending; the error text makes the method leave
            // through the problem branch below.
            if (!fi.Exists)
            {
                sberro.AppendLine("999 - Arquivo não localizado");
            }
            else
            {

                i = 0;
                // The file is re-read as Windows-1252 so the text sent matches the file's code
                // page. The line count is shown in the Linhas column.
                using (StreamReader reader = new StreamReader(ArquivoCorrente.LocalArquivo, Encoding.GetEncoding(1252)))
                {
                    // Lines are counted and rejoined with AppendLine, so every line of the text
                    // sent, the last one too, ends with Environment.NewLine.
                    while ((linhaleitura = reader.ReadLine()) != null)
                    {
                        i++;
                        sarquivo.AppendLine(linhaleitura);

                    }
                }
                ArquivoCorrente.Linha = i;

                // envia o arquivo
                try
                {
                    // Enviar takes the bare file name, the full text and a fixed description, and
                    // returns a pipe-delimited reply that LerArquivoRetorno parses.
                    retornoenvio = ws.Enviar(fi.Name, sarquivo.ToString(), "Arquivo enviado WebService");
                }
                catch
                {
                    // This reply has no third field, so LoteCodigo stays empty. It therefore
                    // differs from "103", and the text is recorded as an error below.
                    retornoenvio = "999|Problemas com a conexão com o Governo Estadual";
                }

                // Enviando is set before parsing; the polling block further down runs only while
                // the row still holds this state.
                ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Enviando;
                // Fills DataHora, NumeroLote, LoteCodigo and LoteDescricao on the row from the
                // reply.
                LerArquivoRetorno(retornoenvio);


            }

            // Only result code 103 counts as accepted. Every other reply, including an empty one
            // when the file is missing, is appended to the error text.
            if (ArquivoCorrente.LoteCodigo != "103")
            {
                sberro.AppendLine(retornoenvio);
            }


            // Cleared here and set to 1 on the error paths; myGrid1_CellClick opens the problem
            // window only when it is nonzero.
            ArquivoCorrente.ErrosNFe = 0;

            // sberro is shared across files. It must be cleared on every path out of this method,
            // or one file's errors would mark the next file as failed.
            if (!string.IsNullOrEmpty(sberro.ToString()))
            {
                ArquivoCorrente.Problemas = "Arquivo com problema";
                ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                ArquivoCorrente.ArquivoComProblema = sberro.ToString();
                ArquivoCorrente.ErrosNFe = 1;
                // Tempo is elapsed seconds with two decimals in the current culture, so 2.5
                // seconds shows as 2.50 or 2,50 followed by Seg.
                tempo = DateTime.Now - tinicio;
                ArquivoCorrente.Tempo = tempo.TotalSeconds.ToString("N2") + " Seg";
                sberro.Remove(0, sberro.Length);
                Refresh();
                return;
            }



            // Reached only when no error text was gathered, that is, when the file existed and the
            // send returned code 103.
            if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Enviando)
            {
                lerretornomod1 lerretno = new lerretornomod1();
                arquivodb arqdb = new arquivodb();
                // The file record is saved before polling so that ArquivoCorrente.Id is set. The
                // consulta entry and MostrarRetorno below are keyed by that Id.
                arqdb.Salvar(ArquivoCorrente);


                // status holds the last numeric status read, and the checks after the loop act on
                // it.
                int status = 0;
                int tentativas = 1;
                // Statuses 103 and 105 each count one try, so a batch still in progress is
                // queried five times in all and then left with that status. Any other status ends
                // polling at once by pushing tentativas past 5.
                do
                {
                    try
                    {
                        // The batch number taken from the send reply identifies the batch to
                        // query.
                        retornoconsulta = ws.Consultar(ArquivoCorrente.NumeroLote);
                        Consulta = lerretno.LerArquivoRetornoConsultaMOD1(retornoconsulta);
                        status = System.Convert.ToInt32(Consulta.Status);
                    }
                    catch
                    {
                        // A failed call or a status that is not numeric leaves the file saved as
                        // not received, so Consulta Protocolo queries it again.
                        ArquivoCorrente.Problemas = "999 Problemas com a conexão com o Governo Estadual";
                        ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                        tempo = DateTime.Now - tinicio;
                        ArquivoCorrente.Tempo = tempo.TotalSeconds.ToString("N2") + " Seg";
                        Refresh();
                        return;
                    }

                    // 104 and 124 are finished results handled after the loop; they share the stop
                    // with the error codes. For replies 103, 103, 104 the loop ends after the
                    // third query with status 104.
                    switch (status)
                    {
                        case 104:
                        case 124:
                        case 106:
                        case 214:
                        case 215:
                        case 225:
                        case 120:
                            tentativas = 10;
                            break;
                        default:
                            if (status == 103 || status == 105)
                                tentativas++;
                            else
                                tentativas = 10;
                            break;
                    }

                } while (tentativas <= 5);

                // Ties the status reply to the saved file record, for the report and the database.
                Consulta.Id = ArquivoCorrente.Id;


                // Error statuses mark the row as a problem with the reply's problem text; status
                // 214, for example, shows "214 Arquivo com problema".
                switch (status)
                {
                    case 106:
                    case 214:
                    case 215:
                    case 225:
                    case 120:
                        ArquivoCorrente.Problemas = Consulta.Status + " Arquivo com problema";
                        ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                        ArquivoCorrente.ArquivoComProblema = Consulta.Problemas;
                        ArquivoCorrente.ErrosNFe = 1;
                        myGrid1.Refresh();
                        break;

                }


                // 104 and 124 both end as Processado. 124 also puts the reply's problems into
                // sberro, so the row gets ErrosNFe 1 and an openable problem text while staying
                // blue.
                if (status == 104 || status == 124)
                {
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Processado;
                    ArquivoCorrente.Problemas = Consulta.Status + " " + Consulta.Alertas;
                    if (status == 124)
                    {
                        sberro.AppendLine(Consulta.Problemas);
                    }

                }


                // Batches still in processing are neither stored nor updated in the database. They
                // keep the Enviando state and can later be queried through the protocol screen.
                if (status == 103 || status == 105)
                {
                    ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Enviando;
                    ArquivoCorrente.Problemas = Consulta.Status + " Em Processamento";
                }
                else
                {
                    // Every final status is saved and the file record updated. This includes
                    // statuses outside the lists above, which leave TipoProc at Enviando.
                    consultadb con = new consultadb();
                    con.Salvar(Consulta);
                    arqdb.Atualizar(ArquivoCorrente);


                }


                // Dictionary.Add throws if this Id already has an entry, so each stored record may
                // be queried here only once per session.
                listaConsulta.Add(ArquivoCorrente.Id, Consulta);

                // Fills the text box with the status just received.
                MostrarRetorno(ArquivoCorrente.Id);

            }


            // Cleared so the next send starts without a stale reply.
            Consulta = null;

            tempo = DateTime.Now - tinicio;
            ArquivoCorrente.Tempo = tempo.TotalSeconds.ToString("N2") + " Seg";

            // At this point the text can only come from a status 124 reply, since earlier errors
            // left through the problem branch.
            if (!string.IsNullOrEmpty(sberro.ToString()))
            {
                ArquivoCorrente.ArquivoComProblema = sberro.ToString();
                ArquivoCorrente.ErrosNFe = 1;
            }
            sberro.Remove(0, sberro.Length);

            Refresh();
        }


        /// <summary>
        /// Shows the stored status query for a record Id. It does nothing when that Id has no
        /// entry, as with rows never sent or still unsaved.
        /// </summary>
        private void MostrarRetorno(int nid)
        {
            consulta consul = null;
            if (!listaConsulta.TryGetValue(nid, out consul))
            {
                consul = null;
            }

            if (consul == null)
                return;

            // Builds a labelled text block of the reply's fields, one line per topic, with dotted
            // labels padded to a common width.
            StringBuilder lmensagem = new StringBuilder();


            lmensagem.AppendLine("Arquivo................: " + consul.NomeArquivo);
            lmensagem.AppendLine("Número Protocolo.......: " + consul.Protocolo + " - Status: " + consul.Status + " - Alertas: " + consul.Alertas + " - Nr. Alertas: " + consul.NrAlertas);

            lmensagem.AppendLine("CNPJ Empresa...........: " + consul.CNPJ + " - Razão Social: " + consul.NomeEmpresa + " - Responsável: " + consul.Responsavel);
            lmensagem.AppendLine("Tipo Processamento.....: " + consul.TipoProc + " - Nome Arquivo: " + consul.NomeArquivo + " - Tamanho Arquivo: " + consul.Tamanho + " Hash: " + consul.Hash);
            lmensagem.AppendLine("Observações............: " + consul.Observacao + " - Data Recebimento: " + consul.DataRec + " - Data de Processamento: " + consul.DataPro);
            lmensagem.AppendLine("Tempo Processamento....: " + consul.Tempo + "- Data Inicial: " + consul.DataIni + " Data Final: " + consul.DataFin);
            lmensagem.AppendLine("NFs Enviadas...........: " + consul.NfsEnviadas + " NFs Processadas: " + consul.NfsProcessa + " NFs Rejeitadas: " + consul.NfsRejeitadas);
            lmensagem.AppendLine("Valor Total Informada..: " + consul.VlrTotalInf + " Valor Total Registrado: " + consul.VlrTotalReg);
            lmensagem.AppendLine("Problemas..............: " + consul.Problemas);

            // Replaces the whole text box content.
            textBox1.Text = lmensagem.ToString();
            return;

        }


        /// <summary>
        /// Sending starts only after the user dialog returns a user name, a password and a nonzero
        /// responsible value.
        /// </summary>
        private void myButton1_Click(object sender, EventArgs e)
        {
            // Once the login dialog closes, the checks run on Program.Usuario in order: user name,
            // password, responsible value. The first empty one stops with a message.
            UserLoginForm frm = new UserLoginForm();
            frm.ShowDialog();

            if (string.IsNullOrEmpty(Program.Usuario.Usuario))
            {
                MessageBox.Show("Usuario não pode estar em branco", "Welnozo", MessageBoxButtons.OK);
                return;
            }
            else
                if (string.IsNullOrEmpty(Program.Usuario.Senha))
            {
                MessageBox.Show("Senha Não Pode estar em branco", "Welnozo", MessageBoxButtons.OK);
                return;
            }
            else
                    if (Program.Usuario.Responsabel == 0)
            {
                MessageBox.Show("Responsavel Pelo Envio Nao pode estar em branco", "Welnozo", MessageBoxButtons.OK);
                return;
            }


            FazerIntegracaoAutomatico();
        }

        /// <summary>
        /// Only rows still waiting are sent, so running it again skips files already processed or
        /// failed. Blue marks processed rows and red marks rows with problems.
        /// </summary>
        private void FazerIntegracaoAutomatico()
        {



            // Walks all rows in list order and sends only the waiting ones; the label shows
            // progress such as Arquivo(s): 2/5 on the second of five rows.
            for (int i = 0; i < bind.Count; i++)
            {
                int ii = i + 1;
                myLabel1.Text = "Arquivo(s): " + ii.ToString() + "/" + bind.Count.ToString();

                // Moving the current cell fires CellEnter, which resets ArquivoCorrente. It is set
                // again on the next line for that reason.
                myGrid1.CurrentCell = myGrid1.Rows[i].Cells[0];

                ArquivoCorrente = bind[i];

                // Rows in any other state, such as Processado, Problemas or Enviando, are only
                // recolored.
                if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Aguardando)
                {
                    // TipoArq tags the row as a model 1 file before the send.
                    ArquivoCorrente.TipoArq = "MOD 1";
                    EnviarNFPModelo1();
                }

                if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Processado)
                    myGrid1.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                else
                    if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Problemas)
                {

                    myGrid1.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                }

                // Repaints after each row because the whole loop runs inside the button's click
                // handler.
                Refresh();
            }

            Refresh();
        }

        /// <summary>
        /// Splits the send reply into date/time, batch number, result code and description. Any
        /// text after the last "|" replaces the description, so "dt|42|103|ok" yields code "103"
        /// and description "ok".
        /// </summary>
        private void LerArquivoRetorno(string cretorno)
        {
            // Uses the same field-closing scan as LerCNPJ, keeping fields 0 to 3 and dropping any
            // later closed field.
            int coluna = 0;

            string linha = "";

            string _datahora = "";
            string _nrlote = "";
            string _loteCodigo = "";
            string _loteDescri = "";

            for (int i = 0; i < cretorno.Length; i++)
            {
                if (cretorno.Substring(i, 1) == "|")
                {
                    switch (coluna)
                    {
                        case 0:
                            _datahora = linha;
                            break;
                        case 1:
                            _nrlote = linha;
                            break;
                        case 2:
                            _loteCodigo = linha;
                            break;

                        case 3:
                            _loteDescri = linha;
                            break;



                    }

                    coluna++;

                    linha = "";
                }
                else
                {
                    linha = linha + cretorno.Substring(i, 1);
                }

            }


            // Trailing text without a closing pipe becomes the description. For the
            // connection-failure reply, field 0 becomes "999", batch number and code stay empty,
            // and the message becomes the description.
            if (!string.IsNullOrEmpty(linha))
                _loteDescri = linha;

            // All four values overwrite the row's earlier ones, even when they are empty.
            ArquivoCorrente.DataHora = _datahora;
            ArquivoCorrente.NumeroLote = _nrlote;
            ArquivoCorrente.LoteCodigo = _loteCodigo;
            ArquivoCorrente.LoteDescricao = _loteDescri;
        }

        /// <summary>
        /// Clicks on headers (negative indexes) are ignored. The problem window opens only from the
        /// message column, and only for rows flagged with errors.
        /// </summary>
        private void myGrid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0)
                return;

            if (e.RowIndex < 0)
                return;


            // Clicking any cell also makes its row current.
            ArquivoCorrente = bind[e.RowIndex];

            if (ArquivoCorrente == null)
                return;


            // Recolors the row by state, in the same way as the send loop.
            if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Processado)
                myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
            else
                if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Problemas)
                myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;



            if (myGrid1.Columns[e.ColumnIndex].Name == "problemas")
            {
                if (ArquivoCorrente.ErrosNFe != 0)
                {
                    // The window gets the accumulated error text saved on the row.
                    formproblemas frm = new formproblemas(ArquivoCorrente.ArquivoComProblema);
                    frm.Show();

                }

            }

        }

        /// <summary>
        /// Id 0 means the row was never saved, so there is nothing to show.
        /// </summary>
        private void myGrid1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // This also fires when the send loop moves the current cell, which is why that loop
            // sets ArquivoCorrente again; a row with a stored reply then shows it in the text box.
            ArquivoCorrente = bind[e.RowIndex];

            if (ArquivoCorrente.Id != 0)
                MostrarRetorno(ArquivoCorrente.Id);
        }

        private void Modelo1Form_Load(object sender, EventArgs e)
        {

        }

        private void myButton3_Click(object sender, EventArgs e)
        {
            // Only the grid rows, text box and label are cleared. listaConsulta keeps its entries,
            // so the report and MostrarRetorno still see earlier replies.
            bind.Clear();
            textBox1.Clear();
            myLabel1.Text = "";

        }

        private void consultaProtocoloToolStripMenuItem_Click(object sender, EventArgs e)
        {
            protomod1 frm = new protomod1();
            frm.ShowDialog();
        }

        /// <summary>
        /// The receipt report is built from every status query gathered in this session, in the
        /// proto data set tables.
        /// </summary>
        private void myButton4_Click(object sender, EventArgs e)
        {



            // DataSet.Clear empties every table first, so printing twice does not duplicate rows.
            proto1.Clear();

            montarrelatorio mont = new montarrelatorio();

            // The header table gets the report title and an empty second text.
            mont.MontarCabeca(proto1.Tables["Cabeca"], "RELATÓRIO ARQUIVOS MOD 1", "");


            mont.MontarEmpresaMod1(proto1.Tables["Empresa"]);
            // Adds one receipt entry for each status reply kept in listaConsulta this session.
            mont.MontarDadosReciboMod1(listaConsulta, proto1.Tables["Proto"]);

            recibo rel = new recibo();
            // The report reads the filled data set; the viewer opens at 120% zoom without the
            // group tree.
            rel.SetDataSource(proto1);

            preview espv = new preview();
            espv.crystalReportViewer1.ReportSource = rel;
            espv.crystalReportViewer1.DisplayGroupTree = false;
            espv.crystalReportViewer1.Zoom(120);

            espv.Text = "Protocolo de Entrega de Arquivos";

            // Show, not ShowDialog, so the preview stays open beside this form.
            espv.Show();
        }

        private void sobreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sobre frm = new sobre();
            frm.ShowDialog();
        }

        private void protocoloToolStripMenuItem_Click(object sender, EventArgs e)
        {
            imprimirprotocolo imp = new imprimirprotocolo(null, "MOD 1");
            imp.ShowDialog();

        }

        /// <summary>
        /// Opened without blocking, so this form stays usable.
        /// </summary>
        private void consultaSiteSecretariaDaFazendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Site frm = new Site();
            frm.Show();
        }

        /// <summary>
        /// Disposes the designer container when there is one, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the CellClick, CellEnter, menu and button
        /// handlers. Setup sits between BeginInit/EndInit and SuspendLayout/ResumeLayout calls, so
        /// layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Modelo1Form));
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
            this.proto1 = new proto();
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
            this.myGrid1.BackgroundColor = System.Drawing.Color.Beige;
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
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem.ForeColor = System.Drawing.Color.Khaki;
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem.Name = "consultaSiteSecretariaDaFazendaToolStripMenuItem";
            this.consultaSiteSecretariaDaFazendaToolStripMenuItem.Size = new System.Drawing.Size(215, 20);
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
            // Modelo1Form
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
            this.Name = "Modelo1Form";
            this.Text = "Enviar Arquivo Modelo 1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Modelo1Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.myGrid1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proto1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
