/*
 * Turns an exception into an error dialog for the user and, on request, a detailed log entry,
 * through one shared handler instance. Instance creates the handler lazily, and the private
 * constructor binds ErrorLog.Instance at that moment. Message builds two texts: a short one for
 * the dialog, and a longer one with the message, source and stack trace of the exception and its
 * direct inner exception. Only the longer text goes to the log. Dispose clears both shared
 * references, so the next Instance read starts with a new handler and log.
 */
using System;
using System.Windows;
using System.Text;

namespace MasonryWall.ExceptionHandler
{

    /// <summary>
    /// Purpose:   Handle Exception Class
    /// </summary>
    public class ExceptionHandler
    {
        #region "Private Instance Variables"

        /// <summary>
        /// Shared by all callers; it is null until Instance is first read and null again after
        /// Dispose.
        /// </summary>
        private static ExceptionHandler _ExceptionHandler;
        private static ErrorLog _ErrorLog;
        //private constructor
        private ExceptionHandler() {
            _ErrorLog = ErrorLog.Instance;
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Message exceptions.
        /// </summary>
        public void Message( Exception ex, Boolean WriteLog) {
            StringBuilder erroMsg = new StringBuilder();
            StringBuilder erroLog = new StringBuilder();

            // An OverflowException is shown with the concurrency wording instead of its own
            // message, while every other exception type shows "Unexpected Error: " followed by
            // ex.Message.
            if (ex is OverflowException) {
                erroMsg.Append("Concurrency Error: One or more people have updated this data since your last request.");
            }
            else {
                erroMsg.Append("Unexpected Error: " + ex.Message);
            }
            String newLine = "\n\n";
            erroLog.Append(newLine + "Exception Information:" + newLine);
            erroLog.Append("Message: " + ex.Message + newLine);
            erroLog.Append("Source: " + ex.Source + newLine);
            erroLog.Append("Stack Trace: " + ex.StackTrace + newLine);
            // Only one level of inner exception is recorded; any deeper InnerException chain is
            // not walked.
            if (ex.InnerException != null) {
                erroLog.Append( newLine + "Inner Exception Info:" + newLine);
                erroLog.Append("Message: " + ex.InnerException.Message + newLine);
                erroLog.Append("Source: " + ex.InnerException.Source + newLine);
                erroLog.Append("Stack Trace: " + ex.InnerException.StackTrace + newLine);
            }
            // Both branches show the same dialog, so the flag only decides whether the detailed
            // text is written to the log, and when it is, that happens before the dialog appears.
            if (WriteLog == true) {
                _ErrorLog.LogMessage(erroLog.ToString());
                MessageBox.Show(erroMsg.ToString(), "Error",
                            MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else {
                MessageBox.Show(erroMsg.ToString(), "Error",
                            MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Garbage Collect
        /// </summary>
        public void Dispose()
        {
            if (_ExceptionHandler != null)
            {
                _ExceptionHandler = null;
            }
            if (_ErrorLog != null)
            {
                // Disposing clears the shared log reference here and in ErrorLog, so a later
                // Instance builds a new handler with a new log.
                _ErrorLog.Dispose();
                _ErrorLog = null;
                ErrorLog.SetInstance = null;
            }
            
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Property to create and return  the instance of ExceptionHandler
        /// </summary>
        public static ExceptionHandler Instance {
            get {
                // After Dispose has set the reference to null, this check builds a new handler,
                // and its constructor binds the log again.
                if (_ExceptionHandler == null) {
                    _ExceptionHandler = new ExceptionHandler();

                }
                return _ExceptionHandler;
            }
        }

        private static ExceptionHandler SetInstance
        {
            set {
                _ExceptionHandler = value;
            }
        }
        #endregion

    }

}
