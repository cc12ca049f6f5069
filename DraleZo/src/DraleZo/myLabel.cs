using System.Windows.Forms;
namespace DraleZo
{
	/// <summary>
	/// Classe de controle para labels.
	/// </summary>
	public class myLabel:Label
	{
		public myLabel()
		{
		}
	}
}
