namespace DraleZo.Interfaces
{
	/// <summary>
	/// Interface base das validacoes.
	/// </summary>
	interface IValidar
	{
	}
}
