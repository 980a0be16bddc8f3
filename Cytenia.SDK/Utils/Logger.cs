using System.Diagnostics;

namespace Cytenia.SDK.Utils
{
    /// <summary>
    /// Appends the SDK's log lines to Cytenia\Cytenia.log in the user's application data folder
    /// </summary>
    internal class Logger
    {
        public static Logger Instance { get; } = new Logger();

        private readonly string logPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cytenia", "Cytenia.log");

        public void SaveLog(string message, EventLogEntryType type)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(logPath));
            File.AppendAllText(logPath, $"{DateTime.Now:O} {type} {message}{Environment.NewLine}");
        }
    }
}
