using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace DCON_Utility_PC
{
using LANNOTRA;

	public
	class frmBMP : System.Windows.Forms.Form
	{

		public frmBMP()
		{
			InitializeComponent();
		}


		private System.Drawing.Image theImage;
		private System.Windows.Forms.PictureBox pBox;
		//Form 覆寫 Dispose 以清除元件清單。
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//組件設計工具所需的
		private System.ComponentModel.IContainer components = null;

		//注意: 以下為組建設計工具所需的程序
		//可以使用組件設計工具進行修改
		//請勿使用程式碼編輯器進行修改。
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBMP));
			this.pBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			//
			//pBox
			//
			this.pBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pBox.Image = ((System.Drawing.Image)(resources.GetObject("pBox.Image")));
			this.pBox.Location = new System.Drawing.Point(0, 0);
			this.pBox.Name = "pBox";
			this.pBox.Size = new System.Drawing.Size(632, 451);
			this.pBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			//
			//Form2
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96.0F, 96.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(632, 451);
			this.ControlBox = false;
			this.Controls.Add(this.pBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBMP";
			this.Text = "Form2";
			this.Deactivate += new System.EventHandler(this.Startup_Deactivate);
			this.Shown += new System.EventHandler(this.frmBMP_Load);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Runs once the form is shown: lets the picture paint, then blocks the UI thread for two
		/// seconds before closing, so no other message on this thread is handled meanwhile.
		/// </summary>
		private void frmBMP_Load(object sender, System.EventArgs e)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(2000);
			// Closing deactivates the form, which must not close it a second time.
			this.Deactivate -= new System.EventHandler(this.Startup_Deactivate);
			Close();
		}

		/// <summary>
		/// Focus moving to any other window ends the picture at once.
		/// </summary>
		private void Startup_Deactivate(object sender, System.EventArgs e)
		{
			Close();
		}



	}
}
