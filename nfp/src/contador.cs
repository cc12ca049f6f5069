/*
 * Links an entity code to a user login. Leaving the code box loads the entity's name and its
 * stored login. The save button checks the inputs, finds or creates the matching login record, and
 * saves the entity with that login's id. The Entidades field joins the two paths: each lookup
 * replaces it, and save overwrites it, so saving without a lookup writes the instance created at
 * construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    public class contador : myForm
    {
        private Panel panel1;
        private myTextBox myTextBox5;
        private myLabel myLabel6;
        private myTextBox myTextBox4;
        private myLabel myLabel4;
        private myTextBox myTextBox3;
        private myLabel myLabel3;
        private myTextBox myTextBox2;
        private myLabel myLabel2;
        private myTextBox myTextBox1;
        private myLabel myLabel1;
        private myButton myButton2;
        private myButton myButton1;
        entidades Entidades = new entidades();
        private System.ComponentModel.IContainer components = null;
    
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(contador));
            this.panel1 = new System.Windows.Forms.Panel();
            this.myTextBox5 = new DraleZo.myTextBox();
            this.myLabel6 = new DraleZo.myLabel();
            this.myTextBox4 = new DraleZo.myTextBox();
            this.myLabel4 = new DraleZo.myLabel();
            this.myTextBox3 = new DraleZo.myTextBox();
            this.myLabel3 = new DraleZo.myLabel();
            this.myTextBox2 = new DraleZo.myTextBox();
            this.myLabel2 = new DraleZo.myLabel();
            this.myTextBox1 = new DraleZo.myTextBox();
            this.myLabel1 = new DraleZo.myLabel();
            this.myButton2 = new DraleZo.myButton();
            this.myButton1 = new DraleZo.myButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.myTextBox5);
            this.panel1.Controls.Add(this.myLabel6);
            this.panel1.Controls.Add(this.myTextBox4);
            this.panel1.Controls.Add(this.myLabel4);
            this.panel1.Controls.Add(this.myTextBox3);
            this.panel1.Controls.Add(this.myLabel3);
            this.panel1.Controls.Add(this.myTextBox2);
            this.panel1.Controls.Add(this.myLabel2);
            this.panel1.Controls.Add(this.myTextBox1);
            this.panel1.Controls.Add(this.myLabel1);
            this.panel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(6, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(767, 191);
            this.panel1.TabIndex = 1;
            // 
            // myTextBox5
            // 
            this.myTextBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox5.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myTextBox5.Location = new System.Drawing.Point(124, 64);
            this.myTextBox5.MascaraEntrada = "";
            this.myTextBox5.MaxLenght = 0;
            this.myTextBox5.MeuTexto = "";
            this.myTextBox5.MyTipo = DraleZo.myTextBox.Tipo.Caracter;
            this.myTextBox5.Name = "myTextBox5";
            this.myTextBox5.PromptChar = ' ';
            this.myTextBox5.Size = new System.Drawing.Size(158, 24);
            this.myTextBox5.TabIndex = 2;
            // 
            // myLabel6
            // 
            this.myLabel6.AutoSize = true;
            this.myLabel6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel6.ForeColor = System.Drawing.Color.Black;
            this.myLabel6.Location = new System.Drawing.Point(74, 68);
            this.myLabel6.Name = "myLabel6";
            this.myLabel6.Size = new System.Drawing.Size(50, 14);
            this.myLabel6.TabIndex = 8;
            this.myLabel6.Text = "Usuário:";
            // 
            // myTextBox4
            // 
            this.myTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox4.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myTextBox4.Location = new System.Drawing.Point(124, 116);
            this.myTextBox4.MascaraEntrada = "";
            this.myTextBox4.MaxLenght = 0;
            this.myTextBox4.MeuTexto = "";
            this.myTextBox4.MyTipo = DraleZo.myTextBox.Tipo.Caracter;
            this.myTextBox4.Name = "myTextBox4";
            this.myTextBox4.PasswordChar = '#';
            this.myTextBox4.PromptChar = ' ';
            this.myTextBox4.Size = new System.Drawing.Size(158, 24);
            this.myTextBox4.TabIndex = 4;
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(32, 118);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(92, 14);
            this.myLabel4.TabIndex = 5;
            this.myLabel4.Text = "Confima Senha:";
            // 
            // myTextBox3
            // 
            this.myTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox3.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myTextBox3.Location = new System.Drawing.Point(124, 90);
            this.myTextBox3.MascaraEntrada = "";
            this.myTextBox3.MaxLenght = 0;
            this.myTextBox3.MeuTexto = "";
            this.myTextBox3.MyTipo = DraleZo.myTextBox.Tipo.Caracter;
            this.myTextBox3.Name = "myTextBox3";
            this.myTextBox3.PasswordChar = '#';
            this.myTextBox3.PromptChar = ' ';
            this.myTextBox3.Size = new System.Drawing.Size(158, 24);
            this.myTextBox3.TabIndex = 3;
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(76, 92);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(45, 14);
            this.myLabel3.TabIndex = 3;
            this.myLabel3.Text = "Senha:";
            // 
            // myTextBox2
            // 
            this.myTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myTextBox2.Location = new System.Drawing.Point(124, 38);
            this.myTextBox2.MascaraEntrada = "";
            this.myTextBox2.MaxLenght = 0;
            this.myTextBox2.MeuTexto = "";
            this.myTextBox2.MyTipo = DraleZo.myTextBox.Tipo.Caracter;
            this.myTextBox2.Name = "myTextBox2";
            this.myTextBox2.PromptChar = ' ';
            this.myTextBox2.Size = new System.Drawing.Size(633, 24);
            this.myTextBox2.TabIndex = 1;
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(81, 43);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(43, 14);
            this.myLabel2.TabIndex = 2;
            this.myLabel2.Text = "Nome:";
            // 
            // myTextBox1
            // 
            this.myTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myTextBox1.Location = new System.Drawing.Point(124, 12);
            this.myTextBox1.MascaraEntrada = "";
            this.myTextBox1.MaxLenght = 4;
            this.myTextBox1.MeuTexto = "";
            this.myTextBox1.MyTipo = DraleZo.myTextBox.Tipo.Inteiro;
            this.myTextBox1.Name = "myTextBox1";
            this.myTextBox1.PromptChar = ' ';
            this.myTextBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.myTextBox1.Size = new System.Drawing.Size(66, 24);
            this.myTextBox1.TabIndex = 0;
            this.myTextBox1.Validating += new System.ComponentModel.CancelEventHandler(this.myTextBox1_Validating);
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(78, 16);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(48, 14);
            this.myLabel1.TabIndex = 0;
            this.myLabel1.Text = "Código:";
            // 
            // myButton2
            // 
            this.myButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton2.ForeColor = System.Drawing.Color.Blue;
            this.myButton2.Location = new System.Drawing.Point(687, 156);
            this.myButton2.Name = "myButton2";
            this.myButton2.Size = new System.Drawing.Size(75, 32);
            this.myButton2.TabIndex = 0;
            this.myButton2.TabStop = false;
            this.myButton2.Text = "&Sair";
            this.myButton2.UseVisualStyleBackColor = true;
            this.myButton2.Click += new System.EventHandler(this.myButton2_Click);
            // 
            // myButton1
            // 
            this.myButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(131, 155);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(75, 32);
            this.myButton1.TabIndex = 2;
            this.myButton1.Text = "S&alvar";
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // contador
            // 
            this.ClientSize = new System.Drawing.Size(779, 205);
            this.Controls.Add(this.myButton2);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "contador";
            this.Text = "Cadastro Contabilista";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        public contador()
        {
            InitializeComponent();
        }

        private void myButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// An empty box or a code of 0 loads nothing, so the other boxes keep whatever they already
        /// showed.
        /// </summary>
        private void myTextBox1_Validating(object sender, CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.myTextBox1.Text))
            {
                int id = Convert.ToInt32(this.myTextBox1.Text);
                if (id != 0)
                {
                    TrazerEntidade(id);
                }
            }
        }
        /// <summary>
        /// Fills the name, then loads the login through the entity's IdSenha, so the login boxes
        /// always follow the loaded entity.
        /// </summary>
        private void TrazerEntidade(int codigo)
        {
            empresadb objdb = new empresadb();
            Entidades = objdb.GetEntidade(codigo.ToString(), 2);
            this.myTextBox2.Text = Entidades.Nome;
            this.TrazerSenha(Entidades.IdSenha);
        }
        private void TrazerSenha(int isenha)
        {
            senhadb objsenhadb = new senhadb();
            senha objsenha = objsenhadb.TrazerSenhaId(isenha);
            if (objsenha != null)
            {
                this.myTextBox5.Text = objsenha.Usuario;
                // Password and confirmation get the same stored value, so saving right after a
                // reload passes the equality check.
                this.myTextBox3.Text = objsenha.SenhaUsuario.Trim();
                this.myTextBox4.Text = objsenha.SenhaUsuario.Trim();
            }
            else
            {
                this.myTextBox5.Text = "";
                this.myTextBox3.Text = "";
                this.myTextBox4.Text = "";
            }
        }
        private void myButton1_Click(object sender, EventArgs e)
        {
            string cuser = this.myTextBox5.Text.Trim();
            if (string.IsNullOrEmpty(cuser))
            {
                this.myTextBox5.Focus();
                return;
            }
            string csenha = this.myTextBox3.Text.Trim();
            string conf = this.myTextBox4.Text.Trim();
            if (string.IsNullOrEmpty(csenha))
            {
                this.myTextBox3.Focus();
                return;
            }
            // Both sides are already trimmed, so "abc " and "abc" count as equal.
            if (csenha != conf)
            {
                MessageBox.Show("Senha não confere", "Welnozo");
                this.myTextBox3.Focus();
                return;
            }
            int id = string.IsNullOrEmpty(this.myTextBox1.Text) ? 0 : Convert.ToInt32(this.myTextBox1.Text);
            if (id == 0)
            {
                this.myTextBox1.Focus();
                return;
            }
           
            // A login is reused only when both user and password match; changing only the password
            // creates a new record rather than updating the old one.
            senha objsenha = null;
            senhadb objsenhdb = new senhadb();
            objsenha = objsenhdb.TrazerSenha(cuser, csenha);
            if (objsenha == null)
            {
                objsenha = new senha();
                objsenha.Usuario = cuser;
                objsenha.SenhaUsuario = csenha;
                objsenhdb.Salvar(objsenha);
            }
            empresadb objempdb = new empresadb();
            
            // Only code, name and login id are set here; other fields keep the values from the
            // last lookup.
            Entidades.Codigo = id;
            Entidades.Nome = this.myTextBox2.Text;
            Entidades.IdSenha = objsenha.Id;
            objempdb.Salvar(Entidades);
            this.myTextBox1.Focus();
        }
    }
}
