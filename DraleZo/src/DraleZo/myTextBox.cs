using System.Windows.Forms;
namespace DraleZo
{
	/// <summary>
	/// Classe de controle para caixas de texto; o tipo Inteiro aceita somente digitos, e
	/// MaxLenght, quando maior que zero, limita os caracteres digitados.
	/// </summary>
	public class myTextBox:MaskedTextBox
	{
		public enum Tipo
		{
			Normal,
			Nenhum,
			Caracter,
			Inteiro
		}

		private string meuTexto = "";
		private uint maxLenght = 0;
		private Tipo myTipo = Tipo.Normal;

		public string MascaraEntrada
		{
			get {return this.Mask;}
			set {this.Mask = value;}
		}
		public string MeuTexto
		{
			get {return meuTexto;}
			set {meuTexto = value;}
		}
		public uint MaxLenght
		{
			get {return maxLenght;}
			set {maxLenght = value;}
		}
		public Tipo MyTipo
		{
			get {return myTipo;}
			set {myTipo = value;}
		}

		public myTextBox()
		{
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar) && myTipo == Tipo.Inteiro && !char.IsDigit(e.KeyChar))
				e.Handled = true;
			if (!char.IsControl(e.KeyChar) && maxLenght > 0 && this.Text.Length - this.SelectionLength >= maxLenght)
				e.Handled = true;
			base.OnKeyPress(e);
		}
	}
}
