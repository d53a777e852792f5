/*
 * Keeps a 12 by 12 board of backgrounds and figures, turns mouse pixel positions into squares, and
 * draws the whole board into a bitmap. A figure is stored only at the square of its left-top
 * corner, so every question about a covered square goes through FindFigure, which scans for a
 * figure whose width and depth reach that square. Placing a figure first passes IsValidMove, which
 * wants every covered square on the map, free of figures and with no background or one that
 * accepts figures. Each layer is written as a comma-separated string of integers and read back
 * through ParseCsv, and reading replaces that whole layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OnlineRpg.BattleField.Figure;

namespace OnlineRpg.BattleField
{
    /// <summary>
    /// バトルフィールド (12 x 12 マス) の背景とコマを管理する
    /// </summary>
    /// <remarks>
    /// Square k starts at pixel k * 33 + 1: each square is 32 pixels, with 1-pixel lines at
    /// 0, 33, ..., 396.
    /// </remarks>
    public class BattleFieldControler
    {
        private const int SquareCount = 12;
        private const int SquarePitch = 33;
        private const int SquareSize = 32;

        /// <summary>
        /// A null entry means the square has no background: it is drawn white and accepts figures.
        /// </summary>
        private Background[,] backgrounds = new Background[SquareCount, SquareCount];
        /// <summary>
        /// コマを左上のマスに置いた表
        /// </summary>
        private LeftTopFigureChip[,] figures = new LeftTopFigureChip[SquareCount, SquareCount];

        public BattleFieldControler()
        {
        }

        /// <summary>
        /// マウス位置のマスに背景を置く
        /// </summary>
        public void SetBackgroundByMousePointer(Background background, Point point)
        {
            // The square can lie off the map, for example at X = -1 or 12, and such points change
            // nothing.
            SquarePoint square = GetSquarePoint(point);
            if (IsOnMap(square.X, square.Y))
            {
                this.backgrounds[square.X, square.Y] = background;
            }
        }

        /// <summary>
        /// マウス位置のマスを左上としてコマを置けるなら true
        /// </summary>
        public bool IsValidMove(LeftTopFigureChip figure, Point point)
        {
            // Every square the figure would cover is checked: a 2 x 2 figure dropped at pixel (70,
            // 35) lands on square (2, 1) and tests (2, 1), (2, 2), (3, 1) and (3, 2).
            SquarePoint square = GetSquarePoint(point);
            for (int x = square.X; x < square.X + figure.Width; x++)
            {
                for (int y = square.Y; y < square.Y + figure.Depth; y++)
                {
                    // IsOnMap is tested first so the short-circuit keeps FindFigure and the
                    // backgrounds index inside the 12 x 12 arrays.
                    if (!IsOnMap(x, y) || FindFigure(x, y) != null
                        || (this.backgrounds[x, y] != null && !this.backgrounds[x, y].AcceptFigure))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// マウス位置のマスを左上としてコマを置く。置けない場合は何もしない
        /// </summary>
        public void SetFigureByMousePoint(LeftTopFigureChip figure, Point point)
        {
            if (IsValidMove(figure, point))
            {
                SquarePoint square = GetSquarePoint(point);
                // Only the left-top square holds the figure; the other squares it covers stay null
                // and are found through FindFigure.
                this.figures[square.X, square.Y] = figure;
            }
        }

        /// <summary>
        /// マウス位置のマスにかかっているコマを取得する。無ければ null
        /// </summary>
        public FigureChip GetFigureByMousePointer(Point point)
        {
            SquarePoint square = GetSquarePoint(point);
            // The pointer may be on any covered square, so the figure is read back at its left-top
            // square.
            SquarePoint leftTop = FindFigure(square.X, square.Y);
            return leftTop == null ? null : this.figures[leftTop.X, leftTop.Y];
        }

        /// <summary>
        /// マウス位置のマスにかかっているコマを取り除く
        /// </summary>
        public void RemoveFigureByMousePointer(Point point)
        {
            SquarePoint square = GetSquarePoint(point);
            SquarePoint leftTop = FindFigure(square.X, square.Y);
            if (leftTop != null)
            {
                // Clearing the left-top entry frees every square the figure covered, since no
                // other square refers to it.
                this.figures[leftTop.X, leftTop.Y] = null;
            }
        }

        /// <summary>
        /// 全コマを「画像番号,幅,奥行き,左上のX,左上のY」の繰り返しで一行にする
        /// </summary>
        public string GetFigureCsvString()
        {
            List<string> values = new List<string>();
            for (int y = 0; y < SquareCount; y++)
            {
                for (int x = 0; x < SquareCount; x++)
                {
                    LeftTopFigureChip figure = this.figures[x, y];
                    if (figure != null)
                    {
                        // A 2 x 2 figure with image number 5 whose left-top is (3, 1) adds
                        // "5,2,2,3,1"; figures come out row by row, left to right.
                        values.Add(figure.ImageNumber + "," + figure.Width + "," + figure.Depth + "," + x + "," + y);
                    }
                }
            }
            // An empty board gives an empty string, which ParseCsv reads back as no figures.
            return string.Join(",", values.ToArray());
        }

        /// <summary>
        /// GetFigureCsvString の文字列で全コマを置き換える
        /// </summary>
        public void ReadFigureCsvString(string csv)
        {
            // The board is emptied before parsing, so a string that fails to parse leaves no
            // figures at all.
            this.figures = new LeftTopFigureChip[SquareCount, SquareCount];
            int[] values = ParseCsv(csv);
            // Values are taken five at a time; a count that is not a multiple of five makes the
            // last group index past the array.
            for (int i = 0; i < values.Length; i += 5)
            {
                // Figures go where the string says, without the checks of IsValidMove, so
                // overlapping entries are kept as given.
                this.figures[values[i + 3], values[i + 4]] = new LeftTopFigureChip(
                    ChipDepot.GetFigureImage(values[i]), values[i], values[i + 1], values[i + 2]);
            }
        }

        /// <summary>
        /// 全マスの背景の画像番号 (背景の無いマスは -1) を左上から行ごとに並べて一行にする
        /// </summary>
        public string GetBackgroundCsvString()
        {
            string[] values = new string[SquareCount * SquareCount];
            for (int i = 0; i < values.Length; i++)
            {
                // Index i maps to column i % 12 and row i / 12, so i = 13 is square (1, 1) and the
                // string holds 144 values.
                Background background = this.backgrounds[i % SquareCount, i / SquareCount];
                values[i] = background == null ? "-1" : background.ImageNumber.ToString();
            }
            return string.Join(",", values);
        }

        /// <summary>
        /// GetBackgroundCsvString の文字列で全マスの背景を置き換える。null と空文字列は背景無し
        /// </summary>
        public void ReadBackgroundCsvString(string csv)
        {
            this.backgrounds = new Background[SquareCount, SquareCount];
            int[] values = ParseCsv(csv);
            for (int i = 0; i < values.Length; i++)
            {
                // -1 or a number ChipDepot does not know gives null, which is no background; fewer
                // than 144 values leave the rest empty, and more than 144 index row 12 and throw.
                this.backgrounds[i % SquareCount, i / SquareCount] = ChipDepot.GetBackground(values[i]);
            }
        }

        /// <summary>
        /// 罫線、背景、コマを描いたバトルフィールド全体の画像を新しく作る
        /// </summary>
        public Bitmap GetBitmap()
        {
            // 12 squares of 33 pixels plus the last line gives 397 pixels a side.
            int length = SquareCount * SquarePitch + 1;
            Bitmap bitmap = new Bitmap(length, length);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // The black left between the squares forms the lines.
                graphics.Clear(Color.Black);
                for (int y = 0; y < SquareCount; y++)
                {
                    for (int x = 0; x < SquareCount; x++)
                    {
                        Rectangle rectangle = new Rectangle(x * SquarePitch + 1, y * SquarePitch + 1, SquareSize, SquareSize);
                        if (this.backgrounds[x, y] == null)
                        {
                            graphics.FillRectangle(Brushes.White, rectangle);
                        }
                        else
                        {
                            graphics.DrawImage(this.backgrounds[x, y].Image, rectangle);
                        }
                    }
                }
                // Figures are drawn after all backgrounds so they cover them.
                for (int y = 0; y < SquareCount; y++)
                {
                    for (int x = 0; x < SquareCount; x++)
                    {
                        LeftTopFigureChip figure = this.figures[x, y];
                        if (figure != null)
                        {
                            // A figure spans its squares and the lines between them: width 2 gives
                            // 2 * 33 - 1 = 65 pixels.
                            graphics.DrawImage(figure.Image, x * SquarePitch + 1, y * SquarePitch + 1,
                                figure.Width * SquarePitch - 1, figure.Depth * SquarePitch - 1);
                        }
                    }
                }
            }
            return bitmap;
        }

        private static SquarePoint GetSquarePoint(Point point)
        {
            // Floor keeps negative pixels off the map: x = -1 gives square -1, where integer
            // division would give square 0; pixel 33, a line, belongs to square 1.
            return new SquarePoint((int)Math.Floor((double)point.X / SquarePitch), (int)Math.Floor((double)point.Y / SquarePitch));
        }

        private static bool IsOnMap(int x, int y)
        {
            return x >= 0 && x < SquareCount && y >= 0 && y < SquareCount;
        }

        /// <summary>
        /// マスにかかっているコマの左上のマスを探す。無ければ null
        /// </summary>
        private SquarePoint FindFigure(int x, int y)
        {
            // Only left-top squares at or above and left of (x, y) can reach it; for (4, 3), a 2 x
            // 2 figure at (3, 2) matches because 4 < 5 and 3 < 4.
            for (int left = 0; left <= x && left < SquareCount; left++)
            {
                for (int top = 0; top <= y && top < SquareCount; top++)
                {
                    LeftTopFigureChip figure = this.figures[left, top];
                    if (figure != null && x < left + figure.Width && y < top + figure.Depth)
                    {
                        return new SquarePoint(left, top);
                    }
                }
            }
            return null;
        }

        private static int[] ParseCsv(string csv)
        {
            if (string.IsNullOrEmpty(csv))
            {
                return new int[0];
            }
            // A field that is not an integer, such as the empty field after a trailing comma,
            // makes int.Parse throw a FormatException.
            return Array.ConvertAll(csv.Split(','), int.Parse);
        }
    }
}
