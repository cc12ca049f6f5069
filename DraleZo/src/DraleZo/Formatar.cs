namespace DraleZo
{
	/// <summary>
	/// Formatacao de documentos para exibicao.
	/// </summary>
	public static class Formatar
	{
		/// <summary>
		/// 14 digitos saem como 00.000.000/0000-00; qualquer outro texto volta como veio, sem espacos.
		/// </summary>
		public static string FormatarCNPJ(string cnpj)
		{
			string cTexto = cnpj.Trim();
			if (cTexto.Length != 14) return cTexto;
			return cTexto.Substring(0, 2) + "." + cTexto.Substring(2, 3) + "." + cTexto.Substring(5, 3) + "/" + cTexto.Substring(8, 4) + "-" + cTexto.Substring(12, 2);
		}
	}
}
