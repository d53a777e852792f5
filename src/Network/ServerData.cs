/*
 * Keeps the last Bfc and Bfb command strings received from the server, each starting as an empty
 * string, so other threads can read whichever value was stored most recently.
 */
namespace OnlineRpg.Network
{
    /// <summary>
    /// サーバから受け取ったデータを表す
    /// </summary>
    public sealed class ServerData
    {
        /// <summary>
        /// Both properties lock on this object, not on the fields that they replace.
        /// </summary>
        private readonly object lockObject = new object();

        /// <summary>
        /// Starts as string.Empty rather than null, so readers get an empty string until the first
        /// value is stored.
        /// </summary>
        private string lastBfcCommand = string.Empty;

        public string LastBfcCommand
        {
            get
            {
                lock (lockObject)
                {
                    return lastBfcCommand;
                }

            }
            set
            {
                lock (lockObject)
                {
                    lastBfcCommand = value;
                }
            }
        }

        /// <summary>
        /// Uses the same lock as lastBfcCommand, so storing one of the two commands blocks reads of
        /// the other until the store finishes.
        /// </summary>
        private string lastBfbCommand = string.Empty;

        public string LastBfbCommand
        {
            get
            {
                lock (lockObject)
                {
                    return lastBfbCommand;
                }
            }
            set
            {
                lock (lockObject)
                {
                    lastBfbCommand = value;
                }
            }
        }
    }

}
