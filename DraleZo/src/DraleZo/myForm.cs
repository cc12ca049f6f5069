using System.Windows.Forms;
namespace DraleZo
{
	/// <summary>
	/// Classe de controle para formularios; recebe as teclas antes dos controles.
	/// </summary>
	public class myForm:Form
	{
		public myForm()
		{
			this.KeyPreview = true;
		}
	}
}
