using System.Windows.Forms;
namespace DraleZo
{
	/// <summary>
	/// Classe de controle para combobox.
	/// </summary>
	public class myComboBox:ComboBox
	{
		/// <summary>
		/// Adds nothing to ComboBox yet, so it acts as a plain ComboBox.
		/// </summary>
		public myComboBox()
		{
		}
	}
}
