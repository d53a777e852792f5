/*
 * Window for a round timer: a label shows the time and round, and three boxes let the user set
 * hour, minute and round. Set and Next Round both change the RoundTimer and then refresh the label
 * and boxes through DisplayTimer.
 */
using System;
using System.Windows.Forms;

using OnlineTRPG.Timer;

namespace OnlineRpg
{
	/// <summary>
	/// ラウンドタイマーのウィンドウ
	/// </summary>
	public class FormTimer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.TextBox textBoxHour;
		private System.Windows.Forms.TextBox textBoxMinute;
		private System.Windows.Forms.TextBox textBoxRound;
		private System.Windows.Forms.Button buttonSet;
		private System.Windows.Forms.Button buttonNextRound;

		private FormMain formMain;
		/// <summary>
		/// Each window has its own timer, so closing the window drops its time.
		/// </summary>
		private RoundTimer roundTimer = new RoundTimer();

		public FormTimer(FormMain formMain)
		{
			this.formMain = formMain;

			InitializeComponent();

			DisplayTimer();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.labelTime = new System.Windows.Forms.Label();
			this.textBoxHour = new System.Windows.Forms.TextBox();
			this.textBoxMinute = new System.Windows.Forms.TextBox();
			this.textBoxRound = new System.Windows.Forms.TextBox();
			this.buttonSet = new System.Windows.Forms.Button();
			this.buttonNextRound = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTime
			// 
			this.labelTime.Font = new System.Drawing.Font("Monotype Corsiva", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTime.Location = new System.Drawing.Point(4, 4);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(184, 28);
			this.labelTime.TabIndex = 0;
			this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxHour
			// 
			this.textBoxHour.Location = new System.Drawing.Point(8, 40);
			this.textBoxHour.Name = "textBoxHour";
			this.textBoxHour.Size = new System.Drawing.Size(32, 20);
			this.textBoxHour.TabIndex = 1;
			// 
			// textBoxMinute
			// 
			this.textBoxMinute.Location = new System.Drawing.Point(44, 40);
			this.textBoxMinute.Name = "textBoxMinute";
			this.textBoxMinute.Size = new System.Drawing.Size(32, 20);
			this.textBoxMinute.TabIndex = 2;
			// 
			// textBoxRound
			// 
			this.textBoxRound.Location = new System.Drawing.Point(80, 40);
			this.textBoxRound.Name = "textBoxRound";
			this.textBoxRound.Size = new System.Drawing.Size(32, 20);
			this.textBoxRound.TabIndex = 3;
			// 
			// buttonSet
			// 
			this.buttonSet.Location = new System.Drawing.Point(116, 38);
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.Size = new System.Drawing.Size(72, 23);
			this.buttonSet.TabIndex = 4;
			this.buttonSet.Text = "Set";
			this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
			// 
			// buttonNextRound
			// 
			this.buttonNextRound.Location = new System.Drawing.Point(8, 68);
			this.buttonNextRound.Name = "buttonNextRound";
			this.buttonNextRound.Size = new System.Drawing.Size(180, 23);
			this.buttonNextRound.TabIndex = 5;
			this.buttonNextRound.Text = "Next Round";
			this.buttonNextRound.Click += new System.EventHandler(this.buttonNextRound_Click);
			// 
			// FormTimer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(192, 96);
			this.Controls.Add(this.labelTime);
			this.Controls.Add(this.textBoxHour);
			this.Controls.Add(this.textBoxMinute);
			this.Controls.Add(this.textBoxRound);
			this.Controls.Add(this.buttonSet);
			this.Controls.Add(this.buttonNextRound);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormTimer";
			this.ShowInTaskbar = false;
			this.Text = "Timer";
			this.Closed += new System.EventHandler(this.FormTimer_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private void DisplayTimer()
		{
			// Minutes are padded to two digits, so hour 1, minute 5, round 3 shows "1:05  Round
			// 3".
			this.labelTime.Text = String.Format("{0}:{1:00}  Round {2}", roundTimer.Hour, roundTimer.Minute, roundTimer.Round);
			this.textBoxHour.Text = roundTimer.Hour.ToString();
			this.textBoxMinute.Text = roundTimer.Minute.ToString();
			this.textBoxRound.Text = roundTimer.Round.ToString();
		}

		private void buttonSet_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Convert.ToInt32 throws a FormatException for text that is not a number, empty
				// boxes included.
				roundTimer.SetTimer(Convert.ToInt32(textBoxHour.Text), Convert.ToInt32(textBoxMinute.Text), Convert.ToInt32(textBoxRound.Text));
			}
			catch
			{
				// The timer keeps its time, and the boxes show it again.
				System.Windows.Forms.MessageBox.Show("Please input number for the timer.");
			}
			// Also runs after the catch, writing the timer's values over anything invalid typed
			// in.
			DisplayTimer();
		}

		private void buttonNextRound_Click(object sender, System.EventArgs e)
		{
			roundTimer.NextRound();
			DisplayTimer();
		}

		private void FormTimer_Closed(object sender, System.EventArgs e)
		{
			// The next Tools -> Timer opens a new window.
			this.formMain.menuItemTimer.Checked = false;
		}
	}
}
