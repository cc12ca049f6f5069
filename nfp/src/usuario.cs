namespace nfp
{
    /// <summary>
    /// User who sends the Modelo 1 and Modelo 2 files, as typed in the login dialog. Responsabel
    /// is 1 for the taxpayer (Contribuinte) and 2 for the accountant (Contabilista).
    /// </summary>
    public class usuario
    {
        private string usuarioo = "";
        public string Usuario
        {
            get { return usuarioo; }
            set { usuarioo = value; }
        }
        private string senhaa = "";
        public string Senha
        {
            get { return senhaa; }
            set { senhaa = value; }
        }
        private int responsabel = 0;
        public int Responsabel
        {
            get { return responsabel; }
            set { responsabel = value; }
        }
    }
}
