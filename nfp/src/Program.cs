/*
 * Starts the application. It records the working directory, picks the main window from the first
 * command-line argument and shows a splash screen for about a second. It then checks the release
 * and license records before running the chosen window. iLibera and Usuario are static, so any
 * form can read or set them; Main reads iLibera only after the release dialog closes.
 */
using System;
using System.Windows.Forms;
using DraleZo;
namespace nfp
{
    static class Program
    {
        /// <summary>
        /// Stays 0 unless something sets it while the release dialog is open; Main ends when it is
        /// still 0 after that dialog.
        /// </summary>
        public static int iLibera = 0;
        public static usuario Usuario = new usuario();
        [STAThread]
        static void Main(string[] args)
        {
            // The trailing backslash lets a file name be appended directly to this path.
            diretorio.DiretorioAplicacao = Environment.CurrentDirectory + @"\";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form prosolecf = JanelaPrincipal(args);
            abertura tela = new abertura();
            tela.Show();
            // Paints the splash now: no messages are handled during the wait below.
            Application.DoEvents();
            System.Threading.Thread.Sleep(1000);
            tela.Close();
            tela = null;
            liberadb dblib = new liberadb();
            dblib.AlterarEstruturaNFP();
            libera liber = dblib.TrazerLiberacao();
            // With no release record, the release dialog gets one chance, and the record is then
            // read again.
            if (liber == null) {
                formlibera form = new formlibera();
                form.ShowDialog();
                if (iLibera == 0) return;
                liber = dblib.TrazerLiberacao();
            }
            // A false result shows the expiry message, and Main returns without running the main
            // window.
            bool bexiste = dblib.TrazerLicensa(liber.Codigo);
            if (!bexiste) {
                MessageBox.Show("SEU SISTEMA EXPIROU, FAVOR ENTRAR EM CONTATO COM A WELNOZO (00)0000-0000", "Welnozo", 
                    MessageBoxButtons.OK);
            } else Application.Run(prosolecf);
        }

        /// <summary>
        /// The main window: Modelo 1 for "mod1", Modelo 2 for "mod2", and the ECF window otherwise.
        /// </summary>
        internal static Form JanelaPrincipal(string[] args)
        {
            string janela = args.Length > 0 ? args[0] : "";
            if (janela == "mod1") return new Modelo1Form();
            if (janela == "mod2") return new Model2Form();
            return new EcfSubmissionForm();
        }
    }
}
