namespace OnlineRpg.Network
{
    /// <summary>
    /// サーバから受け取ったデータを表す
    /// </summary>
    public sealed class ServerData
    {
        /// <summary>
        /// Starts empty rather than null, so readers get an empty string before any command has
        /// arrived.
        /// </summary>
        private string lastBfcCommand = string.Empty;

        public string LastBfcCommand
        {
            get
            {
                lock (lastBfcCommand)
                {
                    return lastBfcCommand;
                }

            }
            set
            {
                lock (lastBfcCommand)
                {
                    lastBfcCommand = value;
                }
            }
        }

        /// <summary>
        /// Same rule as LastBfcCommand: the value is empty until the first command is stored.
        /// </summary>
        private string lastBfbCommand = string.Empty;

        public string LastBfbCommand
        {
            get
            {
                lock (lastBfbCommand)
                {
                    return lastBfbCommand;
                }
            }
            set
            {
                lock (lastBfbCommand)
                {
                    lastBfbCommand = value;
                }
            }
        }
    }

}
