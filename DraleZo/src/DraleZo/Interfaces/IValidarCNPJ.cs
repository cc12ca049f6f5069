namespace DraleZo.Interfaces
{
	/// <summary>
	/// Anything that implements this must also supply every member of IValidar besides Validar.
	/// </summary>
	interface IValidarCNPJ:IValidar
	{
		// Filho Herda a interface de IValidar.
		bool Validar(string campo);


		
	}
}
