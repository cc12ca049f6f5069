/*
 * Borderless form whose only content is a background image from its resources, stretched across a
 * fixed 565 by 346 client area.
 */
using System.Drawing;
using System.Windows.Forms;
using DraleZo;

namespace nfp
{
	public class abertura : myForm
	{
		private System.ComponentModel.IContainer components = null;
		public abertura()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(abertura));

			this.SuspendLayout();
			// 
			// abertura
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(565, 346);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "abertura";
			this.ResumeLayout(false);

		}
	}
}
