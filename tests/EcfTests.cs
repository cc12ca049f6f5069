/*
 * Runs the ECF upload window end to end on top of Base. Companies are seeded with Empresa, file
 * contents are written to the test folder and handed to the form's private CarregarArquivo, and
 * results are read from its bind list, grid, summary text box and the database. Sending goes to
 * the web service named by the nfp_nfp_ecf_ArquivoCF setting, which is the local fake only where a
 * test calls Servico. Reports are checked through the text the viewer shows, and modal windows are
 * handled with QuandoAbrir before the call that opens them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using nfp;
using Xunit;

namespace nfp.Tests
{
    /// <summary>
    /// The ECF window: company choice, sending, receipt, period report and protocol query.
    /// </summary>
    public class EcfTests : Base
    {
        /// <summary>
        /// The CNPJ of the main company. Formatted, it shows as 12.345.678/0001-99, and it gives
        /// the user usuario123.
        /// </summary>
        private const string Cnpj = "12345678000199";

        private void Enviar(EcfSubmissionForm f, params string[] conteudos)
        {
            // Each content string becomes a file named by its position (ecf0.txt, ecf1.txt and so
            // on) in Pasta. The whole list is passed in a single call.
            BindingList<Arquivos> escolhidos = new BindingList<Arquivos>();
            foreach (string conteudo in conteudos)
            {
                Arquivos a = new Arquivos();
                a.NomeArquivo = "ecf" + escolhidos.Count + ".txt";
                a.LocalArquivo = Arquivo(a.NomeArquivo, conteudo);
                escolhidos.Add(a);
            }
            Chamar(f, "CarregarArquivo", escolhidos);
        }

        [Fact]
        public void UmaEmpresaEscolhidaSozinhaEVariasPeloSeletor()
        {
            // With only one company in the database, the new form picks it on its own. Its fields
            // show the name, the formatted CNPJ, the category and the user.
            Empresa(Cnpj, "Padaria Boa");
            EcfSubmissionForm f = new EcfSubmissionForm();
            Assert.Equal("Padaria Boa", Campo<MaskedTextBox>(f, "myTextBox1").Text);
            Assert.Equal("12.345.678/0001-99", Campo<MaskedTextBox>(f, "myTextBox5").Text);
            Assert.Equal("Contribuinte", Campo<MaskedTextBox>(f, "myTextBox2").Text);
            Assert.Equal("usuario123", Campo<MaskedTextBox>(f, "myTextBox3").Text);

            Empresa("98765432000110", "Açougue Zeca");
            int listadas = 0;
            // Registered before the menu click. Once the selector opens modally, the timer counts
            // its rows and double-clicks the first row to choose it.
            QuandoAbrir<listaentidades>(lista =>
            {
                DataGridView grid = Campo<DataGridView>(lista, "myGrid1");
                listadas = grid.Rows.Count;
                // The current cell is set first, as a real double-click would set it.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Chamar(lista, "myGrid1_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 0));
            });
            Chamar(f, "escolherEmpresaToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(2, listadas);
            Assert.Equal("Açougue Zeca", Campo<MaskedTextBox>(f, "myTextBox1").Text);
        }

        [Fact]
        public void EnviaArquivosColoreLinhasEGravaResultados()
        {
            Empresa(Cnpj, "Padaria Boa");
            EcfSubmissionForm f = new EcfSubmissionForm();
            // The form is shown so the grid is bound and has rows whose styles can be read.
            f.Show();
            // The first file has two valid lines worth 10,00 and 5,50. The second file has a
            // malformed second line.
            Enviar(f, "1|a|10,00\r\n2|b|5,50\r\n", "1|a|10,00\r\nlinha ruim\r\n");
            BindingList<Arquivos> bind = Campo<BindingList<Arquivos>>(f, "bind");
            Assert.Equal(Arquivos.TipoProcessamento.Processado, bind[0].TipoProc);
            Assert.StartsWith("104", bind[0].Problemas);
            Assert.Equal(0, bind[0].ErrosNFe);
            Assert.StartsWith("124", bind[1].Problemas);
            Assert.Equal(1, bind[1].ErrosNFe);
            Assert.Contains("linha 2", bind[1].ArquivoComProblema);
            DataGridView grid = Campo<DataGridView>(f, "myGrid1");
            // A processed row is painted blue.
            Assert.Equal(Color.Blue, grid.Rows[0].DefaultCellStyle.ForeColor);
            Assert.Contains("Nr. de CFS Processados.: 1", Campo<TextBox>(f, "textBox1").Text);
            // Clicking column 3 of row 1, the file with an error, opens formproblemas.
            Chamar(f, "myGrid1_CellClick", grid, new DataGridViewCellEventArgs(3, 1));
            Assert.Contains(Application.OpenForms.Cast<Form>(), x => x is formproblemas);

            // Both sends are stored under today's date. gravados[1] is the first file: a CFSProc
            // of 2, a Valor of 15.5 (10,00 plus 5,50 read with a decimal comma) and a normal send
            // type.
            Dictionary<int, consulta> gravados = new consultadb().ListaPorPeriodo(DateTime.Today, DateTime.Today, Cnpj);
            Assert.Equal(2, gravados.Count);
            Assert.Equal("2", gravados[1].CFSProc);
            Assert.Equal(15.5, gravados[1].Valor);
            Assert.Equal("Normal", gravados[1].TipoProc);
            // Once the results are stored, the company has no pending file rows left.
            Assert.Empty(new arquivodb().RetornaArquivo(bind[0].IdEmp));
        }

        [Fact]
        public void RetificarEnviaComoRetificacao()
        {
            Empresa(Cnpj, "Padaria Boa");
            EcfSubmissionForm f = new EcfSubmissionForm();
            f.Show();
            // With checkBox1 checked the send goes as a correction, which the stored TipoProc
            // shows as Retificacao.
            Campo<CheckBox>(f, "checkBox1").Checked = true;
            Enviar(f, "1|a|10,00\r\n");
            Assert.Equal("Retificacao", new consultadb().ListaPorPeriodo(DateTime.Today, DateTime.Today, Cnpj)[1].TipoProc);
        }

        [Fact]
        public void EmpresaSemSenhaERecusadaAntesDoEnvio()
        {
            entidades e = Empresa(Cnpj, "Padaria Boa");
            // IdSenha 0 points at no password row, so the form must refuse before anything is
            // sent.
            e.IdSenha = 0;
            new empresadb().Salvar(e);
            EcfSubmissionForm f = new EcfSubmissionForm();
            string aviso = "";
            // f is never shown, so the first visible form is the message box. Its text is read
            // from its private msgbox_text field.
            QuandoAbrir<Form>(caixa =>
            {
                aviso = Campo<string>(caixa, "msgbox_text");
                caixa.Close();
            });
            Enviar(f, "1|a|10,00\r\n");
            Assert.Contains("Usuário Não Cadastrado", aviso);
            // Nothing is added to the list when the check fails.
            Assert.Empty(Campo<BindingList<Arquivos>>(f, "bind"));
        }

        [Fact]
        public void RespostaRecusadaMarcaProblemaENaoGrava()
        {
            entidades e = Empresa(Cnpj, "Padaria Boa");
            senha s = new senha();
            s.Usuario = "sem";
            // A password of only spaces. The call still goes out, and the refusal comes back as a
            // problem row rather than an exception.
            s.SenhaUsuario = "   ";
            new senhadb().Salvar(s);
            e.IdSenha = s.Id;
            new empresadb().Salvar(e);
            EcfSubmissionForm f = new EcfSubmissionForm();
            f.Show();
            Enviar(f, "1|a|10,00\r\n");
            Arquivos arq = Campo<BindingList<Arquivos>>(f, "bind")[0];
            Assert.Equal(Arquivos.TipoProcessamento.Problemas, arq.TipoProc);
            Assert.StartsWith("999 - 999|", arq.ArquivoComProblema);
            // A refused file stores no result for the day.
            Assert.Empty(new consultadb().ListaPorPeriodo(DateTime.Today, DateTime.Today, Cnpj));
        }

        [Fact]
        public void ImprimirMostraCabecaEmpresaEProtocolos()
        {
            Empresa(Cnpj, "Padaria Boa");
            EcfSubmissionForm f = new EcfSubmissionForm();
            f.Show();
            Enviar(f, "1|a|10,00\r\n", "2|b|1,00\r\n");
            // myButton4 prints. The preview text must hold the header title, the company name and
            // one Protocolo line for each sent file's NumeroLote.
            Chamar(f, "myButton4_Click", null, EventArgs.Empty);
            string texto = Relatorio();
            Assert.Contains("RELATÓRIO ARQUIVO ECF", texto);
            Assert.Contains("Padaria Boa", texto);
            foreach (Arquivos a in Campo<BindingList<Arquivos>>(f, "bind"))
                Assert.Contains("Protocolo: " + a.NumeroLote, texto);
        }

        [Fact]
        public void ProtocolosPorPeriodoDoBanco()
        {
            Empresa(Cnpj, "Padaria Boa");
            EcfSubmissionForm f = new EcfSubmissionForm();
            f.Show();
            Enviar(f, "1|a|10,00\r\n");
            string protocolo = Campo<BindingList<Arquivos>>(f, "bind")[0].NumeroLote;
            // imprimirprotocolo lists the stored ECF protocols of the chosen company over the date
            // range typed into its two masks.
            imprimirprotocolo imp = new imprimirprotocolo(f.EmpresaEscolhida, "ECF");
            Campo<MaskedTextBox>(imp, "maskedTextBox1").Text = Hoje();
            Campo<MaskedTextBox>(imp, "maskedTextBox2").Text = Hoje();
            Chamar(imp, "myButton1_Click", null, EventArgs.Empty);
            Assert.Contains("Protocolo: " + protocolo, Relatorio());
            Assert.Contains("Padaria Boa", Relatorio());

            // A range from three days ago to yesterday leaves out today's send, so its protocol
            // must be absent.
            Campo<MaskedTextBox>(imp, "maskedTextBox1").Text = DateTime.Today.AddDays(-3).ToString("dd/MM/yyyy");
            Campo<MaskedTextBox>(imp, "maskedTextBox2").Text = DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy");
            Chamar(imp, "myButton1_Click", null, EventArgs.Empty);
            Assert.DoesNotContain("Protocolo: " + protocolo, Relatorio());
        }

        /// <summary>
        /// A failed status query, after the send or from Consulta Protocolo, marks the row and
        /// leaves the file pending; so does a file still in processing, which is not shown as
        /// processed.
        /// </summary>
        [Fact]
        public void ConsultaSemRespostaOuEmProcessamentoDeixaOArquivoPendente()
        {
            entidades e = Empresa(Cnpj, "Padaria Boa");
            string consulta = null;
            // The fake accepts Enviar with a fixed reply and answers Consultar with whatever
            // consulta holds. consulta starts as null, so every query fails with HTTP 500.
            Servico("nfp_nfp_ecf_ArquivoCF", operacao => operacao == "Enviar" ? "14/12/2026 10:00:00|000000000042|103|Arquivo recebido" : consulta);
            EcfSubmissionForm f = new EcfSubmissionForm();
            f.Show();
            Enviar(f, "1|a|10,00\r\n");
            Arquivos enviado = Campo<BindingList<Arquivos>>(f, "bind")[0];
            // The send succeeded but the follow-up query failed. The row therefore shows a
            // problem, and the file stays saved as pending under the number the reply carried.
            Assert.Equal(Arquivos.TipoProcessamento.Problemas, enviado.TipoProc);
            Assert.StartsWith("999", enviado.Problemas);
            Assert.Equal("000000000042", Assert.Single(new arquivodb().RetornaArquivo(e.Id)).NumeroLote);

            consultaproto c = new consultaproto(f.EmpresaEscolhida);
            c.Show();
            // consultaproto queries the pending files of the company. DoEvents lets the queued
            // window messages run before bind is read.
            Application.DoEvents();
            Arquivos consultado = Campo<BindingList<Arquivos>>(c, "bind")[0];
            Assert.Equal(Arquivos.TipoProcessamento.Problemas, consultado.TipoProc);
            Assert.StartsWith("999", consultado.Problemas);
            Assert.Single(new arquivodb().RetornaArquivo(e.Id));

            // The query now answers, but with a still-processing status. The file must not count
            // as processed, its Problemas reads 105 Em Processamento with the status text in title
            // case, and it stays pending.
            consulta = "000000000042|105|Em processamento|0|" + Cnpj + "|";
            c = new consultaproto(f.EmpresaEscolhida);
            c.Show();
            Application.DoEvents();
            consultado = Campo<BindingList<Arquivos>>(c, "bind")[0];
            Assert.NotEqual(Arquivos.TipoProcessamento.Processado, consultado.TipoProc);
            Assert.Equal("105 Em Processamento", consultado.Problemas);
            Assert.Single(new arquivodb().RetornaArquivo(e.Id));
        }

        [Fact]
        public void ConsultaProtocoloRecebeOsPendentesEImprime()
        {
            entidades e = Empresa(Cnpj, "Padaria Boa");
            // Calls the web-service client directly, outside any form. Its reply is split on |
            // into the date-time, protocol number and code of a pending row.
            nfp_ecf.ArquivoCF ws = new nfp_ecf.ArquivoCF();
            ws.AutenticacaoValue = new nfp_ecf.Autenticacao();
            ws.AutenticacaoValue.Usuario = "usuario123";
            ws.AutenticacaoValue.Senha = "segredo";
            ws.AutenticacaoValue.CNPJ = Cnpj;
            string[] resposta = ws.Enviar("pendente.txt", "1|a|2,00\r\n", true, "teste").Split('|');
            Arquivos pendente = new Arquivos();
            pendente.IdEmp = e.Id;
            pendente.NomeArquivo = "pendente.txt";
            pendente.TipoArq = "ECF";
            pendente.DataHora = resposta[0];
            pendente.NumeroLote = resposta[1];
            pendente.LoteCodigo = resposta[2];
            new arquivodb().Salvar(pendente);

            empresaescolhida escolhida = new empresaescolhida();
            escolhida.GetEntidadeEnviar(Cnpj);
            consultaproto f = new consultaproto(escolhida);
            f.Show();
            Application.DoEvents();
            BindingList<Arquivos> bind = Campo<BindingList<Arquivos>>(f, "bind");
            // This time the query resolves the file. It is processed, leaves the pending rows,
            // gets one stored result for today, and its protocol appears in the printout.
            Assert.Equal(Arquivos.TipoProcessamento.Processado, bind[0].TipoProc);
            Assert.StartsWith("104", bind[0].Problemas);
            Assert.Empty(new arquivodb().RetornaArquivo(e.Id));
            Assert.Single(new consultadb().ListaPorPeriodo(DateTime.Today, DateTime.Today, Cnpj));
            Chamar(f, "myButton4_Click", null, EventArgs.Empty);
            Assert.Contains("Protocolo: " + resposta[1], Relatorio());
        }
    }
}
