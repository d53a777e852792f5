namespace OnlineRpg.BattleField.Figure
{
    /// <summary>
    /// 画像で表現されているコマ
    /// </summary>
    public abstract class FigureChip
    {
        /// <summary>
        /// 左上を基点としたコマを取得する
        /// </summary>
        public abstract LeftTopFigureChip GetLeftTopFigureChip();
    }
}
