/*
 * Shows the given user names in a list box that fills a resizable tool window; the names are added
 * once, when it is built.
 */
using System;
using System.Windows.Forms;

namespace OnlineRpg
{
	/// <summary>
	/// サーバにログインしているユーザの一覧
	/// </summary>
	public class FormUserList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBoxUser;

		public FormUserList(string[] names)
		{
			InitializeComponent();

			this.listBoxUser.Items.AddRange(names);
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.listBoxUser = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// listBoxUser
			// 
			this.listBoxUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxUser.Name = "listBoxUser";
			this.listBoxUser.TabIndex = 0;
			// 
			// FormUserList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(160, 200);
			this.Controls.Add(this.listBoxUser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FormUserList";
			this.ShowInTaskbar = false;
			this.Text = "User List";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
