namespace DraleZo
{
	/// <summary>
	/// Conexao com o banco de dados, montada a partir do confprosol.xml (LerConfiguracao).
	/// </summary>
	public static class StringConexao
	{
		public static string stringConexao
		{
			get
			{
				LerConfiguracao configuracao = new LerConfiguracao();
				configuracao.Ler();
				return "Server=" + configuracao.IPLocal + ";Port=5432;Database=" + configuracao.BancoDados + ";User Id=" + configuracao.Acesso + ";";
			}
		}
	}
}
