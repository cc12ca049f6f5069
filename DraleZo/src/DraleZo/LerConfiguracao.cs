using System.Xml;
using System.IO;
using Npgsql;
using NpgsqlTypes;
using System.Windows.Forms;

namespace DraleZo
{
	/// <summary>
	/// Leitura da configuração para alimentação do bancco de dados.
	/// </summary>
	public class LerConfiguracao
	{
		private string bancoDados ="";
		private string acesso="";
		private string ipLocal="";
		private string ipRemoto="";

		public string BancoDados
		{
			get {return bancoDados;}
		}

		public string Acesso
		{
			get {return acesso;}
		}
		public string IPLocal
		{
			get {return ipLocal;}
		}
		public string IPRemoto
		{
			get {return ipRemoto;}
		}
		/// <summary>
		/// Set to true only once the file is found, even if reading it then fails.
		/// </summary>
		public bool lExiste = false;
		public LerConfiguracao()
		{
		}

		public void Ler()
		{
			//Faz a leitura da configuracao	do sistema.
			string cTexto=Application.StartupPath + "\\confprosol.xml";

			// A missing file leaves every setting as an empty string and lExiste false.
			if (!System.IO.File.Exists(cTexto)) return;
			//Le o arquivo
			LerArquivo(cTexto);
		}




		private void LerArquivo(string cCaminho)
		{
            lExiste = true;
			XmlTextReader cMyXmlTextReader = new XmlTextReader(cCaminho);
			// With the resolver null, no external DTD or entity is fetched.
			cMyXmlTextReader.XmlResolver = null;
	
			//Marca começo do Node
			try
			{
				while(cMyXmlTextReader.Read())
				{
					if(cMyXmlTextReader.NodeType == XmlNodeType.Element)
					{
						// The values are read by position, not by tag name: the database, the access,
						// the local IP and the remote IP, in that order, as the first four children of
						// Configuracoes.
						cMyXmlTextReader.ReadStartElement("Configuracoes");
						bancoDados=cMyXmlTextReader.ReadElementString();
						acesso=cMyXmlTextReader.ReadElementString();
						ipLocal=cMyXmlTextReader.ReadElementString();
						ipRemoto=cMyXmlTextReader.ReadElementString();
						cMyXmlTextReader.ReadEndElement();
					}
				}
			}
			finally
			{
				// Closed on a malformed file too, so the file is not left locked.
				cMyXmlTextReader.Close();
			}
		}
	}


}
