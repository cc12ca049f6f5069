using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    partial class formlibera
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formlibera));
            this.myLabel1 = new DraleZo.myLabel();
            this.myTextBox1 = new DraleZo.myTextBox();
            this.myLabel2 = new DraleZo.myLabel();
            this.myTextBox2 = new DraleZo.myTextBox();
            this.myButton1 = new DraleZo.myButton();
            this.myButton2 = new DraleZo.myButton();
            this.SuspendLayout();
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel1.ForeColor = System.Drawing.Color.Blue;
            this.myLabel1.Location = new System.Drawing.Point(13, 23);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(110, 14);
            this.myLabel1.TabIndex = 0;
            this.myLabel1.Text = "Codigo(CNPJ/CPF):";
            // 
            // myTextBox1
            // 
            this.myTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myTextBox1.Location = new System.Drawing.Point(120, 21);
            this.myTextBox1.MascaraEntrada = "";
            this.myTextBox1.MaxLenght = 14;
            this.myTextBox1.MeuTexto = "";
            this.myTextBox1.MyTipo = DraleZo.myTextBox.Tipo.Normal;
            this.myTextBox1.Name = "myTextBox1";
            this.myTextBox1.PromptChar = ' ';
            this.myTextBox1.Size = new System.Drawing.Size(174, 24);
            this.myTextBox1.TabIndex = 1;
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabel2.ForeColor = System.Drawing.Color.Blue;
            this.myLabel2.Location = new System.Drawing.Point(78, 58);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(43, 14);
            this.myLabel2.TabIndex = 2;
            this.myLabel2.Text = "Nome:";
            // 
            // myTextBox2
            // 
            this.myTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myTextBox2.Location = new System.Drawing.Point(120, 56);
            this.myTextBox2.MascaraEntrada = "";
            this.myTextBox2.MaxLenght = 0;
            this.myTextBox2.MeuTexto = "";
            this.myTextBox2.MyTipo = DraleZo.myTextBox.Tipo.Normal;
            this.myTextBox2.Name = "myTextBox2";
            this.myTextBox2.PromptChar = ' ';
            this.myTextBox2.Size = new System.Drawing.Size(503, 24);
            this.myTextBox2.TabIndex = 3;
            // 
            // myButton1
            // 
            this.myButton1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(120, 86);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(75, 28);
            this.myButton1.TabIndex = 4;
            this.myButton1.Text = "Salvar";
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // myButton2
            // 
            this.myButton2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.myButton2.ForeColor = System.Drawing.Color.Blue;
            this.myButton2.Location = new System.Drawing.Point(548, 86);
            this.myButton2.Name = "myButton2";
            this.myButton2.Size = new System.Drawing.Size(75, 28);
            this.myButton2.TabIndex = 5;
            this.myButton2.Text = "Sair";
            this.myButton2.UseVisualStyleBackColor = true;
            this.myButton2.Click += new System.EventHandler(this.myButton2_Click);
            // 
            // formlibera
            // 
            this.ClientSize = new System.Drawing.Size(653, 142);
            this.Controls.Add(this.myButton2);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.myTextBox2);
            this.Controls.Add(this.myLabel2);
            this.Controls.Add(this.myTextBox1);
            this.Controls.Add(this.myLabel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formlibera";
            this.Text = "Formulario Para Liberação do Sistema, Favor Preencher";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private myLabel myLabel1;
        private myTextBox myTextBox1;
        private myLabel myLabel2;
        private myTextBox myTextBox2;
        private myButton myButton1;
        private myButton myButton2;
    }
}
