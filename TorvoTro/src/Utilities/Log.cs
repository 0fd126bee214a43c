/*
 * Keeps one process-wide log that appends one timestamped line per message to a text file in the
 * program's folder, serialized by a lock.
 */
using System;
using System.IO;

namespace TorvoTro.Utilities {
    /// <summary>
    /// Appends to InstallerLog.txt beside the program.
    /// </summary>
    public class Log {
        /// <summary>
        /// Created once, when the Log class is first used, with its path fixed to the application
        /// base directory.
        /// </summary>
        private static readonly Log current = new Log(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstallerLog.txt"));
        private readonly string _fileName;
        /// <summary>
        /// Serializes appends from the UI thread and worker threads within this process.
        /// </summary>
        private readonly object _lock = new object();

        private Log(string fileName) {
            _fileName = fileName;
        }

        public static Log Current {
            get { return current; }
        }

        public void LogDebug(string message) {
            Write("DEBUG", message);
        }

        public void LogError(string message) {
            Write("ERROR", message);
        }

        public void LogError(Exception ex, string message) {
            // The exception's ToString, stack trace included, goes on the line after the message.
            Write("ERROR", message + Environment.NewLine + ex);
        }

        private void Write(string level, string message) {
            lock (_lock) {
                try {
                    // Each line holds the local time in the "u" pattern, the level, the message
                    // and a newline. Every call opens and closes the file.
                    File.AppendAllText(_fileName, string.Format("{0:u} {1} {2}{3}", DateTime.Now, level, message, Environment.NewLine));
                } catch (IOException) {
                    // The log never stops the setup.
                } catch (UnauthorizedAccessException) {
                }
            }
        }
    }
}
