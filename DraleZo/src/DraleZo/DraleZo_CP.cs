/*
 * Static text-cleaning helpers for exported data. RemoverAcentos_Welnozo maps accented letters
 * through two parallel character arrays, and RemoverAcentosTXT_UTF8 strips accents, escapes HTML
 * and forces the text to ASCII. The other two helpers drop dots or spaces.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
namespace DraleZo
{
	public static class DraleZo_CP
	{
		/// <summary>
		/// Parallel arrays: CAcentos[n] becomes SAcentos[n], so both must keep the same length and
		/// order.
		/// </summary>
		private static readonly char[] CAcentos = "ÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç".ToCharArray();
		private static readonly char[] SAcentos = "AAAAAAaaaaaEEEEeeeeIIIIiiiiOOOOOoooooUUUuuuuCc".ToCharArray();

		public static string RemoverAcentos_Welnozo(string cTexto)
		{//Remove os acenetos do dados a  serem exportados
			string cNovoTexto = "";
			string cRetorno = "";
			// Trim throws on null input; trailing spaces are cut, so "Ção " becomes "Cao".
			cTexto = cTexto.Trim();
			for (int nI = 0; nI < cTexto.Trim().Length; nI++)
			{
				cNovoTexto = cTexto.Substring(nI, 1);
				for (int nT = 0; nT < CAcentos.Length; nT++)
				{
					cNovoTexto = cNovoTexto.Replace(CAcentos[nT], SAcentos[nT]);
				}
				cRetorno += cNovoTexto;
			}
			return cRetorno;
		}

		public static string RemoverAcentosTXT_UTF8 (string texto)
		{
			//Trata o texto  e retorna o texto sem utf8 ou caracteres espceiais
			if (String.IsNullOrEmpty(texto))
			{
				// Null, not an empty string, is returned for empty input and for text that was
				// only "\r\n".
				return null;
			}
			else
			{
				// Only CRLF pairs are removed; a lone "\n" stays.
				texto = texto.Replace("\r\n", "");
				if (String.IsNullOrEmpty(texto))
					return null;
				else
				{
					texto = texto.Trim();

					Regex re1 = new Regex("[áàäâã]", RegexOptions.Compiled);
					Regex re2 = new Regex("[ÁÀÄÂÃ]", RegexOptions.Compiled);
					Regex re3 = new Regex("[éèëê]", RegexOptions.Compiled);
					Regex re4 = new Regex("[ÉÈËÊ]", RegexOptions.Compiled);
					Regex re5 = new Regex("[íìïî]", RegexOptions.Compiled);
					Regex re6 = new Regex("[ÍÌÏÎ]", RegexOptions.Compiled);
					Regex re7 = new Regex("[óòöôõ]", RegexOptions.Compiled);
					Regex re8 = new Regex("[ÓÒÖÔÕ]", RegexOptions.Compiled);
					Regex re9 = new Regex("[úùüû]", RegexOptions.Compiled);
					Regex re10 = new Regex("[ÚÙÜÛ]", RegexOptions.Compiled);

					texto = re1.Replace(texto, "a");
					texto = re2.Replace(texto, "A");
					texto = re3.Replace(texto, "e");
					texto = re4.Replace(texto, "E");
					texto = re5.Replace(texto, "i");
					texto = re6.Replace(texto, "I");
					texto = re7.Replace(texto, "o");
					texto = re8.Replace(texto, "O");
					texto = re9.Replace(texto, "u");
					texto = re10.Replace(texto, "U");

					// "&" is escaped first so the entities added below are not escaped twice.
					texto = texto.Replace("&", "&amp;");
					texto = texto.Replace("<", "&lt;");
					texto = texto.Replace(">", "&gt;");
					texto = texto.Replace("\"", "&quot;");
					texto = texto.Replace("'", "&#39;");
					// The regexes above do not cover ç or Ç.
					texto = texto.Replace("ç", "c");
					texto = texto.Replace("Ç", "C");
					texto = texto.Replace("º", " ");

					Encoding utf8 = Encoding.UTF8;
					byte[] utf8Bytes = utf8.GetBytes(texto);
					// Any character still outside ASCII, such as Å or ñ, becomes "?".
					byte[] ajusteBytes = Encoding.Convert(Encoding.UTF8, Encoding.ASCII, utf8Bytes);
					Encoding ajusteEncoding = Encoding.ASCII;
					texto = ajusteEncoding.GetString(ajusteBytes);

					return texto;
				}
			}
		}
		public static string RemoverPontosIE (string cTexto)
		{//Remove os Pontos do campo IE do dados a  serem exportados
			
			string cRetorno = "";
			// Every "." is dropped: "12.345.678" becomes "12345678".
			for (int nI = 0; nI < cTexto.Length; nI++)
			{
				if (cTexto.Substring(nI,1) != ".") //Tirar os pontos
					cRetorno += cTexto.Substring(nI,1);
			}
			return cRetorno;

		}

		public static string RemoverEspacosBrancos (string cTexto)
		{//Remove os espacos em branco do texto
			
			string cRetorno = "";
			for (int nI = 0; nI < cTexto.Length; nI++)
			{
				// Only the ASCII space is removed; tabs and other whitespace stay.
				if (cTexto[nI] != ' ') //Tirar os espacos em branco
					cRetorno += cTexto[nI].ToString();
			}
			return cRetorno;

		}


	}
}
