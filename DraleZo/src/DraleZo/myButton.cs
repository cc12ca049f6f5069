using System.Windows.Forms;
namespace DraleZo
{
	/// <summary>
	/// Classe de controle para botoes.
	/// </summary>
	public class myButton:Button
	{
		public myButton()
		{
		}
	}
}
