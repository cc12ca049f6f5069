/*
 * Collects a code (CNPJ/CPF) and a name, saves them as a libera through liberadb, and reports the
 * result in Program.iLibera: 1 after Salvar, 0 after Sair.
 */
using System;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    public partial class formlibera : myForm 
    {
        public formlibera()
        {
 InitializeComponent();
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            string Cod = myTextBox1.Text;
            string Nome =  myTextBox2.Text;
            // An empty code keeps the form open and moves focus back to the code box. The name may
            // be empty.
            if (string.IsNullOrEmpty(Cod))
            {
                myTextBox1.Focus();
            }
            else
          {
                libera Libera = new libera();
                Libera.Codigo = Cod;
                Libera.Nome = Nome;
                liberadb LiberaDB = new liberadb();
                LiberaDB.Salvar(Libera);
                Program.iLibera = 1;
                this.Close();

            }
            
        }

        private void myButton2_Click(object sender, EventArgs e)
        {
            Program.iLibera = 0;
            this.Close();
        }
    }
}
