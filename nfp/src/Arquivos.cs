/*
 * A plain data holder for one file being handled: its name, local path, processing state, problem
 * text, batch data, owning business and its credentials. A new instance starts in the Aguardando
 * state, with every string empty and every number zero, so no getter returns null unless null is
 * assigned. The setters store values as given, with no checks. Chave is the only derived member;
 * it joins the id, the business id and the file name into one key.
 */
using System;

namespace nfp
{
    public class Arquivos
    {
        /// <summary>
        /// Processing states of a file; the default of TipoProc is Aguardando, and the values carry
        /// the ints 0 to 4 in this order.
        /// </summary>
        public enum TipoProcessamento
        {
            Aguardando,
            Processando,
            Problemas,
            Enviando,
            Processado
        };

        private int item = 0;
        /// <summary>
        /// Numero do Item
        /// </summary>
        public int Item
        {
            set { item = value; }
            get { return item; }
        }
        private string nomearquivo="";
        /// <summary>
        /// Nome do arquivo
        /// </summary>
        public string NomeArquivo
        {
           get { return nomearquivo; }
           set {  nomearquivo = value; }
        }
        /// <summary>
        /// Every new instance starts as Aguardando until a caller moves it on.
        /// </summary>
        private Arquivos.TipoProcessamento tipoproc= Arquivos.TipoProcessamento.Aguardando;
        public Arquivos.TipoProcessamento TipoProc
        {
            get { return tipoproc; }
            set { tipoproc = value; }
        }
        private string localarquivo="";
        /// <summary>
        /// Diretorio do arquivo no PC
        /// </summary>
        public string LocalArquivo
        {
            get { return localarquivo; }
            set { localarquivo = value; }
        }
        private string tempo="";
        public string Tempo
        {
            get { return tempo; }
            set { tempo = value; }
        }
        private string problemas="";
        public string Problemas
        {
            get { return problemas; }
            set { problemas = value; }
        }
        /// <summary>
        /// Kept apart from Problemas, so a file name and its problem text can be set on their own.
        /// </summary>
        private string arquivocomproblema="";
        public string ArquivoComProblema
        {
            get { return arquivocomproblema; }
            set { arquivocomproblema = value; }
        }
        /// <summary>
        /// A count, starting at 0, not a list of the errors.
        /// </summary>
        private int errosnfe = 0;
        /// <summary>
        /// Erros do arquivo de NFe
        /// </summary>
        public int ErrosNFe
        {
            get { return errosnfe; }
            set { errosnfe = value; }
        }
        private string datahora="";
        public string DataHora
        {
            get { return datahora; }
            set { datahora = value; }
        }
        private string numerolote="";
        public string NumeroLote
        {
            get { return numerolote; }
            set { numerolote = value; }
        }
        private string lotecodigo="";
        public string LoteCodigo
        {
            get { return lotecodigo; }
            set { lotecodigo = value; }
        }
        private string lotedescricao="";
        public string LoteDescricao
        {
            get { return lotedescricao; }
            set { lotedescricao = value; }
        }
        private int idemp=0;
        public int IdEmp
        {
            get { return idemp; }
            set { idemp = value; }
        }
        private int id=0;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        private string tipoarq = "";
        public string TipoArq
        {
            get { return tipoarq; }
            set { tipoarq = value; }
        }
        /// <summary>
        /// Read-only and rebuilt on each read, so it always follows the current Id, IdEmp and
        /// NomeArquivo.
        /// </summary>
        public string Chave
        {
            // Example: id 12, idemp 3, name "nota 1.txt" gives "12 3 nota 1.txt". Integers print
            // with no spaces, so the first two spaces always split off id and idemp, even when the
            // file name itself has spaces.
            get { return id.ToString().Trim() + " " + idemp.ToString().Trim() + " " + nomearquivo; }
        }
        private string cnpj="";
        public string CNPJ
        {
            get { return cnpj; }
            set { cnpj = value; }
        }
        private string nome_empresa = "";
        public string NomeEmpresa
        {
            get { return nome_empresa; }
            set { nome_empresa = value; }
        }
        private int linha=0;
        public int Linha
        {
            get { return linha; }
            set { linha = value; }
        }
        private string usuario="";
        public string Usuario
        {
            get { return this.usuario; }
            set { this.usuario = value; }
        }
        /// <summary>
        /// Held as a plain string, as given to the setter.
        /// </summary>
        private string senha="";
        public string Senha
        {
            get { return this.senha; }
            set { this.senha = value; }
        }
        /// <summary>
        /// Defaults to 0 and takes any int, since the setter has no range check.
        /// </summary>
        private int categoria=0;
        public int Categoria
        {
            get { return categoria; }
            set { categoria = value; }
        }
    }
}
