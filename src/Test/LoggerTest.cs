/*
 * Checks that Logger.Write appends "hh:mm:ss message" lines to that day's yyyyMMdd.log in the log
 * folder under the startup path. Only the last two lines are checked, since earlier writes that
 * day stay in the file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using OnlineRpg.Log;

namespace OnlineRpg.Test
{
    [TestFixture]
    public class LoggerTest
    {
        [Test]
        public void WriteAppendsTheTimedLineToTheDaysFile()
        {
            string file = Path.Combine(Path.Combine(Application.StartupPath, "log"), DateTime.Now.ToString("yyyyMMdd") + ".log");
            // The Guid makes the last line unique to this run, so an older file cannot pass the
            // test.
            string message = "logger test " + Guid.NewGuid();

            Logger.Write("first line");
            Logger.Write(message);

            string[] lines = File.ReadAllLines(file);
            StringAssert.IsMatch(@"^\d\d:\d\d:\d\d first line$", lines[lines.Length - 2]);
            StringAssert.IsMatch(@"^\d\d:\d\d:\d\d " + message + "$", lines[lines.Length - 1]);
        }
    }
}
