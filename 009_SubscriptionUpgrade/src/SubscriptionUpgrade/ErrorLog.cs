/*
 * Records each error line in two places: an in-memory buffer per device ID, and an append-only
 * file under local application data. LogError stamps the line with local time and the device ID
 * and adds it to the buffer under a lock. It then writes the line to disk. GetErrors reads a
 * device's buffer until Clear drops it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SubscriptionUpgrade
{
    /// <summary>
    /// The program's error log: a file under local application data (OUS_Logs\OUS.log) and the
    /// errors not yet sent to the server, per device.
    /// </summary>
    internal static class ErrorLog
    {
        /// <summary>
        /// Keyed by device ID, with null mapped to the empty string in every method, so null and ""
        /// share one buffer. Every access locks this dictionary.
        /// </summary>
        private static readonly Dictionary<string, StringBuilder> _pending = new Dictionary<string, StringBuilder>();

        public static string LogFile
        {
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OUS_Logs"), "OUS.log"); }
        }

        public static void LogError(string deviceId, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, deviceId, message);
            lock (_pending)
            {
                StringBuilder errors;
                if (!_pending.TryGetValue(deviceId ?? string.Empty, out errors))
                    _pending[deviceId ?? string.Empty] = errors = new StringBuilder();
                errors.AppendLine(line);
            }
            try
            {
                // Creates OUS_Logs if needed. Any file error is swallowed, and the buffered copy
                // still holds the line.
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                File.AppendAllText(LogFile, line + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        public static string GetErrors(string deviceId)
        {
            lock (_pending)
            {
                StringBuilder errors;
                // Null means nothing has been logged for this device since the last Clear.
                return _pending.TryGetValue(deviceId ?? string.Empty, out errors) ? errors.ToString() : null;
            }
        }

        public static void Clear(string deviceId)
        {
            lock (_pending)
                _pending.Remove(deviceId ?? string.Empty);
        }
    }
}
