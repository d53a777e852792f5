using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OnlineRpg.BattleField.Figure;

namespace OnlineRpg.BattleField
{
    /// <summary>
    /// コマと背景の置き場。Images フォルダの figures.csv (画像番号,マス数) と
    /// backgrounds.csv (画像番号,駒を受け付けるか) を一度だけ読み、画像を保持する
    /// </summary>
    /// <remarks>
    /// Image number n is drawn from Images/figure{n}.png or Images/background{n}.png.
    /// </remarks>
    public static class ChipDepot
    {
        private static List<LeftTopFigureChip> figureChips = new List<LeftTopFigureChip>();
        private static List<Background> backgrounds = new List<Background>();

        static ChipDepot()
        {
            foreach (string line in File.ReadAllLines(GetPath("figures.csv")))
            {
                string[] row = line.Split(',');
                int imageNumber = int.Parse(row[0]);
                int size = int.Parse(row[1]);
                figureChips.Add(new LeftTopFigureChip(LoadImage("figure", imageNumber), imageNumber, size, size));
            }
            foreach (string line in File.ReadAllLines(GetPath("backgrounds.csv")))
            {
                string[] row = line.Split(',');
                int imageNumber = int.Parse(row[0]);
                backgrounds.Add(new Background(LoadImage("background", imageNumber), imageNumber, bool.Parse(row[1])));
            }
        }

        /// <summary>
        /// size x size マスのコマをすべて取得する
        /// </summary>
        public static LeftTopFigureChip[] GetFigureChips(int size)
        {
            return figureChips.FindAll(chip => chip.Width == size).ToArray();
        }

        /// <summary>
        /// 画像番号のコマの画像を取得する
        /// </summary>
        public static Image GetFigureImage(int imageNumber)
        {
            return figureChips.Find(chip => chip.ImageNumber == imageNumber).Image;
        }

        /// <summary>
        /// 背景をすべて取得する
        /// </summary>
        public static Background[] GetBackgrounds()
        {
            return backgrounds.ToArray();
        }

        /// <summary>
        /// 画像番号の背景を取得する。無い番号では null
        /// </summary>
        public static Background GetBackground(int imageNumber)
        {
            return backgrounds.Find(background => background.ImageNumber == imageNumber);
        }

        private static Image LoadImage(string kind, int imageNumber)
        {
            return Image.FromFile(GetPath(kind + imageNumber + ".png"));
        }

        /// <summary>
        /// The folder of this assembly is Application.StartupPath in the program, and stays the
        /// output folder under a test host, whose StartupPath is the host's own folder.
        /// </summary>
        private static string GetPath(string filename)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(ChipDepot).Assembly.Location), "Images", filename);
        }
    }
}
