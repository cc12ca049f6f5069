/*
 * Lets the user enter a user name, password and sender role, reading and writing all three through
 * the shared Program.Usuario object. On load the form is prefilled from that object. The radio
 * buttons write the role as 1 or 2 as soon as they change, and Ok copies both text boxes back
 * before closing.
 */
using System;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    public partial class UserLoginForm : myForm 
    {
       
        public UserLoginForm()
        {
            InitializeComponent();
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            Program.Usuario.Usuario = myTextBox1.Text;
            Program.Usuario.Senha = myTextBox2.Text;
            Close();
            
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
           Program.Usuario.Responsabel = 1;
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
          Program.Usuario.Responsabel = 2;
        }

        private void usua_Load(object sender, EventArgs e)
        {
            // Fields are only prefilled when a value is already stored, so the first use leaves
            // the boxes as the designer set them.
            if (!string.IsNullOrEmpty(Program.Usuario.Usuario))
                myTextBox1.Text = Program.Usuario.Usuario;
            if (!string.IsNullOrEmpty(Program.Usuario.Senha))
                myTextBox2.Text = Program.Usuario.Senha;
            // Checking a radio button here raises its CheckedChanged handler, which writes the
            // same value back. With any role other than 1 or 2, neither button starts checked.
            if (Program.Usuario.Responsabel == 2)
                radioButton2.Checked = true;
            if (Program.Usuario.Responsabel == 1)
                radioButton1.Checked = true;
        }
    }
}
