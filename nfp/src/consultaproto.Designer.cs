using DraleZo;

namespace nfp
{
	partial class consultaproto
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
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(consultaproto));
			this.myGrid1 = new DraleZo.myGrid();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.myButton1 = new DraleZo.myButton();
			this.myButton4 = new DraleZo.myButton();
			this.myLabel1 = new DraleZo.myLabel();
			this.proto1 = new nfp.proto();
			this.myLabel2 = new DraleZo.myLabel();
			((System.ComponentModel.ISupportInitialize)(this.myGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.proto1)).BeginInit();
			this.SuspendLayout();
			// 
			// myGrid1
			// 
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.DarkGreen;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			this.myGrid1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.myGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.myGrid1.BackgroundColor = System.Drawing.Color.Beige;
			this.myGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.InfoText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.myGrid1.DefaultCellStyle = dataGridViewCellStyle2;
			this.myGrid1.Location = new System.Drawing.Point(9, 32);
			this.myGrid1.Name = "myGrid1";
			this.myGrid1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.myGrid1.Size = new System.Drawing.Size(1060, 384);
			this.myGrid1.TabIndex = 0;
			this.myGrid1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.myGrid1_CellClick);
			this.myGrid1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myGrid1_CellEnter);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(9, 423);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(1060, 145);
			this.textBox1.TabIndex = 12;
			// 
			// myButton1
			// 
			this.myButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.myButton1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.myButton1.ForeColor = System.Drawing.Color.Black;
			this.myButton1.Location = new System.Drawing.Point(972, 574);
			this.myButton1.Name = "myButton1";
			this.myButton1.Size = new System.Drawing.Size(98, 33);
			this.myButton1.TabIndex = 13;
			this.myButton1.Text = "&Saida";
			this.myButton1.UseVisualStyleBackColor = true;
			this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
			// 
			// myButton4
			// 
			this.myButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.myButton4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myButton4.ForeColor = System.Drawing.Color.Black;
			this.myButton4.Location = new System.Drawing.Point(9, 574);
			this.myButton4.Name = "myButton4";
			this.myButton4.Size = new System.Drawing.Size(98, 33);
			this.myButton4.TabIndex = 15;
			this.myButton4.Text = "Imprimir";
			this.myButton4.UseVisualStyleBackColor = true;
			this.myButton4.Click += new System.EventHandler(this.myButton4_Click);
			// 
			// myLabel1
			// 
			this.myLabel1.AutoSize = true;
			this.myLabel1.Font = new System.Drawing.Font("Tahoma", 10F);
			this.myLabel1.ForeColor = System.Drawing.Color.Black;
			this.myLabel1.Location = new System.Drawing.Point(8, 6);
			this.myLabel1.Name = "myLabel1";
			this.myLabel1.Size = new System.Drawing.Size(67, 17);
			this.myLabel1.TabIndex = 16;
			this.myLabel1.Text = "myLabel1";
			// 
			// proto1
			// 
			this.proto1.DataSetName = "proto";
			this.proto1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// myLabel2
			// 
			this.myLabel2.AutoSize = true;
			this.myLabel2.Font = new System.Drawing.Font("Tahoma", 10F);
			this.myLabel2.ForeColor = System.Drawing.Color.Black;
			this.myLabel2.Location = new System.Drawing.Point(113, 583);
			this.myLabel2.Name = "myLabel2";
			this.myLabel2.Size = new System.Drawing.Size(0, 17);
			this.myLabel2.TabIndex = 17;
			// 
			// consultaproto
			// 
			this.ClientSize = new System.Drawing.Size(1079, 614);
			this.Controls.Add(this.myLabel2);
			this.Controls.Add(this.myLabel1);
			this.Controls.Add(this.myButton4);
			this.Controls.Add(this.myButton1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.myGrid1);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "consultaproto";
			this.Text = "Consulta Protocolo";
			this.Load += new System.EventHandler(this.consultaproto_Load);
			this.Shown += new System.EventHandler(this.consultaproto_Shown);
			((System.ComponentModel.ISupportInitialize)(this.myGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.proto1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
