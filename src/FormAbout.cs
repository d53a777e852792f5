/*
 * About dialog: InitializeComponent builds fixed labels, a picture and icon loaded from the form's
 * resources, an OK button and a link label. OK closes the form with DialogResult OK, and clicking
 * the link opens its text through Process.Start.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace OnlineRpg
{
	/// <summary>
	/// FormAbout の概要の説明です。
	/// </summary>
	public class FormAbout : System.Windows.Forms.Form
	{
		#region Component Designer generated code

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;

		#endregion
		private System.Windows.Forms.PictureBox pictureBox1;

		private System.Windows.Forms.LinkLabel linkLabelHomepage;
		private System.Windows.Forms.Label labelVersion;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormAbout()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Managed components are released only when disposing is true; on the finalizer path only
		/// the base class runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAbout));
			this.label1 = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.linkLabelHomepage = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Monotype Corsiva", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(260, 28);
			this.label1.TabIndex = 0;
			this.label1.Text = "Online TRPG";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(4, 32);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(260, 16);
			this.labelVersion.TabIndex = 1;
			this.labelVersion.Text = "ver.2.1";
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOk.Location = new System.Drawing.Point(100, 156);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(4, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(260, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Copyright(c) 2004-2006 BriraVex Software";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(4, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(260, 16);
			this.label4.TabIndex = 4;
			this.label4.Text = "Team Member: Hana, Jiro, Kenta, Mio";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(73, 52);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(128, 48);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// linkLabelHomepage
			// 
			this.linkLabelHomepage.Location = new System.Drawing.Point(0, 120);
			this.linkLabelHomepage.Name = "linkLabelHomepage";
			this.linkLabelHomepage.Size = new System.Drawing.Size(264, 16);
			this.linkLabelHomepage.TabIndex = 6;
			this.linkLabelHomepage.TabStop = true;
			this.linkLabelHomepage.Text = "http://www.briravex.example/";
			this.linkLabelHomepage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHomepage_LinkClicked);
			// 
			// FormAbout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(266, 184);
			this.Controls.Add(this.linkLabelHomepage);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void linkLabelHomepage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The label's displayed text is itself the target, so changing its Text changes where
			// a click leads.
			System.Diagnostics.Process.Start(this.linkLabelHomepage.Text);
		}
	}
}
