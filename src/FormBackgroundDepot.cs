/*
 * Shows every background from ChipDepot as a 32-pixel tile in one row of a small tool window.
 * Pressing a tile raises backgroundSelected with that background and then starts a drag carrying
 * the same Background object.
 */
using System.Drawing;
using System.Windows.Forms;
using OnlineRpg.BattleField;
using OnlineRpg.Handler;

namespace OnlineRpg
{
    /// <summary>
    /// 背景を並べるウィンドウ。クリックした背景を選び、バトルフィールドへドラッグもできる
    /// </summary>
    public class FormBackgroundDepot : System.Windows.Forms.Form
    {
        /// <summary>
        /// 背景が選ばれた
        /// </summary>
        public event BackgroundSelectHandler backgroundSelected;

        public FormBackgroundDepot()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            int left = 4;
            foreach (Background background in ChipDepot.GetBackgrounds())
            {
                PictureBox pictureBox = new PictureBox();
                pictureBox.Image = background.Image;
                pictureBox.Location = new Point(left, 4);
                pictureBox.Size = new Size(32, 32);
                pictureBox.Tag = background;
                pictureBox.MouseDown += new MouseEventHandler(this.pictureBox_MouseDown);
                this.Controls.Add(pictureBox);
                left += 36;
            }
            this.ClientSize = new Size(left, 40);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Background";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Pressing a tile selects it, then starts a drag that ends at once when the mouse is
        /// released without moving.
        /// </summary>
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // The Tag was set to the tile's Background when the tiles were built.
            Background background = (Background)((PictureBox)sender).Tag;
            if (this.backgroundSelected != null)
            {
                this.backgroundSelected(this, new BackgroundSelectEventArgs(background));
            }
            this.DoDragDrop(background, DragDropEffects.All);
        }
    }
}
