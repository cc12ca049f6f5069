/*
 * Shared xUnit base for the nfp tests. The constructor gives each test a fresh temp folder and
 * points diretorio.DiretorioAplicacao and conexao.StringConexao at it, so the OleDb layer builds
 * nfp.db there; it also resets Program.Usuario. The helpers reach private methods and fields by
 * reflection, act on a modal form once a WinForms timer finds it open, read the last preview's
 * report text, and run a local HTTP server that plays a SOAP web service. Dispose runs the queued
 * clean-ups, disposes every open form and deletes the folder. Parallel runs are turned off because
 * all of this sets static, process-wide state.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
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
        /// <summary>
        /// Per-test folder under the temp directory, unique through a GUID. It serves as both the
        /// application directory and the database folder.
        /// </summary>
        protected readonly string Pasta;
        /// <summary>
        /// Clean-up actions queued by helpers such as Servico. Dispose runs them in the order they
        /// were added.
        /// </summary>
        private readonly List<Action> aoFim = new List<Action>();

        protected Base()
        {
            Pasta = Path.Combine(Path.GetTempPath(), "nfp-teste-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Pasta);
            // The trailing backslash is appended into the connection string below. The OleDb layer
            // trims it again before adding nfp.db.
            diretorio.DiretorioAplicacao = Pasta + @"\";
            // The key is spelled "data Source" and is matched case-insensitively, so the database
            // becomes Pasta/nfp.db. It is created from nfp.sql on the first Open.
            conexao.StringConexao = "Provider=vfpoledb.1;data Source=" + diretorio.DiretorioAplicacao + ";Mode=ReadWrite|Share Deny None;Collating Sequence=MACHINE";
            // A blank user, so a login set by an earlier test does not carry over.
            Program.Usuario = new usuario();
        }

        public void Dispose()
        {
            // Restores the settings and closes the fake servers before the forms and the folder go
            // away.
            foreach (Action a in aoFim)
                a();
            // The forms are copied into an ArrayList first, because disposing a form removes it
            // from Application.OpenForms during the loop.
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                f.Dispose();
            // An IOException, such as one from a file still held open, leaves the folder behind
            // instead of failing the test.
            try { Directory.Delete(Pasta, true); } catch (IOException) { }
        }

        /// <summary>
        /// Points the web-service setting chave at a server on this machine for this test. It
        /// answers each SOAP operation (Enviar, Consultar...) with resposta(operation), or fails the
        /// call with HTTP 500 where that gives null.
        /// </summary>
        protected void Servico(string chave, Func<string, string> resposta)
        {
            // Binding to port 0 lets the system pick a free port. The listener is stopped at once
            // so that HttpListener can take the same port.
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)livre.LocalEndpoint).Port + "/";
            livre.Stop();
            HttpListener servidor = new HttpListener();
            servidor.Prefixes.Add(url);
            servidor.Start();
            System.Threading.Thread atender = new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // Blocks until a request arrives. Closing servidor in the clean-up makes
                        // this throw, which ends the loop through the catch below.
                        HttpListenerContext c = servidor.GetContext();
                        string corpo = new StreamReader(c.Request.InputStream).ReadToEnd();
                        // Finds the first Enviar, Retificar or Consultar element, with or without
                        // a namespace prefix. A body with none of them gives an empty operation
                        // name, which is still passed to resposta.
                        string operacao = Regex.Match(corpo, @"<(?:\w+:)?(Enviar|Retificar|Consultar)\b").Groups[1].Value;
                        string texto = resposta(operacao);
                        // When resposta returns null, the reply is status 500 with an empty body,
                        // which the client sees as a failed call.
                        c.Response.StatusCode = texto == null ? 500 : 200;
                        c.Response.ContentType = "application/soap+xml; charset=utf-8";
                        // The answer text is XML-escaped and wrapped as <operation>Result inside
                        // <operation>Response, in a SOAP 1.2 envelope.
                        byte[] b = Encoding.UTF8.GetBytes(texto == null ? "" :
                            "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"><soap:Body>" +
                            "<" + operacao + "Response xmlns=\"https://www.nfp.sp.gov.br/ws\"><" + operacao + "Result>" + System.Security.SecurityElement.Escape(texto) +
                            "</" + operacao + "Result></" + operacao + "Response></soap:Body></soap:Envelope>");
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { } // the listener was closed
            });
            // A background thread, so a GetContext that is still blocked does not keep the test
            // process alive.
            atender.IsBackground = true;
            atender.Start();
            // The settings class is found by its type name in the nfp assembly, and its static
            // Default instance is read. chave must name a setting there.
            ApplicationSettingsBase conf = (ApplicationSettingsBase)typeof(Arquivos).Assembly.GetType("nfp.Properties.Settings").GetProperty("Default").GetValue(null);
            // The old value is kept so the clean-up can restore it, since Default is shared by all
            // later tests in the process.
            object antes = conf[chave];
            conf[chave] = url;
            aoFim.Add(() => { conf[chave] = antes; servidor.Close(); });
        }

        protected static object Chamar(object alvo, string metodo, params object[] argumentos)
        {
            MethodInfo m = alvo.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // Unwraps TargetInvocationException, so the test sees the exception the invoked
            // handler itself threw.
            try { return m.Invoke(alvo, argumentos); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        protected static T Campo<T>(object alvo, string nome)
        {
            // Reads an instance field by its exact name, such as a designer control field. The
            // cast throws if T does not match the field's value.
            return (T)alvo.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(alvo);
        }

        /// <summary>
        /// Runs acao on the first visible form of type T once a modal loop shows it.
        /// </summary>
        protected static void QuandoAbrir<T>(Action<T> acao) where T : Form
        {
            // A WinForms timer ticks on the UI thread's message loop, so it also fires inside the
            // modal loop that the code under test starts. Call this before the call that opens the
            // dialog.
            Timer relogio = new Timer();
            relogio.Interval = 50;
            relogio.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T && f.Visible)
                    {
                        // The timer is stopped before acao runs, so the same form is not handed to
                        // acao again on a later tick.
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
            // Keeps the last preview in OpenForms order. With no preview open, the return line
            // throws a NullReferenceException.
            preview ultimo = null;
            foreach (Form f in Application.OpenForms)
                if (f is preview) ultimo = (preview)f;
            // Controls[0] is the viewer's text box, which holds the data-set text built when
            // ReportSource was set.
            return ultimo.crystalReportViewer1.Controls[0].Text;
        }

        protected static string Hoje()
        {
            // Day-first date text, matching what the date masks of the forms are filled with.
            return DateTime.Today.ToString("dd/MM/yyyy");
        }

        protected string Arquivo(string nome, string conteudo)
        {
            // Files are written inside Pasta, so Dispose deletes them with the folder.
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
            // The user name is built from the first three CNPJ digits; for example, 12345678000199
            // gives usuario123, which EcfTests expects.
            s.Usuario = "usuario" + cnpj.Substring(0, 3);
            s.SenhaUsuario = "segredo";
            new senhadb().Salvar(s);
            entidades e = new entidades();
            e.CNPJ = cnpj;
            e.Nome = nome;
            e.Categoria = 1;
            // The password is saved first, so that IdSenha can take the id that Salvar gave to s.
            e.IdSenha = s.Id;
            e.Tipo = 1;
            new empresadb().Salvar(e);
            return e;
        }
    }
}
