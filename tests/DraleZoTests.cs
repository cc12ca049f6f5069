/*
 * Checks the DraleZo library against a live PostgreSQL database reached through
 * StringConexao.stringConexao, against the confprosol.xml in the startup folder, and through plain
 * instances of its text helpers and controls. It does not derive from Base, so it uses no temp
 * folder. The database test inserts its own rows and removes them in a finally block.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DraleZo;
using Npgsql;
using Xunit;

namespace nfp.Tests
{
    /// <summary>
    /// The DraleZo library: data access, configuration, text functions and controls.
    /// </summary>
    public class DraleZoTests
    {
        /// <summary>
        /// Runs one statement on its own connection. It is used for setup and cleanup outside the
        /// library under test.
        /// </summary>
        private static void Executar(string sql)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(StringConexao.stringConexao))
            {
                cn.Open();
                new NpgsqlCommand(sql, cn).ExecuteNonQuery();
            }
        }

        [Fact]
        public void AcessoDadosLeDoBancoConfigurado()
        {
            // A random id from 100000 to 899999 keeps these rows apart from existing data. An id
            // that already exists would make the insert fail.
            int id = new Random().Next(100000, 900000);
            // The city name starts with RUA DAS FLORES, so the address search below can match it
            // with a like pattern.
            Executar("insert into cadastros_ceps.cidades (id, nome) values (" + id + ", 'RUA DAS FLORES " + id + "')");
            Executar("insert into cadastros_ceps.estados_cidades (id_est, id_cid) values (" + id + ", " + id + ")");
            try
            {
                AcessoDados dados = new AcessoDados();
                dados.sTableName = "cadastros_ceps.cidades";
                dados.sFields = "id, nome";
                // GetData names its table after sTableName, so the new row is looked up in that
                // table. GetDataD returns a table directly.
                Assert.Single(dados.GetData().Tables["cadastros_ceps.cidades"].Select("id = " + id));
                Assert.Single(dados.GetDataD().Select("id = " + id));
                DataTable cidades = new AcessoDados().GetCidades(id);
                Assert.Equal("RUA DAS FLORES " + id, cidades.Rows[0]["nome"]);
                // The search text ' rua das ' is padded and lower case, yet the test expects
                // exactly one row. getEnderecos must therefore turn it into a pattern that matches
                // the upper-case name, bound to @ctxtend together with the two ids.
                DataTable enderecos = dados.getEnderecos(id, id, " rua das ",
                    "select cid.nome from cadastros_ceps.estados_cidades ec join cadastros_ceps.cidades cid on ec.id_cid = cid.id " +
                    "where ec.id_est = @tnIdEst and cid.id = @tnIdCid and cid.nome like @ctxtend");
                Assert.Equal(1, enderecos.Rows.Count);
                // A fresh AcessoDados with no table name set returns a data set with no tables.
                Assert.Empty(new AcessoDados().GetData().Tables);
            }
            finally
            {
                // The link rows are deleted before the city they point to.
                Executar("delete from cadastros_ceps.estados_cidades where id_est = " + id);
                Executar("delete from cadastros_ceps.cidades where id = " + id);
            }
        }

        [Fact]
        public void ConfiguracaoComESemArquivo()
        {
            LerConfiguracao conf = new LerConfiguracao();
            conf.Ler();
            Assert.True(conf.lExiste);
            // These expected values come from the confprosol.xml deployed with the tests.
            Assert.Equal("dralezo", conf.BancoDados);
            Assert.Equal("dralezo", conf.Acesso);
            Assert.Equal("127.0.0.1", conf.IPLocal);
            Assert.Equal("127.0.0.1", conf.IPRemoto);
            string arquivo = Path.Combine(Application.StartupPath, "confprosol.xml");
            // The file is moved aside rather than deleted, and finally moves it back so later
            // tests still find it.
            File.Move(arquivo, arquivo + ".fora");
            try
            {
                LerConfiguracao sem = new LerConfiguracao();
                sem.Ler();
                Assert.False(sem.lExiste);
                // Without the file, lExiste is false and IPRemoto stays empty.
                Assert.Equal("", sem.IPRemoto);
            }
            finally
            {
                File.Move(arquivo + ".fora", arquivo);
            }
        }

        [Fact]
        public void FuncoesDeTexto()
        {
            // The ends are trimmed and the accents are stripped: Ç, Ú, É and É become C, U, E and
            // E.
            Assert.Equal("ACUCAR E CAFE", DraleZo_CP.RemoverAcentos_Welnozo("  AÇÚCAR É CAFÉ "));
            Assert.Null(DraleZo_CP.RemoverAcentosTXT_UTF8("\r\n"));
            Assert.Null(DraleZo_CP.RemoverAcentosTXT_UTF8(""));
            // The text is trimmed, the accents are stripped, &, < and > become XML entities, and
            // nº1 becomes n 1. Text that is only a line break, or is empty, gives null.
            Assert.Equal("Joao &amp; Sa &lt;x&gt; n 1", DraleZo_CP.RemoverAcentosTXT_UTF8(" João & Sá <x> nº1\r\n"));
            // Only the dots are removed; the slash stays.
            Assert.Equal("12345/6", DraleZo_CP.RemoverPontosIE("12.345/6"));
            // Spaces are removed, including the one before the tab, but the tab itself is kept.
            Assert.Equal("a\tb", DraleZo_CP.RemoverEspacosBrancos(" a \tb "));
            // The trailing space is trimmed and the 14 digits are formatted. Text too short to
            // format, such as 123, comes back unchanged.
            Assert.Equal("12.345.678/0001-99", Formatar.FormatarCNPJ("12345678000199 "));
            Assert.Equal("123", Formatar.FormatarCNPJ("123"));
        }

        [Fact]
        public void Controles()
        {
            Assert.True(new myForm().KeyPreview);
            myTextBox inteiro = new myTextBox();
            inteiro.MyTipo = myTextBox.Tipo.Inteiro;
            inteiro.MaxLenght = 4;
            // Invokes the protected OnKeyPress through reflection and reports whether the control
            // marked the key as handled, which means refused.
            Func<char, bool> recusa = tecla =>
            {
                KeyPressEventArgs e = new KeyPressEventArgs(tecla);
                typeof(myTextBox).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(inteiro, new object[] { e });
                return e.Handled;
            };
            // An Inteiro box refuses letters, accepts digits, and refuses any key once the text
            // reaches MaxLenght, which is 4 here.
            Assert.True(recusa('a'));
            Assert.False(recusa('7'));
            inteiro.Text = "1234";
            Assert.True(recusa('5'));
            myTextBox mascara = new myTextBox();
            mascara.MascaraEntrada = "00/00/0000";
            // MascaraEntrada is carried into the MaskedTextBox Mask property.
            Assert.Equal("00/00/0000", mascara.Mask);
            myGrid grid = new myGrid();
            grid.DataSource = new System.Collections.Generic.List<string>();
            // myGrid turns an empty string into a null DataSource instead of keeping the earlier
            // list.
            grid.DataSource = "";
            Assert.Null(grid.DataSource);
            // myGrid also has AllowUserToAddRows off, so no new-row line appears.
            Assert.False(grid.AllowUserToAddRows);
        }
    }
}
