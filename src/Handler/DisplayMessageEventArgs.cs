/*
 * Event data holding the message text to display. The text is set once by the constructor and is
 * read-only afterwards; null is stored as given.
 */
using System;

namespace OnlineRpg.Handler
{
    /// <summary>
    /// メッセージを表示するイベント
    /// </summary>
    public class DisplayMessageEventArgs : EventArgs
    {
        private string message;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        public DisplayMessageEventArgs(string message)
        {
            this.message = message;
        }

        public string Message
        {
            get
            {
                return this.message;
            }
        }
    }

}
