/*
 * Sends ECF files to a remote service through the nfp_ecf proxy in batches and shows each file's
 * outcome in a grid. A company must be chosen first. It is picked automatically when only one is
 * registered, otherwise from a list or the registration dialog, and its CNPJ, user and password
 * are read from the empresaescolhida object. Files the user selects are appended to the bound list
 * without duplicates. Each waiting file is then read, sent or rectified, its pipe-delimited
 * receipt parsed and saved, and its batch number queried until the status leaves a retry set.
 * Per-file state travels through the shared fields ArquivoCorrente, sberro and Consulta, and query
 * results are cached by file Id in listaConsulta for the detail box and the printed report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using DraleZo;

namespace nfp
{
    public partial class EcfSubmissionForm : myForm
    {

        /// <summary>
        /// Null until a company is chosen; VerificarGeral blocks sending while it is null, and
        /// EscolherEmpresa replaces it with a new instance on every choice.
        /// </summary>
        public empresaescolhida EmpresaEscolhida = null;
        /// <summary>
        /// The file being worked on. FazerIntegracaoAutomatico, EnviarNFPECF and LerArquivoRetorno
        /// all read and write it, and the grid's CellClick and CellEnter handlers also reassign it
        /// to whatever row is entered.
        /// </summary>
        Arquivos ArquivoCorrente = null;
        /// <summary>
        /// Error text collected for the file being sent. A non-empty value after the send marks the
        /// file as failed, and it is emptied before the next file so errors do not carry over.
        /// </summary>
        private StringBuilder sberro = new StringBuilder();
        /// <summary>
        /// Backing list of the grid; row i of myGrid1 is bind[i], which the cell handlers rely on
        /// when they index by RowIndex.
        /// </summary>
        BindingList<Arquivos> bind = new BindingList<Arquivos>(); 
        /// <summary>
        /// Query results of this session keyed by file Id; feeds MostrarRetorno and the printed
        /// report, and is emptied by Limpar.
        /// </summary>
        Dictionary<int, consulta> listaConsulta = new Dictionary<int, consulta>();
        /// <summary>
        /// Result of the last status query, set while a file is polled and reset to null once that
        /// file is done.
        /// </summary>
        consulta Consulta = null;
        /// <summary>
        /// Number of registered companies, set by ContarRegistro; EscolherEntidades shows the
        /// picker only when it is above one.
        /// </summary>
        int nTotal = 0;

        public EcfSubmissionForm()
        {
            InitializeComponent();
            MontarGride();
            // ContarRegistro runs here so nTotal is set before the Shown handler calls
            // EscolherEntidades; with exactly one company it is already selected at this point.
            ContarRegistro();
            toolTip1.SetToolTip(checkBox1,"Somente para arquivo ECF");
            myTextBox4.Text = "ECF(s)";
        }

        private void myButton1_Click(object sender, System.EventArgs e)
        {

            

        }

        void  MontarGride()
        {
            // Users cannot add or edit rows through the grid; rows only come from CarregarArquivo.
            bind.AllowNew = false;
            bind.AllowEdit = false;

            // With generation off, only the columns added below appear, each bound through
            // DataPropertyName to a property of Arquivos.
            myGrid1.AutoGenerateColumns = false;
            myGrid1.AllowUserToDeleteRows = false;
            myGrid1.DataSource = "";

            DataGridViewTextBoxColumn dColB = new DataGridViewTextBoxColumn();
            dColB.Width = 40;
            dColB.DataPropertyName = "Item";
            dColB.HeaderText = "Item";
            dColB.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            myGrid1.Columns.Add(dColB);

            dColB = new DataGridViewTextBoxColumn();
            dColB.Width = 170;
            dColB.DataPropertyName = "NomeArquivo";
            dColB.HeaderText = "Nome do Arquivo";
            myGrid1.Columns.Add(dColB);

            dColB = new DataGridViewTextBoxColumn();
            dColB.Width = 80;
            dColB.DataPropertyName = "TipoProc";
            dColB.HeaderText = "Processo";
            dColB.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            myGrid1.Columns.Add(dColB);

            // The message column is a link column named "problemas"; CellClick finds it by that
            // Name to open the file's error text.
            DataGridViewLinkColumn lColB = new DataGridViewLinkColumn();
            lColB.Width = 200;
            lColB.HeaderText = "Mensagem";
            lColB.DataPropertyName = "Problemas";
            lColB.Name = "problemas";
            myGrid1.Columns.Add(lColB);

            dColB = new DataGridViewTextBoxColumn();
            dColB.Width = 60;
            dColB.HeaderText = "Tempo";
            dColB.DataPropertyName = "Tempo";
            myGrid1.Columns.Add(dColB);

            dColB = new DataGridViewTextBoxColumn();
            dColB.Width = 50;
            dColB.HeaderText = "Linhas";
            dColB.DataPropertyName = "Linha";
            myGrid1.Columns.Add(dColB);

            dColB = new DataGridViewTextBoxColumn();
            dColB.Width = 115;
            dColB.HeaderText = "Data Hora";
            dColB.DataPropertyName = "DataHora";
            myGrid1.Columns.Add(dColB);

            dColB = new DataGridViewTextBoxColumn();
            dColB.Width = 130;
            dColB.HeaderText = "Nr. Lote";
            dColB.DataPropertyName = "NumeroLote";
            myGrid1.Columns.Add(dColB);

            dColB = new DataGridViewTextBoxColumn();
            dColB.Width = 35;
            dColB.HeaderText = "Cód";
            dColB.DataPropertyName = "LoteCodigo";
            myGrid1.Columns.Add(dColB);

            dColB = new DataGridViewTextBoxColumn();
            dColB.Width = 800;
            dColB.HeaderText = "Descrição";
            dColB.DataPropertyName = "LoteDescricao";
            myGrid1.Columns.Add(dColB);

        }

        /// <summary>
        /// The checks run in this order because each later one dereferences what an earlier one
        /// proved non-null: Entidade after VerificarSeExisteEntidade, Senha after VerificarUsuario.
        /// The first failure shows a message and nothing is added.
        /// </summary>
        private void CarregarArquivo(BindingList<Arquivos> bindesco)
        {
            if (!VerificarGeral()) return;
            if (!VerificarSeExisteEntidade()) return;
            if (!VerificarSeExisteCategoria()) return;
            if (!VerificarUsuario()) return;
            if (!VerificarSenhaUsuario()) return;

             // novo records whether any file was added; existe is reset after each candidate.
             int novo = 0;
            int existe = 0; 
            for (int i = 0; i < bindesco.Count; i++)
            {
                // Duplicates are matched on LocalArquivo against every row already listed,
                // including rows from earlier selections. Example: with 2 rows present and 3 files
                // picked, one of them already listed, two rows are appended.
                for (int xi = 0; xi < bind.Count; xi++)
                {
                    if (bind[xi].LocalArquivo == bindesco[i].LocalArquivo)
                        existe = 1;
                }
                if (existe == 0)
                {
                    novo = 1;
                    Arquivos novoarq = bindesco[i];
                    bind.Add(novoarq);
                    // Item is the 1-based row number, so in the example above the appended rows
                    // get 3 and 4.
                    novoarq.Item = bind.Count;
                }
                existe = 0;
            }

            // Sending starts only if something new was added; selecting the same files again does
            // nothing.
            if (novo == 1)
            {
                // Binding after the adds makes the grid show the new rows before sending begins,
                // so the loop below can move the current cell onto them.
                myGrid1.DataSource = bind;
                myGrid1.Refresh();

                FazerIntegracaoAutomatico();
              }
        }

        private void FazerIntegracaoAutomatico()
        {

            // Every row is visited, but only rows still Aguardando are sent; rows from earlier
            // runs are only recolored.
            for (int i = 0; i < bind.Count; i++)
            {
                int j = i + 1;
                // Progress is shown as position over total, e.g. "Arquivo(s): 2/5" for the second
                // of five rows.
                myLabel8.Text = "Arquivo(s): " + j.ToString() + "/" + bind.Count.ToString();
                // Moving the current cell fires CellEnter, which also sets ArquivoCorrente to
                // bind[i] and shows any cached result; the next line sets the same row again.
                myGrid1.CurrentCell = myGrid1.Rows[i].Cells[0];

                ArquivoCorrente = bind[i];
                if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Aguardando)
                {
                    ArquivoCorrente.TipoArq = "ECF";
                    EnviarNFPECF();
                }
                // Blue marks processed rows and red marks failed ones; other states keep the
                // default color.
                if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Processado)
                    myGrid1.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                else if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Problemas)
                {
                    myGrid1.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                }
                // Refresh repaints at once; the whole batch runs inside this call on the UI
                // thread, so without it the screen would not update between files.
                Refresh();
           }
            Refresh();

        }

        private void myButton2_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private bool VerificarGeral()
        {
            bool ok = true;
            if (EmpresaEscolhida == null)
            {
                MessageBox.Show("Nenhuma Empresa Foi Escolhida", "Sistema", MessageBoxButtons.OK);
                return false;
            }
            return ok;

        }
        /// <summary>
        /// A missing Entidade and an empty CNPJ give the same message; the CNPJ is what
        /// EnviarNFPECF authenticates with.
        /// </summary>
        private bool VerificarSeExisteEntidade()
        {
            bool ok = true;
            if (EmpresaEscolhida.Entidade == null)
            {
                MessageBox.Show("Favor Escolher Alguma Empresa", "Sistema", MessageBoxButtons.OK);
                return false;
            }
            else if (string.IsNullOrEmpty(EmpresaEscolhida.Entidade.CNPJ))
            {
                MessageBox.Show("Favor Escolher Alguma Empresa", "Sistema", MessageBoxButtons.OK);
                return false;
            }
            return ok;
        }

        /// <summary>
        /// Categoria 0 is rejected here; EnviarNFPECF passes 1 and 2 through and sends any other
        /// value as 0.
        /// </summary>
        private bool VerificarSeExisteCategoria()
        {
            bool ok = true;
            if (EmpresaEscolhida.Entidade.Categoria == 0)
            {
                MessageBox.Show("Não existe categoria do Contribuinte, Favor informar no cadastro de empresas", "Sistema", MessageBoxButtons.OK);
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Checks Senha for null so that VerificarSenhaUsuario, which runs after it, can read Senha
        /// without its own check.
        /// </summary>
        private bool VerificarUsuario()
        {
            bool ok = true;
            if ((EmpresaEscolhida.Senha == null) || (string.IsNullOrEmpty(EmpresaEscolhida.Senha.Usuario)))
            {
                MessageBox.Show("Usuário Não Cadastrado", "Sistema", MessageBoxButtons.OK);
                ok = false;
            }
            return ok;

        }

        private bool VerificarSenhaUsuario()
        {
            bool ok = true;
            if (string.IsNullOrEmpty(EmpresaEscolhida.Senha.SenhaUsuario))
            {
                MessageBox.Show("Senha do Usuário Não Cadastrado", "Sistema", MessageBoxButtons.OK);
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Sends ArquivoCorrente and records the outcome on that Arquivos object. Errors before or
        /// during the send end in the sberro branch below. A four-part receipt leads to saving the
        /// file, polling its batch and, for final statuses, saving the result.
        /// </summary>
        private void EnviarNFPECF()
        {
            myLabel6.Text = ArquivoCorrente.LocalArquivo;
            myLabel6.Refresh();

            // Processando holds while the file is read and sent; it becomes Enviando on a valid
            // receipt or Problemas on any error.
            ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Processando;

            DateTime inicio = DateTime.Now;

            nfp_ecf.Autenticacao a = new nfp_ecf.Autenticacao();
            nfp_ecf.ArquivoCF c = new nfp_ecf.ArquivoCF();
            string linha;
            StringBuilder arquivo = new StringBuilder();
            string retorno = "";
            string consulta = "";
            // Only categories 1 and 2 are passed on; any other value is sent as 0.
            byte categoria = 0;
            if (EmpresaEscolhida.Entidade.Categoria == 1) categoria = 1;
            else if (EmpresaEscolhida.Entidade.Categoria == 2) categoria = 2;

            a.CNPJ = EmpresaEscolhida.Entidade.CNPJ;
            a.Usuario = EmpresaEscolhida.Senha.Usuario.Trim();
            a.Senha = EmpresaEscolhida.Senha.SenhaUsuario.Trim();
            a.CategoriaUsuario = categoria;
            c.AutenticacaoValue = a;

            // When the file is missing, nothing is sent and retorno stays empty, so the four-part
            // check below adds a second line "999 - " to sberro.
            FileInfo file = new FileInfo(ArquivoCorrente.LocalArquivo);
            if (!file.Exists)
            {
                sberro.AppendLine("999 - Arquivo não localizado");
            }
            else
            {
                int nl = 0;
                // Reads the file as code page 1252 and rebuilds it line by line, counting lines
                // for the Linhas column. AppendLine ends every line with Environment.NewLine, so
                // the sent text uses that line ending whatever the file had.
                StreamReader sr = new StreamReader(ArquivoCorrente.LocalArquivo,Encoding.GetEncoding(1252));
                while ((linha = sr.ReadLine()) != null)
                {
                    nl++;
                    arquivo.AppendLine(linha);
                }
                sr.Close();

                ArquivoCorrente.Linha = nl;

                try
                {
                    // Timeout is set on the proxy object c, which the polling below reuses for
                    // Consultar.
                    c.Timeout = 600000;
                    // The Retificar checkbox picks the rectifying call; either call gets the same
                    // file name, text and flags.
                    if (!checkBox1.Checked)
                        retorno = c.Enviar(file.Name, arquivo.ToString(), true, "Arquivo enviado WebService");
                    else
                        retorno = c.Retificar(file.Name, arquivo.ToString(), true, "Arquivo enviado WebService");


                }
                catch
                {
                    // Any exception becomes a two-part reply, which the four-part check below
                    // turns into the error "999 - 999|Problemas com a conexão com o Governo
                    // Estadual".
                    retorno = "999|Problemas com a conexão com o Governo Estadual";
                    
                }
            }

            // A valid receipt has exactly four pipe-separated fields. Anything else is kept as
            // error text, including an empty retorno, which splits into one field.
            string[] res = retorno.Split('|');
            if (res.Length != 4)
            {
                sberro.AppendLine("999 - " + retorno);
            }
            else
            {
                ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Enviando;

                // Fills DataHora, NumeroLote, LoteCodigo and LoteDescricao; NumeroLote is the
                // value the polling below queries.
                LerArquivoRetorno(retorno);


            }
            // Failure path: the file is marked with the collected text, which the Mensagem link
            // opens, and nothing is saved to the database.
            if (!string.IsNullOrEmpty(sberro.ToString()))
            {
                ArquivoCorrente.Problemas = "Arquivo com problema";
                ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                ArquivoCorrente.ArquivoComProblema = sberro.ToString();
                ArquivoCorrente.ErrosNFe = 1;
                // Emptied so the next file starts without this file's errors.
                sberro.Remove(0, sberro.Length);
                TimeSpan tstart = DateTime.Now - inicio;
                // Elapsed seconds with two decimals, e.g. 3.456 s shows as "3.46 Seg", with the
                // separator taken from the current culture.
                ArquivoCorrente.Tempo = tstart.TotalSeconds.ToString("N2") + " Seg";
            }
           else
           {
                ArquivoCorrente.ErrosNFe = 0;
                // Saved with the company Id before polling, so the file is stored even if the
                // query fails.
                ArquivoCorrente.IdEmp = EmpresaEscolhida.Entidade.Id;
                arquivodb badb = new arquivodb();
                badb.Salvar(ArquivoCorrente);

                if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Enviando)
                {
                    int cstatus = 0;
                    int contar = 1;
                    // Queries the batch until its status leaves the retry set 103, 123, 122, 105,
                    // 501 or five queries have been made. Over five retry replies contar goes 1,
                    // 2, 3, 4, 5, 6 and the loop ends. Any other status sets it to 10 and ends the
                    // loop after that query. Queries follow each other with no wait between them.
                    do
                    {
                        try
                        {
                            consulta = c.Consultar(ArquivoCorrente.NumeroLote);
                        }
                        catch
                        {
                            // A failed call leaves the file saved as not received, so Consulta
                            // Protocolo queries it again.
                            ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
                            ArquivoCorrente.Problemas = "999 Problemas com a conexão com o Governo Estadual";
                            myGrid1.Refresh();
                            return;
                        }
                        // lerstatus reads the numeric status from the raw reply; the full reply is
                        // parsed only once, after the loop.
                        cstatus = lerstatus.LerStatusConsulta(consulta);
                        if (cstatus == 103 || cstatus == 123 || cstatus == 122 || cstatus == 105 || cstatus == 501)
                        {
                            contar++;
                        }
                        else
                        {
                            contar = 10;
                        }

                    } while (contar <= 5);
                    
                     lerretornoecf l = new lerretornoecf();
                     // Only the last reply is parsed; Consulta.Id links it to the file for
                     // listaConsulta and the database.
                     Consulta = l.LerArquivoRetornoConsultaECF(consulta);

                     Consulta.Id = ArquivoCorrente.Id;

                     // Problemas gets status and alerts for every outcome; the branches below
                     // assign the same text again.
                     ArquivoCorrente.Problemas = Consulta.Status + " " + Consulta.Alertas;

                     // 104, 124 and 120 mark the file Processado. For 124 and 120, the result's
                     // Problemas is also added to sberro, so the row carries error text while
                     // staying processed.
                     if (cstatus == 104 || cstatus == 124 || cstatus == 120)
                     {
                         ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Processado;
                         ArquivoCorrente.Problemas = Consulta.Status + " " + Consulta.Alertas;
                         if (cstatus == 124 || cstatus == 120)
                         {
                             sberro.AppendLine(Consulta.Problemas);
                         }
                     }

                     if (cstatus == 103 || cstatus == 123 || cstatus == 105 || cstatus == 121 || cstatus == 122)
                     {
                         ArquivoCorrente.Problemas = Consulta.Status + " " + Consulta.Alertas;
                     }

                     // Dictionary.Add throws if this Id is already a key, so a file Id can be
                     // added only once until Limpar clears the dictionary.
                     listaConsulta.Add(ArquivoCorrente.Id, Consulta);

                     MostrarRetorno(ArquivoCorrente.Id);

                    // Results still in the pending set 103, 123, 105, 121, 122 stay only in
                    // memory, and the file keeps the record first saved. Other results, including
                    // a 501 still present after the last try, save the query and update the file.
                    if(cstatus != 103 &&  cstatus != 123 && cstatus != 105 && cstatus != 121 && cstatus != 122)
                    {
                        consultadb cdb = new consultadb();
                        cdb.Salvar(Consulta);

                        badb.Atualizar(ArquivoCorrente);

                    }
        
            
                }
                
                // Cleared so no later file sees this result; the object stays reachable through
                // listaConsulta.
                Consulta = null;

                TimeSpan tstart = DateTime.Now - inicio;
                ArquivoCorrente.Tempo = tstart.TotalSeconds.ToString("N2") + " Seg";
                // On this path sberro holds only text added for 124 or 120, which sets ErrosNFe
                // while the file keeps its processed state.
                if (!string.IsNullOrEmpty(sberro.ToString()))
                {
                    ArquivoCorrente.ArquivoComProblema = sberro.ToString();
                    ArquivoCorrente.ErrosNFe = 1;
                }
                sberro.Remove(0, sberro.Length);

                myGrid1.Refresh();
           }

        }

        private void myGrid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes come from header cells and are ignored.
            if (e.ColumnIndex < 0) return;
            if (e.RowIndex < 0) return;

            // The row index doubles as the index into bind.
            ArquivoCorrente = bind[e.RowIndex];

            myLabel6.Text = ArquivoCorrente.LocalArquivo;
            myLabel6.Refresh();
            if (ArquivoCorrente == null) return;
            if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Processado)
                myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
            else if (ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Problemas)
                myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;

            // Only the Mensagem column opens the error window, and only for files flagged through
            // ErrosNFe.
            if (myGrid1.Columns[e.ColumnIndex].Name == "problemas")
            {
                if (ArquivoCorrente.ErrosNFe != 0)
                {
                    formproblemas f = new formproblemas(ArquivoCorrente.ArquivoComProblema);
                    f.Show();
                }
            }

            // Rows with Id 0 skip the lookup; other rows show their cached result when
            // listaConsulta has one.
            if (ArquivoCorrente.Id != 0)
                MostrarRetorno(ArquivoCorrente.Id);

        }

        /// <summary>
        /// Splits the receipt on '|' by hand: each field closed by a pipe goes to the slot for its
        /// position, and text after the last pipe becomes LoteDescricao. Example: "A|B|C|D" gives
        /// DataHora A, NumeroLote B and LoteCodigo C at the three pipes, and D is left in pedaco
        /// for LoteDescricao.
        /// </summary>
        private void LerArquivoRetorno(String cretorno)
        {
            int j = 0;
            string pedaco = "";
            string DataHora = "";
            string NumeroLote = "";
            string LoteCodigo = "";
            string LoteDescricao = "";


            for (int i = 0; i < cretorno.Length; i++)
            {
                if (cretorno.Substring(i, 1) == "|")
                {
                    switch (j)
                    {
                        case 0:
                            DataHora = pedaco;
                            break;
                        case 1:
                            NumeroLote = pedaco;
                            break;
                        case 2:
                            LoteCodigo = pedaco;
                            break;
                        case 3:
                            LoteDescricao = pedaco;
                            break;
                    }
                    j = j + 1;
                    pedaco = "";
                }
                else
                {
                    pedaco = pedaco + cretorno.Substring(i, 1);
                }
            }
            // Leftover text overrides whatever case 3 set; with exactly four fields this is the
            // only place LoteDescricao is filled.
            if (!string.IsNullOrEmpty(pedaco))
                LoteDescricao = pedaco;

            ArquivoCorrente.DataHora = DataHora;
            ArquivoCorrente.NumeroLote = NumeroLote;
            ArquivoCorrente.LoteCodigo = LoteCodigo;
            ArquivoCorrente.LoteDescricao = LoteDescricao;


        }

        /// <summary>
        /// Writes the cached result for nid to the detail box. It does nothing when listaConsulta
        /// has no entry, so the box keeps its previous text.
        /// </summary>
        private void MostrarRetorno(int nid)
        {

            consulta nota = null;
            if (!listaConsulta.TryGetValue(nid, out nota))
            {
                nota = null;
            }

            if (nota == null) return;

            StringBuilder texto = new StringBuilder();

            texto.AppendLine("Arquivo................: " + nota.NomeArquivo);
            texto.AppendLine("Número Protocolo.......: " + nota.Protocolo + " - Status: " + nota.Status + " - Alertas: " + nota.Alertas + " - Nr. Alertas: " + nota.NrAlertas);
            texto.AppendLine("CNPJ Empresa...........: " + nota.CNPJ + " - Razão Social: " + nota.NomeEmpresa + " - Responsável: " + nota.Responsavel);
            texto.AppendLine("Tipo Processamento.....: " + nota.TipoProc + " - Nome Arquivo: " + nota.NomeArquivo + " - Tamanho Arquivo: " + nota.Tamanho + " Hash: " + nota.Hash);
            texto.AppendLine("Observações............: " + nota.Observacao + " - Data Recebimento: " + nota.DataRec + " - Data de Processamento: " + nota.DataPro);
            texto.AppendLine("Tempo Processamento....: " + nota.Tempo + " - Data Referencia Arquivo: " + nota.DataRef);
            // Valor is shown with two decimals.
            texto.AppendLine("Nr. de CFS Processados.: " + nota.CFSProc + " - Valor Processado Lote..: " + nota.Valor.ToString("N02"));
            texto.AppendLine("Problemas..............: " + nota.Problemas);
            textBox1.Text = texto.ToString();

        }
        
        /// <summary>
        /// After the registration dialog, a company with a non-zero Id becomes the chosen one, and
        /// the list is cleared first when its CNPJ differs from the current company. Otherwise
        /// companies are counted again and the picker may appear.
        /// </summary>
        private void empresasToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            cadastroempresas f = new cadastroempresas();
            f.ShowDialog();
            if (f.Entidades != null && f.Entidades.Id != 0)
            {
                if (EmpresaEscolhida != null)
                {
                    if (EmpresaEscolhida.Entidade != null)
                    {
                        if (EmpresaEscolhida.Entidade.CNPJ != f.Entidades.CNPJ)
                            Limpar();
                    }
                }
                if (!string.IsNullOrEmpty(f.Entidades.CNPJ))
                {
                    EscolherEmpresa(f.Entidades.CNPJ);
                }
            }
            else
            { 
                ContarRegistro();
                EscolherEntidades();
                Refresh();
            }
        }

        private void myButton3_Click(object sender, System.EventArgs e)
        {
            Limpar();
        }

        /// <summary>
        /// Clears the file list, cached results and labels; grid rows go with bind once the grid is
        /// bound to it. EmpresaEscolhida is kept.
        /// </summary>
        private void Limpar()
        {
            myTextBox4.Clear();
            textBox1.Clear();
            bind.Clear();
            listaConsulta.Clear();

            myLabel6.Text = "";
            myLabel8.Text = "";
   
        }

        private void contabilistaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            contador f = new contador();
            f.ShowDialog();
        }

        private void escolherEmpresaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ContarRegistro();
            EscolherEntidades();
        }

        private void saidaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Application.Exit();

        }

        private void arquivoECFToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            myTextBox4.Text = "ECF(s)";
            SelecionarArquivos();

         }

        /// <summary>
        /// The files dialog fills bindl; an empty list only shows a message.
        /// </summary>
        private void SelecionarArquivos()
        {
            files f = new files();
            f.ShowDialog();
            if (f.bindl.Count <= 0)
            {
                MessageBox.Show("Nenhum Arquivo foi selecionado", "Sistema", MessageBoxButtons.OK);
            }
            else
                CarregarArquivo(f.bindl);
        }

        /// <summary>
        /// With exactly one company it is selected straight away. With more, the choice is left to
        /// EscolherEntidades, which reads the nTotal set here.
        /// </summary>
        private void ContarRegistro()
        {
            empresadb ed = new empresadb();
            nTotal = ed.TotalEntidades(1);
            if (nTotal == 1)
            {
                entidades ns = ed.GetEntidade("", 1);
                if (!string.IsNullOrEmpty(ns.CNPJ))
                {
                    EscolherEmpresa(ns.CNPJ);
                }
            }
        }

        /// <summary>
        /// Acts only with more than one company, and clears the list when the picked CNPJ differs,
        /// so rows from the previous company are dropped.
        /// </summary>
        private void EscolherEntidades()
        {
            if (nTotal > 1)
            {
                listaentidades f = new listaentidades();
                f.ShowDialog();
                if (f.Entidade != null)
                {
                    if (EmpresaEscolhida != null)
                    {
                        if (EmpresaEscolhida.Entidade != null)
                        {
                            if (EmpresaEscolhida.Entidade.CNPJ != f.Entidade.CNPJ)
                                Limpar();
                        }
                    }
                    EscolherEmpresa(f.Entidade.CNPJ);
                }
            }
        }

        /// <summary>
        /// Replaces the chosen company, loads it by CNPJ through GetEntidadeEnviar, then refreshes
        /// the header boxes.
        /// </summary>
        private void EscolherEmpresa(string cnpj)
        {
            EmpresaEscolhida = new empresaescolhida();
            EmpresaEscolhida.GetEntidadeEnviar(cnpj);
            MostrarEmpresaEnviar();
        }

        /// <summary>
        /// Each box is filled only when its part was loaded, so a missing Entidade, Categoria or
        /// Senha leaves that box empty.
        /// </summary>
        private void MostrarEmpresaEnviar()
        {
            myTextBox1.Text = string.Empty;
            myTextBox2.Text = string.Empty;
            myTextBox3.Text = string.Empty;
            myTextBox5.Text = string.Empty;
            if (EmpresaEscolhida.Entidade != null)
            {
                myTextBox1.Text = EmpresaEscolhida.Entidade.Nome;
                myTextBox5.Text = DraleZo.Formatar.FormatarCNPJ(EmpresaEscolhida.Entidade.CNPJ.Trim());
            }
            if (EmpresaEscolhida.Categoria != null)
                myTextBox2.Text = EmpresaEscolhida.Categoria.Nome;
            if (EmpresaEscolhida.Senha != null)
                myTextBox3.Text = EmpresaEscolhida.Senha.Usuario;
            
          }

          /// <summary>
          /// Runs after the constructor's ContarRegistro, so nTotal is already set when the picker
          /// is considered.
          /// </summary>
          private void EcfSubmissionForm_Shown(object sender, System.EventArgs e)
        {
            EscolherEntidades();
        }

        /// <summary>
        /// Writes the chosen company's name back on each change, so text typed into the box is
        /// replaced.
        /// </summary>
        private void myTextBox1_TextChanged(object sender, System.EventArgs e)
        {
            if (EmpresaEscolhida == null || EmpresaEscolhida.Entidade == null)
                myTextBox1.Text = "";
            else
                myTextBox1.Text = EmpresaEscolhida.Entidade.Nome;
        }

        /// <summary>
        /// Same write-back as myTextBox1, for the category name.
        /// </summary>
        private void myTextBox2_TextChanged(object sender, System.EventArgs e)
        {
            if (EmpresaEscolhida == null || EmpresaEscolhida.Categoria == null)
                myTextBox2.Text = "";
            else
                myTextBox2.Text = EmpresaEscolhida.Categoria.Nome;
        }

        /// <summary>
        /// Same write-back, for the stored user name.
        /// </summary>
        private void myTextBox3_TextChanged(object sender, System.EventArgs e)
        {
            if (EmpresaEscolhida == null || EmpresaEscolhida.Senha == null)
                myTextBox3.Text = "";
            else
                myTextBox3.Text = EmpresaEscolhida.Senha.Usuario;
        }

        /// <summary>
        /// Also fires when FazerIntegracaoAutomatico moves the current cell, so both the batch loop
        /// and the user pass through here.
        /// </summary>
        private void myGrid1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            ArquivoCorrente = bind[e.RowIndex];
            if (ArquivoCorrente.Id != 0)
                MostrarRetorno(ArquivoCorrente.Id);

        }

        /// <summary>
        /// Same write-back, for the formatted CNPJ.
        /// </summary>
        private void myTextBox5_TextChanged(object sender, System.EventArgs e)
        {
            if (EmpresaEscolhida == null || EmpresaEscolhida.Entidade == null)
                myTextBox5.Text = "";
            else
                myTextBox5.Text = Formatar.FormatarCNPJ(EmpresaEscolhida.Entidade.CNPJ);
        }

        /// <summary>
        /// The report screen gets the chosen company and the kind "ECF".
        /// </summary>
        private void protocolosToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            imprimirprotocolo f = new imprimirprotocolo(EmpresaEscolhida, "ECF");
            f.ShowDialog();
        }

        /// <summary>
        /// Builds the report from listaConsulta, so only files queried in this session appear.
        /// proto1 is cleared first so rows from an earlier print are not repeated.
        /// </summary>
        private void myButton4_Click(object sender, System.EventArgs e)
        {

            proto1.Clear();
            if (EmpresaEscolhida == null || EmpresaEscolhida.Entidade == null)
            {
                MessageBox.Show("Não existe nenhuma empresa cadastrada ou selecionada", "Sistema", MessageBoxButtons.OK);
            }
            else
            {
                montarrelatorio mrel = new montarrelatorio();
                mrel.MontarCabeca(proto1.Tables["Cabeca"], "RELATÓRIO ARQUIVO ECF", "");
                mrel.MontarEmpresa(EmpresaEscolhida, proto1.Tables["Empresa"]);
                mrel.MontarDadosRecibo(listaConsulta, proto1.Tables["Proto"]);

                recibo rpt = new recibo();

                rpt.SetDataSource(proto1);
                preview pw = new preview();
                pw.crystalReportViewer1.ReportSource = rpt;
                pw.crystalReportViewer1.DisplayGroupTree = false;
                pw.crystalReportViewer1.Zoom(120);
                pw.Text = "Protocolo de Entrega de Arquivos";
                pw.Show();
           }
 
        }

        /// <summary>
        /// Does nothing without a chosen company and its Entidade.
        /// </summary>
        private void consultaProtocoloToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (EmpresaEscolhida == null) return;
            if (EmpresaEscolhida.Entidade == null) return;
           consultaproto f = new consultaproto(EmpresaEscolhida);
           f.Show();
        }

        private void sobreToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            sobre f = new sobre();
            f.ShowDialog();

        }

        private void localizarArquivosToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            myTextBox4.Text = "ECF(s)";
            SelecionarArquivos();
        }

        private void consultaSiteSecretariaDaFazendaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
           Site f = new Site();
           f.Show();

        }
 


     
    }
}
