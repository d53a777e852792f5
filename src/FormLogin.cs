/*
 * Dialog that asks for a server and a user name and connects when OK is pressed. On success it
 * keeps the connected ClientConnector and closes with DialogResult.OK; on an exception it shows
 * the error and stays open with ClientConnector null.
 */
using System;
using System.Windows.Forms;

using OnlineRpg.Handler;
using OnlineRpg.Network;

namespace OnlineRpg
{
	/// <summary>
	/// サーバのアドレスとユーザ名を入力して接続するダイアログ
	/// </summary>
	public class FormLogin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelServer;
		private System.Windows.Forms.TextBox textBoxServer;
		private System.Windows.Forms.Label labelUserName;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;

		private FormMain formMain;
		private DisplayMessageHandler displayMessageHandler;
		private ClientConnector clientConnector;

		/// <summary>
		/// The main form is kept to hand to each connector, and the message handler is passed on to
		/// Connect.
		/// </summary>
		public FormLogin(FormMain formMain, DisplayMessageHandler displayMessageHandler)
		{
			this.formMain = formMain;
			this.displayMessageHandler = displayMessageHandler;

			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.labelServer = new System.Windows.Forms.Label();
			this.textBoxServer = new System.Windows.Forms.TextBox();
			this.labelUserName = new System.Windows.Forms.Label();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelServer
			// 
			this.labelServer.Location = new System.Drawing.Point(8, 12);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(72, 16);
			this.labelServer.TabIndex = 0;
			this.labelServer.Text = "Server";
			// 
			// textBoxServer
			// 
			this.textBoxServer.Location = new System.Drawing.Point(84, 8);
			this.textBoxServer.Name = "textBoxServer";
			this.textBoxServer.Size = new System.Drawing.Size(160, 20);
			this.textBoxServer.TabIndex = 1;
			// 
			// labelUserName
			// 
			this.labelUserName.Location = new System.Drawing.Point(8, 40);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(72, 16);
			this.labelUserName.TabIndex = 2;
			this.labelUserName.Text = "User Name";
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.Location = new System.Drawing.Point(84, 36);
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(160, 20);
			this.textBoxUserName.TabIndex = 3;
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(88, 68);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.TabIndex = 4;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(168, 68);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormLogin
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(252, 100);
			this.Controls.Add(this.labelServer);
			this.Controls.Add(this.textBoxServer);
			this.Controls.Add(this.labelUserName);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connect to Server";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 接続したクライアント。OK で閉じたときだけ設定される
		/// </summary>
		public ClientConnector ClientConnector
		{
			get
			{
				return clientConnector;
			}
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Received commands are handled on the main form's thread.
				ClientConnector connector = new ClientConnector(formMain);
				// Connect throws if the server cannot be reached, so the lines below run only for
				// a live connection.
				connector.Connect(textBoxServer.Text, textBoxUserName.Text, displayMessageHandler);

				this.clientConnector = connector;
				// Setting DialogResult closes the modal dialog and returns OK to ShowDialog.
				this.DialogResult = DialogResult.OK;
			}
			catch(Exception ex)
			{
				// The dialog stays open with nothing connected.
				WsLib.Forms.ExceptionBox.Show(ex);
			}
		}
	}
}
