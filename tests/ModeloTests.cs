/*
 * Tests the Modelo 1 and Modelo 2 windows from file load to send, result storage, protocol
 * printing and the later protocol queries. Some tests log in through UserLoginForm, and others set
 * Program.Usuario directly and replace the web service with Fila or Servico, so the send and query
 * paths run without a real server. Pending files are written to the database with Pendente, and
 * the query windows must then list them, poll them and clear or keep them. The fields consultas
 * and codigo hold the fake service's state; xUnit builds a new instance for each test, so they
 * start at 0 and "109" in every test.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using nfp;
using Xunit;

namespace nfp.Tests
{
    /// <summary>
    /// The Modelo 1 and Modelo 2 windows and their protocol queries.
    /// </summary>
    public class ModeloTests : Base
    {
        /// <summary>
        /// Two pipe-separated lines with CRLF endings; the third field of the first line is the
        /// CNPJ that the tests expect to read back from the loaded file.
        /// </summary>
        private const string Conteudo = "10|2026|12345678000199|Loja\r\n20|1|nota|100,00\r\n";

        /// <summary>
        /// Must be called before the click that asks for a login, because it only registers what
        /// happens when the login window opens. radioButton2 is chosen, and the Modelo 1 test then
        /// expects Categoria 2 on the sent file.
        /// </summary>
        private void Logar()
        {
            QuandoAbrir<UserLoginForm>(login =>
            {
                Campo<MaskedTextBox>(login, "myTextBox1").Text = "contador1";
                Campo<MaskedTextBox>(login, "myTextBox2").Text = "senha1";
                Campo<RadioButton>(login, "radioButton2").Checked = true;
                Chamar(login, "myButton1_Click", null, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Counts the occurrences of parte: with "a X b X" and "X", Split gives three pieces, so
        /// the result is 2.
        /// </summary>
        private static int Vezes(string texto, string parte)
        {
            return texto.Split(new[] { parte }, StringSplitOptions.None).Length - 1;
        }

        [Fact]
        public void Modelo1EnviaDepoisDoLoginEGravaUmaVez()
        {
            Modelo1Form f = new Modelo1Form();
            f.Show();
            // The cast to object passes the array as one argument instead of spreading it over the
            // parameter list.
            Chamar(f, "CarregarArquivo", (object)new[] { Arquivo("mod1.txt", Conteudo) });
            Logar();
            Chamar(f, "myButton1_Click", null, EventArgs.Empty);
            Arquivos arq = Campo<BindingList<Arquivos>>(f, "bind")[0];
            Assert.Equal("12345678000199", arq.CNPJ);
            Assert.Equal(Arquivos.TipoProcessamento.Processado, arq.TipoProc);
            Assert.StartsWith("104", arq.Problemas);
            Assert.Equal(2, arq.Categoria);
            Assert.Contains("NFs Enviadas...........: 2", Campo<TextBox>(f, "textBox1").Text);
            // Exactly one stored result for today's MOD 1 shows the send wrote its result once.
            Assert.Single(new consultadb().ListaPorPeriodoMod1(DateTime.Today, DateTime.Today, "MOD 1"));

            imprimirprotocolo imp = new imprimirprotocolo(null, "MOD 1");
            Campo<MaskedTextBox>(imp, "maskedTextBox1").Text = Hoje();
            Campo<MaskedTextBox>(imp, "maskedTextBox2").Text = Hoje();
            Chamar(imp, "myButton1_Click", null, EventArgs.Empty);
            // Prints the protocols for today only; the lote number must appear exactly once, so a
            // duplicate stored result would fail here.
            Assert.Equal(1, Vezes(Relatorio(), "Protocolo: " + arq.NumeroLote));
            Chamar(f, "myButton4_Click", null, EventArgs.Empty);
            Assert.Contains("Usuário: contador1", Relatorio());
        }

        [Fact]
        public void Modelo2EnviaDepoisDoLoginEGravaUmaVez()
        {
            Model2Form f = new Model2Form();
            f.Show();
            // The extra third line has no number, and the log must then carry "ALERTA linha 3".
            Chamar(f, "CarregarArquivo", (object)new[] { Arquivo("mod2.txt", Conteudo + "sem numero\r\n") });
            Logar();
            Chamar(f, "myButton1_Click", null, EventArgs.Empty);
            Arquivos arq = Campo<BindingList<Arquivos>>(f, "bind")[0];
            Assert.Equal(Arquivos.TipoProcessamento.Processado, arq.TipoProc);
            Assert.StartsWith("124", arq.Problemas);
            Assert.Contains("ALERTA linha 3", Campo<TextBox>(f, "textBox1").Text);
            Assert.Single(new consultadb().ListaPorPeriodoMod1(DateTime.Today, DateTime.Today, "MOD 2"));
            Chamar(f, "myButton4_Click", null, EventArgs.Empty);
            Assert.Contains("Protocolo: " + arq.NumeroLote, Relatorio());
        }

        /// <summary>
        /// The login the send button asks for, as UserLoginForm leaves it.
        /// </summary>
        private static void Logado()
        {
            // Sets the same three values the login window would, so FazerIntegracaoAutomatico can
            // run without a login window opening.
            Program.Usuario.Usuario = "contador1";
            Program.Usuario.Senha = "senha1";
            Program.Usuario.Responsabel = 1;
        }

        private int consultas = 0;
        private string codigo = "109";

        /// <summary>
        /// A web service that receives every file and answers Consultar with codigo, or fails the
        /// call while codigo is null. From the 20th query on it answers 104, so a poll that does
        /// not end shows in the count.
        /// </summary>
        private void Fila(string chave)
        {
            // The Enviar reply has the four fields that LerArquivoRetorno reads: date, lote
            // number, code and description. The Consultar reply starts with the same lote number
            // followed by the current code. Returning null makes the call fail.
            Servico(chave, operacao => operacao == "Enviar" ? "14/12/2026 10:00:00|000000000042|103|Arquivo recebido"
                : codigo == null ? null : "000000000042|" + (++consultas < 20 ? codigo : "104") + "|Lote|12345678000199|");
        }

        [Fact]
        public void Modelo1CodigoNaoListadoTerminaAConsultaEFalhaDeixaPendente()
        {
            Logado();
            Fila("nfp_nfp_1_ArquivoNF_Mod1");
            Modelo1Form f = new Modelo1Form();
            f.Show();
            Chamar(f, "CarregarArquivo", (object)new[] { Arquivo("fila.txt", Conteudo) });
            // The service keeps answering "109", so a single query (consultas == 1) shows the poll
            // stopped on that code and left no Mod1 file pending.
            Chamar(f, "FazerIntegracaoAutomatico");
            Assert.Equal(1, consultas);
            Assert.Empty(new arquivodb().RetornaArquivoMod1());

            // From here each Consultar fails; the second file must then be marked Problemas with
            // "999" and stay as the only pending Mod1 file.
            codigo = null;
            Chamar(f, "CarregarArquivo", (object)new[] { Arquivo("sem-resposta.txt", Conteudo) });
            Chamar(f, "FazerIntegracaoAutomatico");
            // Index 1, because the second file was loaded into the same window after the first.
            Arquivos arq = Campo<BindingList<Arquivos>>(f, "bind")[1];
            Assert.Equal(Arquivos.TipoProcessamento.Problemas, arq.TipoProc);
            Assert.StartsWith("999", arq.Problemas);
            Assert.Equal("sem-resposta.txt", Assert.Single(new arquivodb().RetornaArquivoMod1()).NomeArquivo);
        }

        [Fact]
        public void Modelo2CodigoNaoListadoTerminaAConsulta()
        {
            Logado();
            Fila("nfp_nfp_2_ArquivoNF_Mod2");
            Model2Form f = new Model2Form();
            f.Show();
            Chamar(f, "CarregarArquivo", (object)new[] { Arquivo("fila.txt", Conteudo) });
            Chamar(f, "FazerIntegracaoAutomatico");
            Assert.Equal(1, consultas);
        }

        [Fact]
        public void Modelo1TodasAsLinhasRejeitadasEProblema()
        {
            Logado();
            Modelo1Form f = new Modelo1Form();
            f.Show();
            // ruim.txt has one line whose fields are not numbers, so it gives status "106" with
            // one error; vazio.txt has no content and gets an empty CNPJ and an "Arquivo vazio"
            // message.
            Chamar(f, "CarregarArquivo", (object)new[] { Arquivo("ruim.txt", "a|b|12345678000199|\r\n"), Arquivo("vazio.txt", "") });
            Chamar(f, "FazerIntegracaoAutomatico");
            Arquivos arq = Campo<BindingList<Arquivos>>(f, "bind")[0];
            Assert.Equal(Arquivos.TipoProcessamento.Problemas, arq.TipoProc);
            Assert.StartsWith("106", arq.Problemas);
            Assert.Equal(1, arq.ErrosNFe);
            Arquivos vazio = Campo<BindingList<Arquivos>>(f, "bind")[1];
            Assert.Equal("", vazio.CNPJ);
            Assert.Contains("Arquivo vazio", vazio.ArquivoComProblema);
        }

        /// <summary>
        /// A file sent and left pending (recebi 0) is queried again by the protocol window.
        /// </summary>
        private void Pendente(string tipo, string protocolo, string codigo)
        {
            // Only the lote number, code, type and login are needed for the query windows to list
            // the row as pending.
            Arquivos a = new Arquivos();
            a.NomeArquivo = "pendente.txt";
            a.TipoArq = tipo;
            a.NumeroLote = protocolo;
            a.LoteCodigo = codigo;
            a.Usuario = "contador1";
            a.Senha = "senha1";
            a.Categoria = 2;
            a.CNPJ = "12345678000199";
            new arquivodb().Salvar(a);
        }

        private static nfp_1.Autenticacao Autenticacao()
        {
            nfp_1.Autenticacao aut = new nfp_1.Autenticacao();
            aut.Usuario = "contador1";
            aut.Senha = "senha1";
            aut.CNPJ = "12345678000199";
            return aut;
        }

        [Fact]
        public void ConsultaProtocoloModelo1()
        {
            nfp_1.ArquivoNF_Mod1 ws = new nfp_1.ArquivoNF_Mod1();
            ws.AutenticacaoValue = Autenticacao();
            // The split reply follows the four-field layout, so index 1 is the lote number and
            // index 2 the code.
            string[] resposta = ws.Enviar("pendente.txt", Conteudo, "teste").Split('|');
            Pendente("MOD 1", resposta[1], resposta[2]);
            // A second pending file with a lote number the service never issued; its query must
            // end as Problemas while the first ends as Processado.
            Pendente("MOD 1", "999999999", "103");
            protomod1 f = new protomod1();
            f.Show();
            // Processes the messages queued by Show before bind is read.
            Application.DoEvents();
            BindingList<Arquivos> bind = Campo<BindingList<Arquivos>>(f, "bind");
            Assert.Equal(Arquivos.TipoProcessamento.Processado, bind[0].TipoProc);
            Assert.Equal(Arquivos.TipoProcessamento.Problemas, bind[1].TipoProc);
            Assert.Empty(new arquivodb().RetornaArquivoMod1());
            // Clicking column 6 of the second row, the one with problems, must open formproblemas.
            Chamar(f, "myGrid1_CellClick", null, new DataGridViewCellEventArgs(6, 1));
            Assert.Contains(Application.OpenForms.Cast<Form>(), x => x is formproblemas);
            Chamar(f, "myButton2_Click", null, EventArgs.Empty);
            Assert.Contains("Protocolo: " + resposta[1], Relatorio());
        }

        [Fact]
        public void ConsultaProtocoloModelo1SemRespostaSegueComOsOutros()
        {
            // Every operation returns null, so each query fails.
            Servico("nfp_nfp_1_ArquivoNF_Mod1", operacao => null);
            protomod1 f = new protomod1();
            f.Show();
            Application.DoEvents();
            // Rows added after the window is already shown, so TrazerArquivos has to reload before
            // FazerIntegracao polls them.
            Pendente("MOD 1", "000000000001", "103");
            Pendente("MOD 1", "000000000002", "103");
            Chamar(f, "TrazerArquivos");
            Chamar(f, "FazerIntegracao");
            BindingList<Arquivos> bind = Campo<BindingList<Arquivos>>(f, "bind");
            // Both rows get "999" and both stay pending: one failed query does not stop the loop
            // from trying the next file.
            Assert.All(bind, a => Assert.StartsWith("999", a.Problemas));
            Assert.Equal(2, new arquivodb().RetornaArquivoMod1().Count);
        }

        [Fact]
        public void ConsultaProtocoloModelo2()
        {
            nfp_2.ArquivoNF_Mod2 ws = new nfp_2.ArquivoNF_Mod2();
            nfp_1.Autenticacao aut = Autenticacao();
            // The Modelo 2 proxy has its own Autenticacao type, so the values are copied field by
            // field from the Modelo 1 one.
            ws.AutenticacaoValue = new nfp_2.Autenticacao();
            ws.AutenticacaoValue.Usuario = aut.Usuario;
            ws.AutenticacaoValue.Senha = aut.Senha;
            ws.AutenticacaoValue.CNPJ = aut.CNPJ;
            string[] resposta = ws.Enviar("pendente.txt", Conteudo, true, "teste").Split('|');
            Pendente("MOD 2", resposta[1], resposta[2]);
            protomod2 f = new protomod2();
            f.Show();
            Application.DoEvents();
            Assert.Equal(Arquivos.TipoProcessamento.Processado, Campo<BindingList<Arquivos>>(f, "bind")[0].TipoProc);
            Assert.Empty(new arquivodb().RetornaArquivoMod2());
            Chamar(f, "myButton2_Click", null, EventArgs.Empty);
            Assert.Contains("Protocolo: " + resposta[1], Relatorio());
        }
    }
}
