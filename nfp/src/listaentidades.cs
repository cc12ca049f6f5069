/*
 * A picker window that lists the businesses returned by GetEntidades(1) in a grid of CNPJ and
 * name, and narrows the list as a name is typed. Enter or a double click on a row puts the current
 * row in Entidade and closes. Escape or the exit button closes with Entidade null. The full list
 * stays in lstEntidades, while the BindingSource shows either that list or a filtered copy, and
 * its Current row is what gets chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace nfp
{
    public partial class listaentidades : DraleZo.myForm
    {
        /// <summary>
        /// Read by the caller once the window closes; null means nothing was chosen.
        /// </summary>
        public entidades Entidade = null;

        /// <summary>
        /// The grid is always bound through this source, so Current follows the row selected in the
        /// grid, whether the full or the filtered list is shown.
        /// </summary>
        BindingSource bind = new BindingSource();

        List<entidades> lstEntidades = new List<entidades>();

        // The bold font of the CNPJ cells, made once for every formatting pass.
        Font negrito = null;
        /// <summary>
        /// Columns are set up before any data is bound. Binding first, while AutoGenerateColumns
        /// still has its default of true, would add a column for every property.
        /// </summary>
        public listaentidades()
        {
            InitializeComponent();
            MontarGrid();
            TrazerEntidades();
        }

        private void MontarGrid()
        {
            myGrid1.AllowUserToAddRows = false;
            myGrid1.AutoGenerateColumns = false;
            myGrid1.AllowUserToDeleteRows = false;
            myGrid1.EditMode = DataGridViewEditMode.EditProgrammatically;

            DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
            col1.HeaderText = "CNPJ";
            // DataPropertyName ties the column to the CNPJ property, and Name is what the
            // formatting handler checks. The name column below has no Name, so it is never
            // formatted.
            col1.DataPropertyName = "CNPJ";
            col1.Name = "CNPJ";
            col1.Width = 140;
            myGrid1.Columns.Add(col1);

            col1 = new DataGridViewTextBoxColumn();
            col1.HeaderText = "Nome";
            col1.DataPropertyName = "Nome";
            col1.Width = 450;
            myGrid1.Columns.Add(col1);
        }

        private void TrazerEntidades()
        {
            empresadb e = new empresadb();
            lstEntidades = e.GetEntidades(1);
            bind.DataSource = lstEntidades;
            myGrid1.DataSource=bind;
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            Entidade = null;
            this.Close();
        }

        private void myGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // With an empty list, Current is null, so Entidade stays null while the window
                // still closes.
                Entidade = (entidades)bind.Current;
                this.Close();
            }
        }

        private void listaentidades_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Entidade = null;
                this.Close();
            }
        }

        private void FiltrarLista(string ctext)
        {
            // Both sides go through RemoverAcentos_Welnozo and ToUpper, so case does not affect the
            // match.
            List<entidades> lst = lstEntidades.FindAll(obj => DraleZo.DraleZo_CP.RemoverAcentos_Welnozo(obj.Nome.Trim().ToUpper()).Contains(ctext));

            // FindAll returns a new list, so lstEntidades keeps every entity and clearing the
            // filter can restore it.
            bind.DataSource = lst;
            myGrid1.DataSource = bind;
        }

        private void myTextBox1_TextChanged(object sender, EventArgs e)
        {
            // The typed text is trimmed, upper-cased and stripped of accents here, so FiltrarLista
            // receives it ready to compare.
            string filtro = DraleZo.DraleZo_CP.RemoverAcentos_Welnozo(myTextBox1.Text.ToUpper().Trim());
            // Blank or spaces-only text shows the whole list again instead of filtering.
            if (filtro.Length ==0)
            {
                bind.DataSource = lstEntidades;
                myGrid1.DataSource = bind;
            }
            else
                FiltrarLista(filtro);

        }

        private void myGrid1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the header row chooses nothing.
            if (e.RowIndex < 0) return;
            Entidade = (entidades)bind.Current;
            this.Close();
        }

        private void myGrid1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (myGrid1.Columns[e.ColumnIndex].Name == "CNPJ")
            {
                Font font = e.CellStyle.Font;
                // The bold font is built from the first cell's font, so later changes to the grid
                // font don't reach the CNPJ cells.
                if (negrito == null) negrito = new Font(font, FontStyle.Bold);
                e.CellStyle.Font = negrito;
                string cnpj = DraleZo.Formatar.FormatarCNPJ(e.Value.ToString());
                // Only the displayed text is formatted; the CNPJ held by the entity stays as it
                // was.
                e.Value = cnpj;
                // Setting FormattingApplied tells the grid the value is final, so it does no
                // further conversion.
                e.FormattingApplied = true;
            }
        }

    }
}
