/*
 * Holds the application directory path, which Main fills in at startup.
 */
using System.Windows.Forms;

namespace nfp
{
    public static class diretorio
    {
        public static string DiretorioAplicacao = "";
    }
}
