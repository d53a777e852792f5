/*
 * Lists every figure chip of one square size from ChipDepot in a row of picture boxes, and
 * pressing one starts a drag of a figure of that size. The size comes from the constructor, so
 * subclasses show other sizes without other code.
 */
using System.Drawing;
using System.Windows.Forms;
using OnlineRpg.BattleField;
using OnlineRpg.BattleField.Figure;

namespace OnlineRpg
{
    /// <summary>
    /// 1 x 1 マスのコマを並べるウィンドウ。コマをバトルフィールドへドラッグする
    /// </summary>
    /// <remarks>
    /// FormFigures2 and FormFigures3 only pass another size to the protected constructor.
    /// </remarks>
    public class FormFigures1 : System.Windows.Forms.Form
    {
        private int size;

        public FormFigures1() : this(1)
        {
        }

        /// <param name="size">並べるコマの一辺のマス数</param>
        protected FormFigures1(int size)
        {
            this.size = size;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            int left = 4;
            foreach (LeftTopFigureChip chip in ChipDepot.GetFigureChips(this.size))
            {
                PictureBox pictureBox = new PictureBox();
                pictureBox.Image = chip.Image;
                pictureBox.Location = new Point(left, 4);
                pictureBox.Size = chip.Image.Size;
                pictureBox.Tag = chip;
                pictureBox.MouseDown += new MouseEventHandler(this.pictureBox_MouseDown);
                this.Controls.Add(pictureBox);
                left += chip.Image.Width + 4;
            }
            this.ClientSize = new Size(left, this.size * 33 + 7);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Figures Size" + this.size;
            this.ResumeLayout(false);
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            LeftTopFigureChip chip = (LeftTopFigureChip)((PictureBox)sender).Tag;
            // Each drag carries a new chip whose width and depth are this window's size, not the
            // listed chip itself.
            this.DoDragDrop(new LeftTopFigureChip(chip.Image, chip.ImageNumber, this.size, this.size), DragDropEffects.All);
        }
    }
}
