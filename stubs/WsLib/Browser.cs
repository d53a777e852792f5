// Stand-in for WsLib.Internet.Browser, an outside library that no registry serves.
// Only the member the program calls: opens an address in the desktop's browser.
using System;
using System.Diagnostics;

namespace WsLib.Internet
{
    public class Browser
    {
        public static void OpenWebPage(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception exception)
            {
                WsLib.Forms.ExceptionBox.Show(exception);
            }
        }
    }
}
