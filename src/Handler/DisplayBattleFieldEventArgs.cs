/*
 * Carries the CSV string for the battlefield to display; unlike DisplayMessageEventArgs it does
 * not derive from EventArgs.
 */
namespace OnlineRpg.Handler
{
    /// <summary>
    /// 戦場を表示するイベント
    /// </summary>
    public class DisplayBattleFieldEventArgs
    {
        private string csvString;

        public DisplayBattleFieldEventArgs(string csvString)
        {
            this.csvString = csvString;
        }

        public string CsvString
        {
            get
            {
                return this.csvString;
            }
        }
    }

}
