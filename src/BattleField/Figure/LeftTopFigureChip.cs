/*
 * Represents a piece image anchored at its top-left corner. The image, image number, width and
 * depth are set once by the constructor and exposed read-only, with no setters.
 */
using System.Drawing;

namespace OnlineRpg.BattleField.Figure
{
    /// <summary>
    /// 左上を基点としたコマ
    /// </summary>
    public class LeftTopFigureChip : FigureChip
    {
        private Image image;
        private int width;
        private int depth;
        private int imageNumber;

        /// <summary>
        /// Takes imageNumber before width and depth, and stores every argument as given, with no
        /// range or null checks.
        /// </summary>
        public LeftTopFigureChip(Image image, int imageNumber, int width, int depth)
        {
            this.image = image;
            this.imageNumber = imageNumber;
            this.width = width;
            this.depth = depth;
        }

        public Image Image
        {
            get
            {
                return this.image;
            }
        }

        public int ImageNumber
        {
            get
            {
                return this.imageNumber;
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }
        }

        public int Depth
        {
            get
            {
                return this.depth;
            }
        }

        /// <summary>
        /// Already a top-left chip, so it returns this same instance rather than building a new
        /// one.
        /// </summary>
        public override LeftTopFigureChip GetLeftTopFigureChip()
        {
            return this;
        }
    }
}
