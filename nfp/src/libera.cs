/*
 * Data holder for a release record's code and name, both starting as empty strings; Main passes
 * Codigo to the license check.
 */
namespace nfp
{
    public class libera
    {
        string codigo = "";
        string nome = "";
        public string Codigo
        {
            get
            {
                return codigo;
            }
            set
            {
                codigo = value;
            }
        }
        public string Nome
        {
            get
            {
                return nome;
            }
            set
            {
                nome = value;
            }
        }
    }
}
