/*
 * Holds one ENTIDADE row as plain read-write properties, each backed by a private field, so a new
 * instance starts with empty CNPJ and Nome text and every number at zero until the caller fills
 * it.
 */
namespace nfp
{
    /// <summary>
    /// A company (Tipo 1) or an accountant (contador) row of the ENTIDADE table. Categoria is 1
    /// for Contribuinte and 2 for Contabilista; IdConta is the accountant's Id.
    /// </summary>
    public class entidades
    {
        private int id = 0;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// When shown through Formatar.FormatarCNPJ, only a value of exactly 14 characters after
        /// trimming gets the dots, slash and dash, so "12345678000199" becomes
        /// "12.345.678/0001-99"; any other value comes back trimmed and unformatted.
        /// </summary>
        private string cnpj = "";
        public string CNPJ
        {
            get { return cnpj; }
            set { cnpj = value; }
        }
        private string nome = "";
        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        private int categoria = 0;
        public int Categoria
        {
            get { return categoria; }
            set { categoria = value; }
        }
        private int idsenha = 0;
        public int IdSenha
        {
            get { return idsenha; }
            set { idsenha = value; }
        }
        private int idconta = 0;
        public int IdConta
        {
            get { return idconta; }
            set { idconta = value; }
        }
        private int codigo = 0;
        public int Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }
        private int tipo = 0;
        public int Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }
    }
}
