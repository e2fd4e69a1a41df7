/*
 * Appends timestamped event lines to one log file shared by the whole process. All state is static
 * and guarded by a single lock, so every instance and every thread writes through the same writer.
 * WriteLog opens the file lazily on first use and falls back to numbered file names when opening
 * fails. Dispose closes the writer, so the next WriteLog reopens the file at whatever path is
 * current.
 */
using System.Diagnostics;
using System;
using System.IO;
using System.Reflection;

#nullable disable
internal class FileLogger : IDisposable
{
  private static string logFilePath = string.Empty;
  private static StreamWriter writer;
  private static readonly object syncRoot = new object();

  /// <summary>
  /// Changing the path while a writer is open has no effect until Dispose clears the writer, and
  /// the retry loop in WriteLog can overwrite this value.
  /// </summary>
  public static string LogFilePath
  {
    get => FileLogger.logFilePath;
    set => FileLogger.logFilePath = value;
  }

  /// <summary>
  /// Closes the shared writer for every caller, not just this instance; close errors are ignored
  /// and the writer is cleared anyway, so a later WriteLog reopens the file.
  /// </summary>
  public virtual void Dispose()
  {
    lock (FileLogger.syncRoot)
    {
      if (FileLogger.writer == null)
        return;
      try
      {
        FileLogger.writer.Close();
      }
      catch
      {
      }
      FileLogger.writer = null;
    }
  }

  public static void WriteLog(EventLogEntryType entryType, int eventId, string source, string message)
  {
    lock (FileLogger.syncRoot)
    {
      // Any failure while opening or writing is swallowed, so logging never throws to the caller.
      try
      {
        // An empty path turns logging off without raising an error.
        if (string.IsNullOrEmpty(FileLogger.logFilePath))
          return;
        if (FileLogger.writer == null)
        {
          // The name parts are taken once from the path before any retry, so each retry name is
          // built from the first path plus the attempt number, not from the previous retry name.
          string directory = Path.GetDirectoryName(FileLogger.logFilePath);
          string fileName = Path.GetFileNameWithoutExtension(FileLogger.logFilePath);
          string extension = Path.GetExtension(FileLogger.logFilePath);
          // At most 100 opens are tried; if all of them fail, the writer stays null and the
          // message is dropped.
          for (int attempt = 0; attempt < 100; ++attempt)
          {
            try
            {
              // Opens in append mode, and AutoFlush sends each line to the file at once.
              FileLogger.writer = new StreamWriter(ArgumentQuoteFormatter.ExpandEnvironmentVariables(FileLogger.logFilePath), true);
              FileLogger.writer.AutoFlush = true;
              Assembly executingAssembly = Assembly.GetExecutingAssembly();
              Assembly entryAssembly = Assembly.GetEntryAssembly();
              if (executingAssembly != null)
              {
                AssemblyName executingName = executingAssembly.GetName();
                FileLogger.writer.WriteLine(string.Format(StringTable.ouz(13778), DateTime.Now.ToString(StringTable.ouz(53081)), EventLogEntryType.Information.ToString(), StringTable.ouz(53101), source, executingName.Name, executingName.Version.ToString(), executingAssembly.Location));
              }
              // The entry assembly gets its own header line only when it is a different assembly
              // from this one.
              if (entryAssembly != null && entryAssembly != executingAssembly)
              {
                AssemblyName entryName = entryAssembly.GetName();
                FileLogger.writer.WriteLine(string.Format(StringTable.ouz(53103), DateTime.Now.ToString(StringTable.ouz(53081)), EventLogEntryType.Information.ToString(), StringTable.ouz(53101), source, entryName.Name, entryName.Version.ToString(), entryAssembly.Location));
              }
              break;
            }
            catch
            {
              // After a failed open, the path becomes a name built from the first path's parts and
              // this attempt's number. The next pass tries that name, and it stays as LogFilePath
              // once the open succeeds.
              FileLogger.logFilePath = string.Format(StringTable.ouz(53033), directory, fileName, attempt, extension);
            }
          }
        }
        if (FileLogger.writer == null)
          return;
        FileLogger.writer.WriteLine(string.Format(StringTable.ouz(53046), DateTime.Now.ToString(StringTable.ouz(53081)), entryType.ToString(), eventId.ToString(), source, message));
      }
      catch (Exception)
      {
      }
    }
  }
}
