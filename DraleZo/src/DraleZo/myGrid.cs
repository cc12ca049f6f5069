using System.Windows.Forms;
namespace DraleZo
{
	/// <summary>
	/// Classe de controle para grids: listas somente de leitura, sem a linha de inclusao, cujos
	/// eventos de celula indexam a lista ligada ao grid.
	/// </summary>
	public class myGrid:DataGridView
	{
		public myGrid()
		{
			this.AllowUserToAddRows = false;
		}

		/// <summary>
		/// The forms unbind the grid with DataSource = ""; Windows Forms on Windows takes a string
		/// as no list, while Mono refuses it, so a string unbinds here.
		/// </summary>
		public new object DataSource
		{
			get {return base.DataSource;}
			set {base.DataSource = value is string ? null : value;}
		}
	}
}
