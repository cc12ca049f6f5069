/*
 * Prints a delivery-protocol report for a date range typed into two masked boxes, in a mode set by
 * the string given to the constructor. "ECF" leads to a report for one chosen company, looked up
 * by its CNPJ. Any other value leads to a report queried by the mode string itself. Both paths
 * parse the dates, clear the shared proto1 dataset, and fill its Cabeca, Empresa and Proto tables
 * through montarrelatorio. They then bind the dataset to a recibo report and open it in a preview
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DraleZo;

namespace nfp
{
    public class imprimirprotocolo : myForm
    {
        private myButton myButton1;
        /// <summary>
        /// This typed dataset is reused by every print, so each path clears it first to keep
        /// earlier rows out of the next report.
        /// </summary>
        private proto proto1;
        private myLabel myLabel1;
        private myLabel myLabel2;
        private myButton myButton2;
        private MaskedTextBox maskedTextBox1;
        private MaskedTextBox maskedTextBox2;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only the ECF path reads this, so it may be null in the other mode.
        /// </summary>
        private empresaescolhida EmpreEsco = null;
        /// <summary>
        /// This string is compared exactly: "ECF" and "MOD 2" each change the output, and every
        /// other value falls into the MOD 1 behaviour.
        /// </summary>
        string Tipo = "";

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(imprimirprotocolo));
            this.myButton1 = new DraleZo.myButton();
            this.proto1 = new nfp.proto();
            this.myLabel1 = new DraleZo.myLabel();
            this.myLabel2 = new DraleZo.myLabel();
            this.myButton2 = new DraleZo.myButton();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBox2 = new System.Windows.Forms.MaskedTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.proto1)).BeginInit();
            this.SuspendLayout();
            //
            // myButton1
            //
            this.myButton1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.myButton1.ForeColor = System.Drawing.Color.Blue;
            this.myButton1.Location = new System.Drawing.Point(7, 120);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(108, 32);
            this.myButton1.TabIndex = 2;
            this.myButton1.Text = "Imprimir";
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            //
            // proto1
            //
            this.proto1.DataSetName = "proto";
            this.proto1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            //
            // myLabel1
            //
            this.myLabel1.AutoSize = true;
            this.myLabel1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.myLabel1.ForeColor = System.Drawing.Color.Blue;
            this.myLabel1.Location = new System.Drawing.Point(4, 43);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(128, 14);
            this.myLabel1.TabIndex = 1;
            this.myLabel1.Text = "Periodo Recebimento:";
            //
            // myLabel2
            //
            this.myLabel2.AutoSize = true;
            this.myLabel2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.myLabel2.ForeColor = System.Drawing.Color.Blue;
            this.myLabel2.Location = new System.Drawing.Point(236, 43);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(13, 14);
            this.myLabel2.TabIndex = 3;
            this.myLabel2.Text = "a";
            //
            // myButton2
            //
            this.myButton2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.myButton2.ForeColor = System.Drawing.Color.Blue;
            this.myButton2.Location = new System.Drawing.Point(603, 120);
            this.myButton2.Name = "myButton2";
            this.myButton2.Size = new System.Drawing.Size(108, 32);
            this.myButton2.TabIndex = 5;
            this.myButton2.Text = "Saída";
            this.myButton2.UseVisualStyleBackColor = true;
            this.myButton2.Click += new System.EventHandler(this.myButton2_Click);
            //
            // maskedTextBox1
            //
            this.maskedTextBox1.Location = new System.Drawing.Point(133, 41);
            this.maskedTextBox1.Mask = "00/00/0000";
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBox1.TabIndex = 0;
            this.maskedTextBox1.ValidatingType = typeof(System.DateTime);
            //
            // maskedTextBox2
            //
            this.maskedTextBox2.Location = new System.Drawing.Point(256, 41);
            this.maskedTextBox2.Mask = "00/00/0000";
            this.maskedTextBox2.Name = "maskedTextBox2";
            this.maskedTextBox2.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBox2.TabIndex = 1;
            this.maskedTextBox2.ValidatingType = typeof(System.DateTime);
            //
            // imprimirprotocolo
            //
            this.ClientSize = new System.Drawing.Size(716, 157);
            this.Controls.Add(this.maskedTextBox2);
            this.Controls.Add(this.maskedTextBox1);
            this.Controls.Add(this.myButton2);
            this.Controls.Add(this.myLabel2);
            this.Controls.Add(this.myLabel1);
            this.Controls.Add(this.myButton1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "imprimirprotocolo";
            this.Text = "Imprimir Protocolo";
            ((System.ComponentModel.ISupportInitialize)(this.proto1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public imprimirprotocolo(empresaescolhida empesco,string ctipo)
        {
            this.InitializeComponent();
            EmpreEsco = empesco;
            Tipo = ctipo;
        }
        private void ImprimirModelo1()
        {
            DateTime dataini;
            try
            {
                // A partly filled or impossible date fails to convert. It is reported here and
                // focus returns to the box, so no exception leaves the click handler.
                dataini = Convert.ToDateTime(this.maskedTextBox1.Text);
            }
            catch
            {
                MessageBox.Show("Data Inválida", "Welnozo", MessageBoxButtons.OK);
                this.maskedTextBox1.Focus();
                return;
            }
            DateTime datafin;
            try
            {
                datafin = Convert.ToDateTime(this.maskedTextBox2.Text);
            }
            catch
            {
                MessageBox.Show("Data Invalida", "Welnozo", MessageBoxButtons.OK);
                this.maskedTextBox2.Focus();
                return;
            }
            proto1.Clear();
            consultadb objconsulta = new consultadb();
            Dictionary<Int32, consulta> objcons;
            objcons = objconsulta.ListaPorPeriodoMod1(dataini, datafin, this.Tipo);
            String cTitulo = "";
            // Only the exact text "MOD 2" gets the consumer title; every other value, including
            // "MOD 1" or an empty string, gets the MOD 1 title.
            if (this.Tipo == "MOD 2")
                cTitulo = "RELATÓRIO DE ARQUIVO MOD 2(CONSUMIDOR)";
            else
                cTitulo = "RELATÓRIO DE ARQUIVO MOD 1";
            String cPeriodo = "Periodo: " + dataini.Date.ToShortDateString() + " a " + datafin.Date.ToShortDateString();
            montarrelatorio montar = new nfp.montarrelatorio();
            montar.MontarCabeca(this.proto1.Tables["Cabeca"], cTitulo, cPeriodo);
            montar.MontarEmpresaMod1(this.proto1.Tables["Empresa"]);
            montar.MontarDadosReciboMod1(objcons, this.proto1.Tables["Proto"]);
            recibo rel = new recibo();
            rel.SetDataSource(proto1);
            preview prev = new preview();
            prev.crystalReportViewer1.ReportSource = rel;
            prev.crystalReportViewer1.DisplayGroupTree = false;
            prev.crystalReportViewer1.Zoom(120);
            prev.Text = "Protocolo de Entrega de Arquivos";
            // Focus goes back to the start date before the preview opens, so the next range can be
            // typed at once.
            this.maskedTextBox1.Focus();
            // The preview is not modal, so this form stays usable and each click opens another
            // preview window with its own report.
            prev.Show();
        }
        private void ImprimirECF()
        {
            // Both checks are needed because a chosen-company object can exist without an entity,
            // and the CNPJ below is read from that entity.
            if (EmpreEsco == null)
            {
                MessageBox.Show("Favor selecionar uma empresa", "Welnozo", MessageBoxButtons.OK);
                return;
            }
            if (EmpreEsco.Entidade == null)
            {
                MessageBox.Show("Favor selecionar uma empresa", "Welnozo", MessageBoxButtons.OK);
                return;
            }
            DateTime dataini;
            try
            {
                dataini = Convert.ToDateTime(this.maskedTextBox1.Text);
            }
            catch
            {
                MessageBox.Show("Data Inválida", "Welnozo", MessageBoxButtons.OK);
                this.maskedTextBox1.Focus();
                return;
            }
            DateTime datafin;
            try
            {
                datafin = Convert.ToDateTime(this.maskedTextBox2.Text);
            }
            catch
            {
                MessageBox.Show("Data Invalida", "Welnozo", MessageBoxButtons.OK);
                this.maskedTextBox2.Focus();
                return;
            }
            proto1.Clear();
            consultadb objconsulta = new consultadb();
            Dictionary<Int32, consulta> objcons;
            // Unlike the other path, this query is filtered by the company's CNPJ rather than by
            // the mode string.
            objcons = objconsulta.ListaPorPeriodo(dataini, datafin, this.EmpreEsco.Entidade.CNPJ);
            String cPeriodo = "Periodo: " + dataini.Date.ToShortDateString() + " a " + datafin.Date.ToShortDateString();
            montarrelatorio montar = new nfp.montarrelatorio();
            montar.MontarCabeca(this.proto1.Tables["Cabeca"], "RELATÓRIO ARQUIVO(s) ECF(s)", cPeriodo);
            montar.MontarEmpresa(EmpreEsco, this.proto1.Tables["Empresa"]);
            montar.MontarDadosRecibo(objcons, this.proto1.Tables["Proto"]);
            recibo rel = new recibo();
            rel.SetDataSource(proto1);
            preview prev = new preview();
            prev.crystalReportViewer1.ReportSource = rel;
            prev.crystalReportViewer1.DisplayGroupTree = false;
            prev.crystalReportViewer1.Zoom(120);
            prev.Text = "Protocolo de Entrega de Arquivos";
            this.maskedTextBox1.Focus();
            prev.Show();
        }

        /// <summary>
        /// Only the exact string "ECF" picks the company report; everything else goes to
        /// ImprimirModelo1.
        /// </summary>
        private void myButton1_Click(object sender, EventArgs e)
        {
            if (this.Tipo == "ECF")
                ImprimirECF();
            else
                ImprimirModelo1();
        }

        private void myButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
