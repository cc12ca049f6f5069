/*
 * Edits one company record of Tipo 1. Typing a CNPJ and leaving its box loads an existing record
 * into Entidades and the fields, and Salvar writes the fields back through empresadb. The category
 * picked in the combo box decides which credentials are linked: category Id 1 links a user and
 * password record through IdSenha, and any other category links an accountant entity through
 * IdConta. Entidades is shared by the handlers: Validating sets or clears it, Salvar updates that
 * object or a new one, and Excluir deletes what it points to and then clears it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    /// <summary>
    /// Company register (Tipo 1). A Contribuinte sends with its own user and password; a
    /// Contabilista company sends with the password of the accountant whose code is given, kept
    /// as IdConta. Entidades holds the company saved or loaded when the form closes.
    /// </summary>
    public class cadastroempresas : myForm
    {
        private Panel panel1;
        private myLabel myLabel1;
        private myTextBox myTextBox1;
        private myLabel myLabel2;
        private myTextBox myTextBox2;
        private myLabel myLabel3;
        private myComboBox myComboBox1;
        private myLabel myLabel4;
        private myTextBox myTextBox3;
        private myLabel myLabel5;
        private myTextBox myTextBox4;
        private myLabel myLabel6;
        private myTextBox myTextBox5;
        private myLabel myLabel7;
        private myTextBox myTextBox6;
        private myButton myButton1;
        private myButton myButton2;
        private myButton myButton3;
        /// <summary>
        /// Null while the typed CNPJ is not registered, so Salvar builds a new entidades and
        /// Excluir does nothing.
        /// </summary>
        public entidades Entidades = null;

        public cadastroempresas()
        {
            InitializeComponent();
            categoria categ = new categoria();
            myComboBox1.DisplayMember = "Nome";
            myComboBox1.DataSource = categ.ListaCategori();
            // Runs the handler once so the credential boxes start enabled to match the category
            // shown first.
            myComboBox1_SelectedIndexChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Lays out one label and its box at height y inside panel1. The label sits at x 10, 3
        /// pixels lower so it lines up with the box at x 130; the box is 24 high and largura wide.
        /// Every box starts as Caracter with a blank prompt, and callers then switch the CNPJ and
        /// accountant code boxes to Inteiro.
        /// </summary>
        private void Campo(myLabel label, string texto, myTextBox caixa, int y, int largura)
        {
            label.AutoSize = true;
            label.Font = new System.Drawing.Font("Tahoma", 9F);
            label.Location = new System.Drawing.Point(10, y + 3);
            label.Text = texto;
            caixa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            caixa.Font = new System.Drawing.Font("Tahoma", 10F);
            caixa.Location = new System.Drawing.Point(130, y);
            caixa.MyTipo = DraleZo.myTextBox.Tipo.Caracter;
            caixa.PromptChar = ' ';
            caixa.Size = new System.Drawing.Size(largura, 24);
            this.panel1.Controls.Add(label);
            this.panel1.Controls.Add(caixa);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.myLabel1 = new DraleZo.myLabel();
            this.myTextBox1 = new DraleZo.myTextBox();
            this.myLabel2 = new DraleZo.myLabel();
            this.myTextBox2 = new DraleZo.myTextBox();
            this.myLabel3 = new DraleZo.myLabel();
            this.myComboBox1 = new DraleZo.myComboBox();
            this.myLabel4 = new DraleZo.myLabel();
            this.myTextBox3 = new DraleZo.myTextBox();
            this.myLabel5 = new DraleZo.myLabel();
            this.myTextBox4 = new DraleZo.myTextBox();
            this.myLabel6 = new DraleZo.myLabel();
            this.myTextBox5 = new DraleZo.myTextBox();
            this.myLabel7 = new DraleZo.myLabel();
            this.myTextBox6 = new DraleZo.myTextBox();
            this.myButton1 = new DraleZo.myButton();
            this.myButton2 = new DraleZo.myButton();
            this.myButton3 = new DraleZo.myButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(6, 7);
            this.panel1.Size = new System.Drawing.Size(767, 200);
            this.Campo(this.myLabel1, "CNPJ:", this.myTextBox1, 10, 140);
            this.myTextBox1.MyTipo = DraleZo.myTextBox.Tipo.Inteiro;
            this.myTextBox1.MaxLenght = 14;
            this.myTextBox1.Validating += new System.ComponentModel.CancelEventHandler(this.myTextBox1_Validating);
            this.Campo(this.myLabel2, "Nome:", this.myTextBox2, 36, 620);
            this.Campo(this.myLabel4, "Usuário:", this.myTextBox3, 88, 158);
            this.Campo(this.myLabel5, "Senha:", this.myTextBox4, 114, 158);
            this.myTextBox4.PasswordChar = '#';
            this.Campo(this.myLabel6, "Confirma Senha:", this.myTextBox5, 140, 158);
            this.myTextBox5.PasswordChar = '#';
            this.Campo(this.myLabel7, "Cód. Contabilista:", this.myTextBox6, 166, 66);
            this.myTextBox6.MyTipo = DraleZo.myTextBox.Tipo.Inteiro;
            this.myTextBox6.MaxLenght = 4;
            // 
            // myComboBox1
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.myLabel3.Location = new System.Drawing.Point(10, 65);
            this.myLabel3.Text = "Categoria:";
            this.myComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myComboBox1.Location = new System.Drawing.Point(130, 62);
            this.myComboBox1.Size = new System.Drawing.Size(158, 24);
            this.myComboBox1.SelectedIndexChanged += new System.EventHandler(this.myComboBox1_SelectedIndexChanged);
            this.panel1.Controls.Add(this.myLabel3);
            this.panel1.Controls.Add(this.myComboBox1);
            // 
            // myButton1
            // 
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(131, 213);
            this.myButton1.Size = new System.Drawing.Size(75, 32);
            this.myButton1.Text = "S&alvar";
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // myButton3
            // 
            this.myButton3.ForeColor = System.Drawing.Color.Blue;
            this.myButton3.Location = new System.Drawing.Point(212, 213);
            this.myButton3.Size = new System.Drawing.Size(75, 32);
            this.myButton3.Text = "&Excluir";
            this.myButton3.Click += new System.EventHandler(this.myButton3_Click);
            // 
            // myButton2
            // 
            this.myButton2.ForeColor = System.Drawing.Color.Blue;
            this.myButton2.Location = new System.Drawing.Point(698, 213);
            this.myButton2.Size = new System.Drawing.Size(75, 32);
            this.myButton2.TabStop = false;
            this.myButton2.Text = "&Sair";
            this.myButton2.Click += new System.EventHandler(this.myButton2_Click);
            // 
            // cadastroempresas
            // 
            this.ClientSize = new System.Drawing.Size(779, 252);
            this.Controls.Add(this.myButton3);
            this.Controls.Add(this.myButton2);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cadastroempresas";
            this.Text = "Cadastro Empresas";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void myButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A Contribuinte fills its own user and password; a Contabilista company only the
        /// accountant's code.
        /// </summary>
        private void myComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            categoria categ = (categoria)myComboBox1.SelectedItem;
            // A null selection, such as from an empty category list, counts as not Contribuinte,
            // so only the accountant code box stays enabled.
            bool contribuinte = categ != null && categ.Id == 1;
            this.myTextBox3.Enabled = contribuinte;
            this.myTextBox4.Enabled = contribuinte;
            this.myTextBox5.Enabled = contribuinte;
            this.myTextBox6.Enabled = !contribuinte;
        }

        private void myTextBox1_Validating(object sender, CancelEventArgs e)
        {
            string cnpj = this.myTextBox1.Text.Trim();
            // An empty box leaves Entidades untouched, so a company loaded earlier stays the one
            // that Salvar and Excluir act on.
            if (string.IsNullOrEmpty(cnpj)) return;
            empresadb objdb = new empresadb();
            entidades ent = objdb.GetEntidade(cnpj, 1);
            // A CNPJ not yet registered starts a new company; the typed fields stay.
            if (ent.Id == 0)
            {
                Entidades = null;
                return;
            }
            Entidades = ent;
            this.myTextBox2.Text = ent.Nome.Trim();
            // Relies on ListaCategori listing categories by Id from 1, so Categoria 2 selects
            // index 1; a Categoria of 0 keeps the current choice, and a changed index fires
            // SelectedIndexChanged, which re-enables the matching boxes.
            if (ent.Categoria != 0)
                this.myComboBox1.SelectedIndex = ent.Categoria - 1;
            // A null password record blanks the user box and both password boxes; the confirmation
            // box is filled from the password so a later Salvar passes the match check.
            senha objsenha = new senhadb().TrazerSenhaId(ent.IdSenha);
            this.myTextBox3.Text = objsenha == null ? "" : objsenha.Usuario.Trim();
            this.myTextBox4.Text = objsenha == null ? "" : objsenha.SenhaUsuario.Trim();
            this.myTextBox5.Text = this.myTextBox4.Text;
            // IdConta holds the accountant's entity Id, so it is turned back into the accountant's
            // Codigo for display; 0 means no accountant.
            this.myTextBox6.Text = ent.IdConta == 0 ? "" : objdb.GetEntidadeId(ent.IdConta).Codigo.ToString();
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            string cnpj = this.myTextBox1.Text.Trim();
            // Only the length is checked here; the Inteiro type of the box already keeps typed
            // keys to digits.
            if (cnpj.Length != 14)
            {
                this.myTextBox1.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.myTextBox2.Text.Trim()))
            {
                this.myTextBox2.Focus();
                return;
            }
            categoria categ = (categoria)myComboBox1.SelectedItem;
            empresadb objempdb = new empresadb();
            // Reuses the loaded record so Salvar updates it, and resets both links so a company
            // moved between categories keeps only the link of its new category.
            entidades ent = Entidades ?? new entidades();
            ent.IdSenha = 0;
            ent.IdConta = 0;
            if (categ.Id == 1)
            {
                string cuser = this.myTextBox3.Text.Trim();
                string csenha = this.myTextBox4.Text.Trim();
                if (string.IsNullOrEmpty(cuser))
                {
                    this.myTextBox3.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(csenha))
                {
                    this.myTextBox4.Focus();
                    return;
                }
                if (csenha != this.myTextBox5.Text.Trim())
                {
                    MessageBox.Show("Senha não confere", "Welnozo");
                    this.myTextBox4.Focus();
                    return;
                }
                senhadb objsenhdb = new senhadb();
                // An existing pair of user and password is reused; otherwise a new senha is saved,
                // and its Id is read after Salvar returns.
                senha objsenha = objsenhdb.TrazerSenha(cuser, csenha);
                if (objsenha == null)
                {
                    objsenha = new senha();
                    objsenha.Usuario = cuser;
                    objsenha.SenhaUsuario = csenha;
                    objsenhdb.Salvar(objsenha);
                }
                ent.IdSenha = objsenha.Id;
            }
            else
            {
                string ccodigo = this.myTextBox6.Text.Trim();
                // An empty or zero code skips the lookup and yields a blank entidades, which fails
                // the Id check below just like an unknown code; any other code goes to GetEntidade
                // with 2, where CNPJ lookups pass 1.
                entidades contab = string.IsNullOrEmpty(ccodigo) || Convert.ToInt32(ccodigo) == 0 ? new entidades() : objempdb.GetEntidade(ccodigo, 2);
                if (contab.Id == 0)
                {
                    MessageBox.Show("Contabilista não cadastrado", "Welnozo");
                    this.myTextBox6.Focus();
                    return;
                }
                ent.IdConta = contab.Id;
            }
            ent.CNPJ = cnpj;
            ent.Nome = this.myTextBox2.Text.Trim();
            ent.Categoria = categ.Id;
            ent.Tipo = 1;
            objempdb.Salvar(ent);
            // Entidades now points at the saved record, so another Salvar or an Excluir acts on it
            // without reloading.
            Entidades = ent;
            this.myTextBox1.Focus();
        }

        /// <summary>
        /// Removes the loaded company and the files sent for it.
        /// </summary>
        private void myButton3_Click(object sender, EventArgs e)
        {
            // Only a company loaded or saved in this form can be removed, and arquivodb is given
            // the same Id. Afterwards the six boxes are cleared, but the category and the enabled
            // state of the boxes stay as they were.
            if (Entidades == null) return;
            new empresadb().Excluir(Entidades.Id);
            new arquivodb().Excluir(Entidades.Id);
            Entidades = null;
            foreach (myTextBox caixa in new myTextBox[] { myTextBox1, myTextBox2, myTextBox3, myTextBox4, myTextBox5, myTextBox6 })
                caixa.Clear();
        }
    }
}
