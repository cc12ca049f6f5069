/*
 * Contract for records that have a numeric code and a name.
 */
namespace Welnozo.Cadastros.Interfaces
{
	interface ICadastros
	{
		int Codigo
		{
			get;
			set;
		}
		string Nome
		{
			get;
			set;
		}

	}
}
