// Stand-in for WsLib.Forms.ExceptionBox, an outside library that no registry serves.
// Only the member the program calls: the exception's message and details in a message box.
using System;
using System.Windows.Forms;

namespace WsLib.Forms
{
    public class ExceptionBox
    {
        public static void Show(Exception exception)
        {
            MessageBox.Show(exception.Message + "\r\n\r\n" + exception.ToString(), exception.GetType().Name,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
