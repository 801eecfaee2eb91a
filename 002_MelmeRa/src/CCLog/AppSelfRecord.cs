/*
 * Appends timestamped lines to Log\AppLog.log, a path relative to the current working directory.
 * BuildLogDirectory must run before any RecordAppLog call, because the StreamWriter does not
 * create a missing folder.
 */
using System.IO;
using System.Text;

namespace MelmeRa.CCLog
{
    public class AppSelfRecord
    {
        public static void BuildLogDirectory()
        {
            if(!Directory.Exists(@"Log"))
            {
                Directory.CreateDirectory(@"Log");
            }
        }

        public static void RecordAppLog(string msg)
        {
            string LogPath = @"Log\AppLog.log";
            // The timestamp uses the current culture's default date and time format, followed by a
            // space and the message.
            var logger = new StringBuilder(System.DateTime.Now.ToString());
            logger.Append(" ");
            logger.Append(msg);

            using (StreamWriter outputFile = new StreamWriter(LogPath, true))
            {
                outputFile.WriteLine(logger.ToString());
            }
        }
    }
}
