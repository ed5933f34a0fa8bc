/*
 * Writes timestamped lines to a log file in the user's temp folder through one shared instance,
 * created on first use. The private constructor opens the file for appending and writes a start
 * line. LogMessage appends a line, marks the log as used and flushes. Dispose writes an end line,
 * closes the writer and then the stream, and deletes the file if no message was ever logged.
 */
using System;
using System.IO;
using Microsoft.VisualBasic.ApplicationServices;

namespace MasonryWall.ExceptionHandler
{
    public class ErrorLog : IDisposable
    {
        private static ErrorLog _ErrorLog;
        private FileStream _LogStream;
        private StreamWriter _LogMessageWriter;
        private string _LogName;
        private bool isLogDirty;
        private DateTime dt = DateTime.Now;

        private ErrorLog()
        {
            ApplicationBase app = new ApplicationBase();

            //Get Error log Path 
            Guid guid= System.Guid.NewGuid();
            // The name joins "MW", the application's major version and a random part from
            // GetRandomFileName, so separate runs write to separately named files.
            string filename = "MW" + app.Info.Version.Major.ToString() + System.IO.Path.GetRandomFileName().ToString()+"_Log.txt";
            _LogName = Path.GetTempPath().ToString() + filename;

            //set log file attributes
            if (_LogName.Length > 0)
            {
                // Append mode adds to the file instead of overwriting it if a file with that name
                // already exists.
                _LogStream = new FileStream(_LogName, FileMode.Append, FileAccess.Write);
                _LogMessageWriter = new StreamWriter(_LogStream);
            }

            _LogMessageWriter.WriteLine(DateTime.Now.ToString() + ":Start Application");
            _LogStream.Flush();
        }

        public void LogMessage(string message)
        {
            _LogMessageWriter.WriteLine(DateTime.Now.ToString() + ":" + message);
            // This flag alone decides whether Dispose keeps the file; the start and end lines do
            // not count.
            isLogDirty = true;
            _LogStream.Flush();
        }


        /// <summary>
        /// Both fields are set to null after closing, so this object cannot write again, though
        /// Instance keeps returning it unless SetInstance assigns another.
        /// </summary>
        public void Dispose()
        {
            _LogMessageWriter.WriteLine(DateTime.Now.ToString() + ":End Application");
            _LogMessageWriter.WriteLine("");
            _LogMessageWriter.WriteLine("");
            _LogStream.Flush();
            if (_LogMessageWriter != null)
            {
                _LogMessageWriter.Close();
                _LogMessageWriter = null;
            }
            if (_LogStream != null)
            {
                _LogStream.Close();
                _LogStream = null;
            }
            if (!isLogDirty && File.Exists(_LogName))
                File.Delete(_LogName);
        }

        //---------------------------------------------------------------------
        // Logging property
        //---------------------------------------------------------------------
        public static ErrorLog Instance
        {
            get
            {
                // The file is created by the first read of Instance, not at application start.
                if (_ErrorLog == null)
                    _ErrorLog = new ErrorLog();
                return _ErrorLog;
            }
        }

        /// <summary>
        /// Write-only; assigning null makes the next Instance read open a new log file.
        /// </summary>
        public static ErrorLog SetInstance
        {
            set
            {
                _ErrorLog = value;
            }
        } 
    }
}
