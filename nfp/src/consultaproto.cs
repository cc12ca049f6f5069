/*
 * Queries a remote service (nfp_ecf.ArquivoCF) for each file of one chosen company and shows the
 * results in a grid. When the form is first shown, it builds the grid columns and loads the
 * company's files into bind. It then walks the files in order, making one service call per file
 * through RetornoECF. Each non-empty reply is parsed into a consulta and kept in listaConsulta
 * under the file's Id, saved unless still in processing, and written to the text box by
 * MostrarRetorno. Clicking or entering a row shows that file's stored reply again, and the print
 * button builds a report from listaConsulta.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Concurrent;
using DraleZo;

namespace nfp
{
	public partial class consultaproto : myForm
	{
		private myGrid myGrid1;
		private TextBox textBox1;
		private myButton myButton1;
		private myButton myButton4;
		private myLabel myLabel1;
		private proto proto1;
		private myLabel myLabel2;
		/// <summary>
		/// Grid rows; TrazerArquivos replaces this list, and the loop and the grid events index it
		/// by row number.
		/// </summary>
		private BindingList<Arquivos> bind = new BindingList<Arquivos>();
		/// <summary>
		/// Replies of this session keyed by file Id; the print button reports only what is stored
		/// here.
		/// </summary>
		private Dictionary<int, consulta> listaConsulta = new Dictionary<int, consulta>();
		private consulta Consulta = null;
		/// <summary>
		/// Row being worked on, shared by the integration loop and the grid events.
		/// </summary>
		private Arquivos ArquivoCorrente = null;
		private empresaescolhida EmpresaEscolhida = null;

		/// <summary>
		/// The company must be set here because every step after Shown reads its Entidade.
		/// </summary>
		public consultaproto(empresaescolhida empreesco)
		{
			EmpresaEscolhida = empreesco;
			InitializeComponent();
		}

		#region Funções Auxiliares	
		private void TrazerArquivos()
		{
			arquivodb arqdb = new arquivodb();
			// Replaces bind with the company's files; only the columns from MontarGride appear,
			// since automatic columns are turned off.
			bind = arqdb.RetornaArquivo(EmpresaEscolhida.Entidade.Id);
			this.myGrid1.DataSource = bind;
			bind.AllowNew = false;
			bind.AllowEdit = false;
			this.myLabel2.Text = "";
			this.myGrid1.Refresh();
		}

		/// <summary>
		/// Each column binds to an Arquivos property through DataPropertyName.
		/// </summary>
		private void MontarGride()
		{
			this.myGrid1.AutoGenerateColumns = false;
			this.myGrid1.AllowUserToDeleteRows = false;
			this.myGrid1.DataSource = "";

			var col1 = new DataGridViewTextBoxColumn();
			col1.Width = 40;
			col1.DataPropertyName = "Item";
			col1.HeaderText = "Item";
			col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.myGrid1.Columns.Add(col1);

			col1 = new DataGridViewTextBoxColumn();
			col1.Width = 120;
			col1.DataPropertyName = "TipoArq";
			col1.HeaderText = "Tipo de Arquivo";
			this.myGrid1.Columns.Add(col1);

			col1 = new DataGridViewTextBoxColumn();
			col1.Width = 190;
			col1.DataPropertyName = "NomeArquivo";
			col1.HeaderText = "Nome do Arquivo";
			this.myGrid1.Columns.Add(col1);

			col1 = new DataGridViewTextBoxColumn();
			col1.Width = 150;
			col1.DataPropertyName = "numerolote";
			col1.HeaderText = "Lote";
			this.myGrid1.Columns.Add(col1);

			col1 = new DataGridViewTextBoxColumn();
			col1.Width = 80;
			col1.DataPropertyName = "TipoProc";
			col1.HeaderText = "Processo";
			col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			this.myGrid1.Columns.Add(col1);

			var col2 = new DataGridViewLinkColumn();
			col2.Width = 340;
			col2.HeaderText = "Mensagem";
			col2.DataPropertyName = "Problemas";
			// CellClick matches this name to open the problem list.
			col2.Name = "problemas";
			this.myGrid1.Columns.Add(col2);

			col1 = new DataGridViewTextBoxColumn();
			col1.Width = 75;
			col1.HeaderText = "Tempo";
			col1.DataPropertyName = "Tempo";
			this.myGrid1.Columns.Add(col1);
		}
		#endregion

		private void myButton1_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Setting CurrentCell raises CellEnter for row i before its query, and the refreshes
		/// repaint while this loop holds the UI thread.
		/// </summary>
		private void FazerIntegracao()
		{
			for(int i = 0; i < bind.Count; i++)
			{
				this.myLabel2.Text = "Arquivo(s) " + (i + 1) + "/" + bind.Count;
				this.myLabel2.Refresh();
				this.myGrid1.CurrentCell = this.myGrid1.Rows[i].Cells[0];
				ArquivoCorrente = bind[i];
				RetornoECF();
				this.myGrid1.Refresh();
			}
		}

		/// <summary>
		/// Queries one lot, records the outcome on ArquivoCorrente and, unless the status is still
		/// in processing, saves the reply and the updated row.
		/// </summary>
		private void RetornoECF()
		{
			DateTime inicio = DateTime.Now;
			StringBuilder erro = new StringBuilder();
			ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Enviando;
			ArquivoCorrente.ErrosNFe = 0;
			ArquivoCorrente.IdEmp = EmpresaEscolhida.Entidade.Id;

			string resposta = "";
			nfp_ecf.Autenticacao auten = new nfp_ecf.Autenticacao();
			nfp_ecf.ArquivoCF arqcf = new nfp_ecf.ArquivoCF();
			byte usu = 0;
			// Categories 1 and 2 are sent as the same number; any other category sends 0.
			if(EmpresaEscolhida.Entidade.Categoria == 1)
				usu = 1;
			else if(EmpresaEscolhida.Entidade.Categoria == 2)
				usu = 2;
			auten.CNPJ = EmpresaEscolhida.Entidade.CNPJ;
			auten.Usuario = EmpresaEscolhida.Senha.Usuario.Trim();
			auten.Senha = EmpresaEscolhida.Senha.SenhaUsuario.Trim();
			auten.CategoriaUsuario = usu;
			arqcf.AutenticacaoValue = auten;
			arqcf.Timeout = 600000;
			int status = 0;
			try
			{
				// If this call throws, the row is marked Problemas and the method returns without
				// storing or saving anything.
				resposta = arqcf.Consultar(ArquivoCorrente.NumeroLote);
			}
			catch
			{
				// A failed call leaves the file not received, so it is queried again next time.
				ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Problemas;
				ArquivoCorrente.Problemas = "999 Problemas com a conexão com o Governo Estadual";
				this.myGrid1.Refresh();
				return;
			}
			// An empty reply returns with the row still Enviando and no time recorded.
			if(string.IsNullOrEmpty(resposta))
				return;
			if(!resposta.StartsWith("999|"))
			{
				status = lerstatus.LerStatusConsulta(resposta);
				lerretornoecf retornoECF = new lerretornoecf();
				Consulta = retornoECF.LerArquivoRetornoConsultaECF(resposta);
				Consulta.Id = ArquivoCorrente.Id;
				ArquivoCorrente.Problemas = Consulta.Status + " " + Consulta.Alertas;
				// The statuses still in processing, the ones left unsaved below, do not mark the
				// row processed.
				if(status != 103 && status != 123 && status != 105 && status != 121 && status != 122)
				{
					ArquivoCorrente.TipoProc = Arquivos.TipoProcessamento.Processado;
					ArquivoCorrente.Problemas = Consulta.Status + " " + Consulta.Alertas;
				}
				else
				{
				ArquivoCorrente.Problemas = Consulta.Status + " Em Processamento";
				}
				// Only statuses 124 and 120 collect the reply's problem text for the link column.
				if(status == 124 || status == 120)
				{
					erro.AppendLine(Consulta.Problemas);
				}
			}
			else
			{
				// A reply such as "999|text" gives status 999 and alerts "text", the part after
				// the four-character prefix; 999 is not an in-processing status, so it is saved.
				status = 999;
				Consulta = new consulta();
				Consulta.Status = "999";
				Consulta.Alertas = resposta.Substring(4);
				ArquivoCorrente.Problemas = Consulta.Status + " " + Consulta.Alertas;
			}
			// Dictionary.Add throws if this Id is already present, which ends the loop in
			// FazerIntegracao.
			listaConsulta.Add(ArquivoCorrente.Id, Consulta);
			if(status == 103 || status == 123 || status == 105 || status == 121 || status == 122)
			{
			}
			else
			{
				consultadb consdb = new consultadb();
				consdb.Salvar(Consulta);
				arquivodb arqdb = new arquivodb();
				arqdb.Atualizar(ArquivoCorrente);
			}
			Consulta = null;

			TimeSpan fim = DateTime.Now - inicio;
			// For example, 3.456 seconds shows as 3.46 Seg, using the decimal separator of the
			// current culture.
			ArquivoCorrente.Tempo = fim.TotalSeconds.ToString("N2") + " Seg";
			if(!string.IsNullOrEmpty(erro.ToString()))
			{
				ArquivoCorrente.ArquivoComProblema = erro.ToString();
				// A nonzero ErrosNFe lets a click on the problemas cell open this text.
				ArquivoCorrente.ErrosNFe = 1;
			}
			MostrarRetorno(ArquivoCorrente.Id);
			erro = null;
			this.myGrid1.Refresh();
		}

		/// <summary>
		/// Writes the stored reply for file nid to the text box; an Id with no stored reply leaves
		/// the box unchanged.
		/// </summary>
		private void MostrarRetorno(int nid)
		{
			consulta cp = null;
			if(!listaConsulta.TryGetValue(nid, out cp))
			{
				cp = null;
			}
			if(cp == null)
				return;
			StringBuilder dados = new StringBuilder();
			dados.AppendLine("Arquivo................: " + cp.NomeArquivo);
			dados.AppendLine("Número Protocolo.......: " + cp.Protocolo + " - Status: " + cp.Status + " - Alertas: " + cp.Alertas + " - Nr. Alertas: " + cp.NrAlertas);
			dados.AppendLine("CNPJ Empresa...........: " + cp.CNPJ + " - Razão Social: " + cp.NomeEmpresa + " - Responsável: " + cp.Responsavel);
			dados.AppendLine("Tipo Processamento.....: " + cp.TipoProc + " - Nome Arquivo: " + cp.NomeArquivo + " - Tamanho Arquivo: " + cp.Tamanho + " Hash: " + cp.Hash);
			dados.AppendLine("Observações............: " + cp.Observacao + " - Data Recebimento: " + cp.DataRec + " - Data de Processamento: " + cp.DataPro);
			dados.AppendLine("Tempo Processamento....: " + cp.Tempo + " - Data Referencia Arquivo: " + cp.DataRef);
			dados.AppendLine("Nr. de CFS Processados.: " + cp.CFSProc + " - Valor Processado Lote..: " + cp.Valor.ToString("N02"));
			dados.AppendLine("Problemas..............: " + cp.Problemas);
			this.textBox1.Text = dados.ToString();
		}

		private void consultaproto_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Order matters: columns must exist before data is bound, and the integration loop reads
		/// the bind that TrazerArquivos sets.
		/// </summary>
		private void consultaproto_Shown(object sender, EventArgs e)
		{
			this.myLabel1.Text = "Empresa: " + Formatar.FormatarCNPJ(EmpresaEscolhida.Entidade.CNPJ) + " - " + EmpresaEscolhida.Entidade.Nome;
			this.Refresh();
			//rotina que gera o grid
			MontarGride();
			//rotina que busca os dados
			TrazerArquivos();
			//Rotina que faz a integração
			FazerIntegracao();
		}

		private void myGrid1_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Negative indexes mean a header was clicked.
			if(e.ColumnIndex < 0)
				return;
			if(e.RowIndex < 0)
				return;
			ArquivoCorrente = bind[e.RowIndex];
			if(ArquivoCorrente == null)
				return;
			// Colors the clicked row by its outcome; other states keep their color.
			if(ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Processado)
				this.myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
			else if(ArquivoCorrente.TipoProc == Arquivos.TipoProcessamento.Problemas)
				this.myGrid1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
			{
				// This block runs on every click; only the problemas column with ErrosNFe set
				// opens the problem window.
				if(this.myGrid1.Columns[e.ColumnIndex].Name == "problemas")
				{
					if(ArquivoCorrente.ErrosNFe != 0)
					{
						formproblemas form = new formproblemas(ArquivoCorrente.ArquivoComProblema);
						form.Show();
					}
				}
			}
			if(ArquivoCorrente.Id != 0)
				MostrarRetorno(ArquivoCorrente.Id);
		}

		private void myGrid1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// This also fires when FazerIntegracao moves CurrentCell, before that row has a reply,
			// so MostrarRetorno shows nothing then.
			ArquivoCorrente = bind[e.RowIndex];
			if(ArquivoCorrente.Id != 0)
				MostrarRetorno(ArquivoCorrente.Id);
		}

		private void myButton4_Click(object sender, EventArgs e)
		{
			// Clears the dataset first so each print holds only the company and the replies now in
			// listaConsulta.
			proto1.Clear();
			montarrelatorio mont = new montarrelatorio();
			mont.MontarEmpresa(EmpresaEscolhida, proto1.Tables["Empresa"]);
			mont.MontarDadosRecibo(listaConsulta, proto1.Tables["Proto"]);
			recibo rep = new recibo();
			rep.SetDataSource(proto1);
			preview vis = new preview();
			vis.crystalReportViewer1.ReportSource = rep;
			vis.crystalReportViewer1.DisplayGroupTree = false;
			vis.crystalReportViewer1.Zoom(120);
			vis.Text = "Protocolo de Entrega de Arquivos";
			vis.Show();
		}
	}
}
