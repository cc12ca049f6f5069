/*
 * Tests the program's start-up: the licence-code dialog and where it stores the code, the choice
 * of main window from the command-line argument, and two Ajuda menu items. The licence test writes
 * to the database through the dialog and then reads the same row back with its own Npgsql
 * connection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using nfp;
using Xunit;

namespace nfp.Tests
{
    /// <summary>
    /// The start: licence code dialog, licence check, main windows; and the Ajuda menu.
    /// </summary>
    public class InicioTests : Base
    {
        [Fact]
        public void CodigoDeLicencaGravadoESempreRecusado()
        {
            // A 14-character slice of a new GUID's 32 hex digits, so each run saves a code no
            // earlier run has stored.
            string codigo = Guid.NewGuid().ToString("N").Substring(0, 14);
            Program.iLibera = 0;
            formlibera f = new formlibera();
            f.Show();
            // A click with both fields still empty must leave iLibera at 0 and the dialog open;
            // only the second click, with code and name filled in, sets it to 1.
            Chamar(f, "myButton1_Click", null, EventArgs.Empty);
            Assert.Equal(0, Program.iLibera);
            Assert.True(f.Visible);
            Campo<MaskedTextBox>(f, "myTextBox1").Text = codigo;
            Campo<MaskedTextBox>(f, "myTextBox2").Text = "Cliente";
            Chamar(f, "myButton1_Click", null, EventArgs.Empty);
            Assert.Equal(1, Program.iLibera);

            liberadb db = new liberadb();
            Assert.Equal(codigo, db.TrazerLiberacao().Codigo);
            // The code just saved is the latest liberation record, yet TrazerLicensa still answers
            // false for it.
            Assert.False(db.TrazerLicensa(codigo));
            NpgsqlConnection servidor = new PostgresConnection().FazerConexao();
            servidor.Open();
            // Checks the stored name with plain SQL, using Npgsql's colon-prefixed parameter for
            // the code.
            NpgsqlCommand cmd = new NpgsqlCommand("select nome from libera where codigo=:cod", servidor);
            cmd.Parameters.AddWithValue("cod", codigo);
            Assert.Equal("Cliente", cmd.ExecuteScalar());
            servidor.Close();
        }

        [Fact]
        public void ArgumentoEscolheAJanelaPrincipal()
        {
            // "mod1" gives Modelo1Form, "mod2" gives Model2Form, and an empty argument array falls
            // back to EcfSubmissionForm.
            Assert.IsType<Modelo1Form>(Program.JanelaPrincipal(new[] { "mod1" }));
            Assert.IsType<Model2Form>(Program.JanelaPrincipal(new[] { "mod2" }));
            Assert.IsType<EcfSubmissionForm>(Program.JanelaPrincipal(new string[0]));
        }

        [Fact]
        public void SobreESiteAbrem()
        {
            EcfSubmissionForm f = new EcfSubmissionForm();
            string texto = "";
            // The callback copies the label text into texto and closes the window; the assertion
            // after the click reads texto.
            QuandoAbrir<sobre>(s =>
            {
                texto = Campo<Label>(s, "myLabel1").Text;
                s.Close();
            });
            Chamar(f, "sobreToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains("Versão " + typeof(sobre).Assembly.GetName().Version, texto);
            Chamar(f, "consultaSiteSecretariaDaFazendaToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains(Application.OpenForms.Cast<Form>(), x => x is Site);
        }
    }
}
