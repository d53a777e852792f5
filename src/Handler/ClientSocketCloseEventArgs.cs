using System;

namespace OnlineRpg.Handler
{
    /// <summary>
    /// クライアントのソケットが閉じたことを知らせるイベント
    /// </summary>
    public class ClientSocketCloseEventArgs : EventArgs
    {
    }

}
