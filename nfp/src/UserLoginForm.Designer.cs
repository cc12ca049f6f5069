using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
    partial class UserLoginForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserLoginForm));
            this.myLabel1 = new DraleZo.myLabel();
            this.myLabel2 = new DraleZo.myLabel();
            this.myTextBox1 = new DraleZo.myTextBox();
            this.myTextBox2 = new DraleZo.myTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.myButton1 = new DraleZo.myButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.myLabel1.ForeColor = System.Drawing.Color.Blue;
            this.myLabel1.Location = new System.Drawing.Point(86, 32);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(50, 14);
            this.myLabel1.TabIndex = 0;
            this.myLabel1.Text = "Usuário:";
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.myLabel2.ForeColor = System.Drawing.Color.Blue;
            this.myLabel2.Location = new System.Drawing.Point(91, 68);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(45, 14);
            this.myLabel2.TabIndex = 1;
            this.myLabel2.Text = "Senha:";
            // 
            // myTextBox1
            // 
            this.myTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myTextBox1.Location = new System.Drawing.Point(134, 28);
            this.myTextBox1.MascaraEntrada = "";
            this.myTextBox1.MaxLenght = 0;
            this.myTextBox1.MeuTexto = "";
            this.myTextBox1.MyTipo = DraleZo.myTextBox.Tipo.Normal;
            this.myTextBox1.Name = "myTextBox1";
            this.myTextBox1.PromptChar = ' ';
            this.myTextBox1.Size = new System.Drawing.Size(223, 24);
            this.myTextBox1.TabIndex = 2;
            // 
            // myTextBox2
            // 
            this.myTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myTextBox2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.myTextBox2.Location = new System.Drawing.Point(134, 64);
            this.myTextBox2.MascaraEntrada = "";
            this.myTextBox2.MaxLenght = 0;
            this.myTextBox2.MeuTexto = "";
            this.myTextBox2.MyTipo = DraleZo.myTextBox.Tipo.Normal;
            this.myTextBox2.Name = "myTextBox2";
            this.myTextBox2.PasswordChar = '#';
            this.myTextBox2.PromptChar = ' ';
            this.myTextBox2.Size = new System.Drawing.Size(223, 24);
            this.myTextBox2.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Location = new System.Drawing.Point(81, 100);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 70);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Responsável pelo Envio";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(6, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(79, 17);
            this.radioButton2.TabIndex = 5;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Contabilista";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(81, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Contribuinte";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // myButton1
            // 
            this.myButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(81, 176);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(75, 34);
            this.myButton1.TabIndex = 5;
            this.myButton1.Text = "Ok";
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // UserLoginForm
            // 
            this.ClientSize = new System.Drawing.Size(473, 220);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.myTextBox2);
            this.Controls.Add(this.myTextBox1);
            this.Controls.Add(this.myLabel2);
            this.Controls.Add(this.myLabel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "usua";
            this.Load += new System.EventHandler(this.usua_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private myLabel myLabel1;
        private myLabel myLabel2;
        private myTextBox myTextBox1;
        private myTextBox myTextBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private myButton myButton1;
    }
}
