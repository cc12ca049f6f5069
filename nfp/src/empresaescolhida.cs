/*
 * Finds a business by CNPJ and gathers what is needed to send for it: the entity record, its
 * category and the password to use. GetEntidadeEnviar reads the entity through empresadb and
 * chooses a password id. A category 1 business uses its own IdSenha; any other uses the IdSenha of
 * the entity in its IdConta. It then maps the category number onto the fixed list built by
 * categoria and loads the password through senhadb.
 */
using System.Collections.Generic;

namespace nfp
{
    public class empresaescolhida
    {
        private entidades entidade;
        public entidades Entidade
        {
            get { return entidade; }
            set { entidade = value; }
        }
        private senha senhaa;
        public senha Senha
        {
            get { return senhaa; }
            set { senhaa = value; }
        }
        private categoria categ;
        public categoria Categoria
        {
            get { return categ; }
            set { categ = value; }
        }
        /// <summary>
        /// When no business matches (Id 0), nothing is assigned, and Entidade, Senha and Categoria
        /// keep whatever they held before.
        /// </summary>
        public void GetEntidadeEnviar(string cnpj)
        {
            int idsenha = 0;
            empresadb _empresadb = new empresadb();

            entidades cempresa = _empresadb.GetEntidade(cnpj, 1);
            if (cempresa.Id != 0)
            {
                if (cempresa.Categoria == 1) // contribuinte usa a propria senha
                {
                    idsenha = cempresa.IdSenha;
                }
                else
                {
                    // A business with no linked account leaves idsenha at 0, so Senha ends up null
                    // below.
                    if (cempresa.IdConta != 0)
                    {
                        entidades centidade = _empresadb.GetEntidadeId(cempresa.IdConta); // pegar o id do contador
                        idsenha = centidade.IdSenha;
                    }
                }
                Entidade = cempresa;
                // With category 0 the Categoria property is left as it was.
                if (cempresa.Categoria != 0)
                {
                    categoria ccateg = new categoria();
                    List<categoria> lst = ccateg.ListaCategori();
                    // The category number is a 1-based index: 1 gives Contribuinte, 2 gives
                    // Contabilista. Any other nonzero value is out of range of the two-item list,
                    // and the indexer throws ArgumentOutOfRangeException.
                    ccateg = lst[cempresa.Categoria - 1];
                    Categoria = ccateg;
                }
                // Without a password id, Senha is cleared, so no earlier business's password is
                // sent.
                if (idsenha != 0)
                {
                    senhadb _senhadb = new senhadb();
                    senha csenha = _senhadb.TrazerSenhaId(idsenha);
                    Senha = csenha;
                }
                else Senha = null;
            }
            
            
            
        }
    }

    public class categoria
    {
        private int id = 0;
        private string nome = "";
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        public categoria(int id, string cnome)
        {
            this.id = id;
            nome = cnome;
        }
        public categoria()
        {
        }
        /// <summary>
        /// Builds a new two-item list on every call, with each item's id one more than its index.
        /// </summary>
        public List<categoria> ListaCategori()
        {
            List<categoria> lst = new List<categoria>
            (
                new categoria[] 
					{ 
						new categoria(1,"Contribuinte"),
						new categoria(2,"Contabilista")
					}
            );

            return lst;
        }
    }



}
