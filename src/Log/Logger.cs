/*
 * Appends timestamped lines to a per-day log file in a log folder beside the executable. Write
 * formats each line as HH:mm:ss, a space, then the message, for example "14:05:09 connected".
 * GetFileName builds log\yyyyMMdd.log from the current date, creating the folder and an empty file
 * first when they are absent. Any exception is shown in a message box and not rethrown.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace OnlineRpg.Log
{
    public class Logger
    {
        public Logger()
        {

        }

        public static void Write(string message)
        {
            try
            {
                StreamWriter writer = new StreamWriter(GetFileName(), true);
                writer.WriteLine(String.Format("{0:HH:mm:ss}",
                    DateTime.Now) + " "
                    + message);
                writer.Flush();
                writer.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// ログのファイル名
        /// </summary>
        private static string GetFileName()
        {
            string logDirPath = Application.StartupPath + "\\log";
            string logFilePath = (logDirPath + "\\"
                + String.Format("{0:yyyyMMdd}", 
                DateTime.Now) + ".log");
            if (!File.Exists(logFilePath))
            {
                if (!Directory.Exists(logDirPath))
                {
                    Directory.CreateDirectory(logDirPath);
                }
                FileStream fs = File.Create(logFilePath);
                fs.Close();
            }
            return logFilePath;
        }
    }
}
