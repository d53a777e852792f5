/*
 * Tests BattleFieldControler through pixel points, as a mouse would give them, built from square
 * coordinates by Square. TestIsValidMove places a figure and a wall, checks the map edge and both
 * kinds of obstacle, then removes the figure. TestCsvRoundTrip copies a field through its figure
 * and background CSV strings, then clears it with empty input.
 */
using System.Drawing;
using NUnit.Framework;
using OnlineRpg.BattleField;
using OnlineRpg.BattleField.Figure;

namespace OnlineRpg.Test
{
    /// <summary>
    /// BattleFieldControler のテスト
    /// </summary>
    [TestFixture]
    public class BattleFieldControlerTest
    {
        /// <summary>
        /// A 1×1 probe figure with image number 0 and no image. It is only passed to IsValidMove
        /// and is never placed, so both tests can share it.
        /// </summary>
        private LeftTopFigureChip small = new LeftTopFigureChip(null, 0, 1, 1);

        /// <summary>
        /// マス (x, y) の中の点
        /// </summary>
        private static Point Square(int x, int y)
        {
            // Squares are 33 pixels apart, and the +16 lands mid-square, away from the borders;
            // for example, Square(3, 3) gives (115, 115).
            return new Point(x * 33 + 16, y * 33 + 16);
        }

        [Test]
        public void TestIsValidMove()
        {
            BattleFieldControler controler = new BattleFieldControler();
            LeftTopFigureChip large = new LeftTopFigureChip(null, 3, 2, 2);
            // On an empty field, a 2×2 figure at (10, 10) fits, covering squares 10 to 11 each
            // way.
            Assert.IsTrue(controler.IsValidMove(large, Square(10, 10)));

            // The 2×2 figure at (3, 3) covers squares 3 to 4 both ways, which is why (4, 4) finds
            // it and (4, 3) removes it.
            controler.SetFigureByMousePoint(large, Square(3, 3));
            // Image number 3 with false makes (8, 8) a wall; the large figure at (7, 7) would
            // cover it.
            controler.SetBackgroundByMousePointer(new Background(null, 3, false), Square(8, 8));
            Assert.AreSame(large, controler.GetFigureByMousePointer(Square(4, 4)));
            Assert.IsFalse(controler.IsValidMove(small, Square(11, 12)), "off the map");
            // At (11, 5), the 2×2 figure's second column, 12, falls beyond the map.
            Assert.IsFalse(controler.IsValidMove(large, Square(11, 5)), "partly off the map");
            Assert.IsFalse(controler.IsValidMove(small, Square(4, 4)), "onto another figure");
            Assert.IsFalse(controler.IsValidMove(large, Square(7, 7)), "onto a wall");

            // A figure can be removed through any square it covers, not only its left-top one.
            controler.RemoveFigureByMousePointer(Square(4, 3));
            Assert.IsNull(controler.GetFigureByMousePointer(Square(3, 3)));
            Assert.IsTrue(controler.IsValidMove(small, Square(4, 4)));
        }

        [Test]
        public void TestCsvRoundTrip()
        {
            BattleFieldControler source = new BattleFieldControler();
            source.SetFigureByMousePoint(new LeftTopFigureChip(null, 3, 2, 2), Square(4, 5));
            source.SetFigureByMousePoint(new LeftTopFigureChip(null, 5, 3, 3), Square(9, 0));
            // Image number 3 is the gray wall in Images/backgrounds.csv.
            source.SetBackgroundByMousePointer(new Background(null, 3, false), Square(0, 11));

            BattleFieldControler copy = new BattleFieldControler();
            copy.ReadFigureCsvString(source.GetFigureCsvString());
            copy.ReadBackgroundCsvString(source.GetBackgroundCsvString());
            // Each figure is five numbers: image number, width, depth, then the left-top square's
            // x and y. The expected string lists (9, 0) before (4, 5), which is not the order of
            // placement.
            Assert.AreEqual("5,3,3,9,0,3,2,2,4,5", copy.GetFigureCsvString());
            // (5, 6) lies inside the figure at (4, 5), and the lookup returns that whole figure.
            LeftTopFigureChip chip = copy.GetFigureByMousePointer(Square(5, 6)).GetLeftTopFigureChip();
            Assert.AreEqual(3, chip.ImageNumber);
            Assert.AreEqual(2, chip.Width);
            Assert.AreEqual(2, chip.Depth);
            // The source chip had a null image, so reading the CSV loads the image from the
            // number.
            Assert.IsNotNull(chip.Image);
            Assert.AreEqual(source.GetBackgroundCsvString(), copy.GetBackgroundCsvString());
            Assert.IsFalse(copy.IsValidMove(small, Square(0, 11)));

            // Empty figure text and null background text both clear the field, so the wall at (0,
            // 11) stops blocking.
            copy.ReadFigureCsvString("");
            copy.ReadBackgroundCsvString(null);
            Assert.AreEqual("", copy.GetFigureCsvString());
            Assert.IsTrue(copy.IsValidMove(small, Square(0, 11)));
        }
    }
}
