/*
 * Drives the company and accountant registration forms. The tests fill the forms' masked fields,
 * call their click and validating handlers through reflection, and then check the stored rows
 * through empresadb, senhadb and arquivodb. Each test starts from the empty database that Base
 * creates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using nfp;
using Xunit;

namespace nfp.Tests
{
    /// <summary>
    /// Cadastros: companies and accountants.
    /// </summary>
    public class CadastroTests : Base
    {
        private static void Preencher(Form f, params string[] campoValor)
        {
            // The arguments come in pairs of field name and text, so an odd count throws on the
            // missing value.
            for (int i = 0; i < campoValor.Length; i += 2)
                Campo<MaskedTextBox>(f, campoValor[i]).Text = campoValor[i + 1];
        }

        private static entidades Contador(string codigo, string usuario)
        {
            contador f = new contador();
            // myTextBox3 and myTextBox4 get the same text, and the test later reads that text back
            // as the stored password.
            Preencher(f, "myTextBox1", codigo, "myTextBox2", "Escritório " + codigo, "myTextBox5", usuario, "myTextBox3", "s3nha", "myTextBox4", "s3nha");
            Chamar(f, "myButton1_Click", null, EventArgs.Empty);
            // The saved accountant is read back with type 2. When nothing was saved, the entity
            // returned has Id 0, which the empty-code case below relies on.
            return new empresadb().GetEntidade(codigo, 2);
        }

        [Fact]
        public void ContabilistaGravaComUsuarioESenha()
        {
            entidades e = Contador("7", "escritorio7");
            Assert.Equal("Escritório 7", e.Nome);
            // The password row is reached through the entity's IdSenha, so this also checks the
            // link between the two rows.
            senha s = new senhadb().TrazerSenhaId(e.IdSenha);
            Assert.Equal("escritorio7", s.Usuario);
            Assert.Equal("s3nha", s.SenhaUsuario);
            contador outro = new contador();
            // A second form gets only the code typed in. Its Validating handler must load the
            // saved user into myTextBox5.
            Preencher(outro, "myTextBox1", "7");
            Chamar(outro, "myTextBox1_Validating", null, new CancelEventArgs());
            Assert.Equal("escritorio7", Campo<MaskedTextBox>(outro, "myTextBox5").Text);

            // An empty code stores nothing, so the database still holds only the first accountant
            // and TotalEntidades(0) gives 1.
            Assert.Equal(0, Contador("", "semcodigo").Id);
            Assert.Equal(1, new empresadb().TotalEntidades(0));
        }

        [Fact]
        public void EmpresaGravaCarregaEExclui()
        {
            cadastroempresas f = new cadastroempresas();
            Preencher(f, "myTextBox1", "12345678000199", "myTextBox2", "Padaria Boa", "myTextBox3", "padaria", "myTextBox4", "pw", "myTextBox5", "pw");
            Chamar(f, "myButton1_Click", null, EventArgs.Empty);
            Assert.Equal("Padaria Boa", f.Entidades.Nome);
            empresaescolhida escolhida = new empresaescolhida();
            // GetEntidadeEnviar fills in the company together with its password and category.
            escolhida.GetEntidadeEnviar("12345678000199");
            Assert.Equal("padaria", escolhida.Senha.Usuario);
            Assert.Equal("Contribuinte", escolhida.Categoria.Nome);
            Assert.Equal(1, new empresadb().TotalEntidades(1));

            // A file row linked to the company, so the delete below can be checked to remove it as
            // well.
            Arquivos enviado = new Arquivos();
            enviado.IdEmp = f.Entidades.Id;
            enviado.LoteCodigo = "103";
            new arquivodb().Salvar(enviado);
            cadastroempresas outro = new cadastroempresas();
            Preencher(outro, "myTextBox1", "12345678000199");
            Chamar(outro, "myTextBox1_Validating", null, new CancelEventArgs());
            Assert.Equal("Padaria Boa", Campo<MaskedTextBox>(outro, "myTextBox2").Text);
            Assert.Equal("padaria", Campo<MaskedTextBox>(outro, "myTextBox3").Text);
            // myButton3 deletes the loaded company. Afterwards Entidades is null, the lookup gives
            // Id 0 and the company's file rows are gone.
            Chamar(outro, "myButton3_Click", null, EventArgs.Empty);
            Assert.Null(outro.Entidades);
            Assert.Equal(0, new empresadb().GetEntidade("12345678000199", 1).Id);
            Assert.Empty(new arquivodb().RetornaArquivo(enviado.IdEmp));
        }

        [Fact]
        public void EmpresaDeContabilistaUsaASenhaDoContador()
        {
            entidades contab = Contador("8", "escritorio8");
            cadastroempresas f = new cadastroempresas();
            // The form is shown before the combo changes. Index 1 is the accountant case, which
            // disables the company's own user field.
            f.Show();
            Campo<ComboBox>(f, "myComboBox1").SelectedIndex = 1;
            Assert.False(Campo<MaskedTextBox>(f, "myTextBox3").Enabled);
            // myTextBox6 takes accountant code 8, which links the company to that accountant's
            // entity and password.
            Preencher(f, "myTextBox1", "98765432000110", "myTextBox2", "Açougue Zeca", "myTextBox6", "8");
            Chamar(f, "myButton1_Click", null, EventArgs.Empty);
            Assert.Equal(contab.Id, f.Entidades.IdConta);
            empresaescolhida escolhida = new empresaescolhida();
            escolhida.GetEntidadeEnviar("98765432000110");
            // The company logs in with the accountant's user, not a user of its own.
            Assert.Equal("escritorio8", escolhida.Senha.Usuario);
            Assert.Equal("Contabilista", escolhida.Categoria.Nome);
        }
    }
}
