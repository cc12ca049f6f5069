using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using nfp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace nfp.Tests
{
    /// <summary>
    /// Each test gets a new local database folder (the OleDb stand-in creates nfp.db from the
    /// schema) and reaches private members the way the forms' own events do.
    /// </summary>
    public abstract class Base : IDisposable
    {
        protected readonly string Pasta;

        protected Base()
        {
            Pasta = Path.Combine(Path.GetTempPath(), "nfp-teste-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Pasta);
            diretorio.DiretorioAplicacao = Pasta + @"\";
            conexao.StringConexao = "Provider=vfpoledb.1;data Source=" + diretorio.DiretorioAplicacao + ";Mode=ReadWrite|Share Deny None;Collating Sequence=MACHINE";
            Program.Usuario = new usuario();
        }

        public void Dispose()
        {
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                f.Dispose();
            try { Directory.Delete(Pasta, true); } catch (IOException) { }
        }

        protected static object Chamar(object alvo, string metodo, params object[] argumentos)
        {
            MethodInfo m = alvo.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try { return m.Invoke(alvo, argumentos); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        protected static T Campo<T>(object alvo, string nome)
        {
            return (T)alvo.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(alvo);
        }

        /// <summary>
        /// Runs acao on the first visible form of type T once a modal loop shows it.
        /// </summary>
        protected static void QuandoAbrir<T>(Action<T> acao) where T : Form
        {
            Timer relogio = new Timer();
            relogio.Interval = 50;
            relogio.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T && f.Visible)
                    {
                        relogio.Stop();
                        acao((T)f);
                        return;
                    }
            };
            relogio.Start();
        }

        /// <summary>
        /// The text the report viewer of the last preview opened shows.
        /// </summary>
        protected static string Relatorio()
        {
            preview ultimo = null;
            foreach (Form f in Application.OpenForms)
                if (f is preview) ultimo = (preview)f;
            return ultimo.crystalReportViewer1.Controls[0].Text;
        }

        protected static string Hoje()
        {
            return DateTime.Today.ToString("dd/MM/yyyy");
        }

        protected string Arquivo(string nome, string conteudo)
        {
            string caminho = Path.Combine(Pasta, nome);
            File.WriteAllText(caminho, conteudo);
            return caminho;
        }

        /// <summary>
        /// A company registered as Contribuinte with its own user and password.
        /// </summary>
        protected static entidades Empresa(string cnpj, string nome)
        {
            senha s = new senha();
            s.Usuario = "usuario" + cnpj.Substring(0, 3);
            s.SenhaUsuario = "segredo";
            new senhadb().Salvar(s);
            entidades e = new entidades();
            e.CNPJ = cnpj;
            e.Nome = nome;
            e.Categoria = 1;
            e.IdSenha = s.Id;
            e.Tipo = 1;
            new empresadb().Salvar(e);
            return e;
        }
    }
}
