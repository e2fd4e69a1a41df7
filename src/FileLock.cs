/*
 * Keeps a lock file at a cache path for the object's lifetime, so that no other licensing service
 * uses the same cache. The constructor runs under a static lock and asks TryCreateLockFile for a
 * state. On Released it writes the challenge, retrying on failure; on Held it logs and throws; on
 * Failed it returns without writing. Dispose deletes the file.
 */
using System;
using System.IO;
using System.Threading;

internal partial class FileLock : IDisposable
{
    /// <summary>
    /// This lock is shared by all instances, so only one constructor in this process runs the
    /// check-and-write sequence at a time. Other processes see only the file.
    /// </summary>
    private static readonly object _LockFileLock = new();
    private const string _LockFileExtension = "LockFile";
    private readonly string _LockFileFullPath;
    private readonly string _ChallengeString;

    private readonly int _MaxWaitThresholdInMilliSeconds = 60000;
    private int _CurrentWaitTimeInMilliSeconds = 0;
    private readonly int _SpinWaitTimeInMilliSeconds = 50;
    private readonly int _MaxTryOpenAttempts = 10;

    public FileLock(string cachePath, string challengeString)
    {
        _LockFileFullPath = cachePath;
        _ChallengeString = challengeString;
        lock (_LockFileLock)
        {
            var lockFileState = TryCreateLockFile();

            if (lockFileState == LockState.Released)
            {
                var attempt = 0;
                while (!WriteLockFile(challengeString))
                {
                    // The check runs after each failed write. With a limit of 10, the write is
                    // tried 12 times (attempt 0 through 11), with about 550 ms of sleeping before
                    // the throw.
                    if (attempt > _MaxTryOpenAttempts)
                    {
                        EventLogger.Log(1, 195, StringTable.Get(58250), string.Format(StringTable.Get(58270), cachePath));
                        throw ArgumentErrorFactory2.Create(string.Format("Another instance of the licensing service is currently running on the same licensing cache.\nThis is not supported.\nCheck lock file: {0}", cachePath));
                    }

                    attempt++;
                    Thread.Sleep(_SpinWaitTimeInMilliSeconds);
                }
                return;
            }

            if (lockFileState == LockState.Held)
            {
                EventLogger.Log(1, 200, StringTable.Get(58250), string.Format("Error creating lock file: {0}", cachePath));
                throw ArgumentErrorFactory2.Create(string.Format("Another instance of the licensing service is currently running on the same licensing cache.\nThis is not supported.\nCheck lock file: {0}", cachePath));
            }
        }
    }

    public void Dispose()
    {
        File.Delete(_LockFileFullPath);
    }

    private LockState TryCreateLockFile()
    {
        var lockFileState = LockState.Held;
        var separator = new[] { '@' };
        try
        {
            if (File.Exists(_LockFileFullPath))
            {
                EventLogger.Log(2, 155, StringTable.Get(58076), string.Format(StringTable.Get(58087), _LockFileFullPath));
                try
                {
                    using StreamReader sr = new(_LockFileFullPath);
                    var challengeReadFromFile = sr.ReadToEnd();
                    // Only the text before the first '@' counts as the stored challenge. It is
                    // compared case-insensitively with this instance's challenge.
                    var splittedChallenge = challengeReadFromFile.Split(separator);
                    var challengeInFile = splittedChallenge[0];
                    if (string.Compare(challengeInFile, _ChallengeString, true) == 0)
                    {
                        EventLogger.Log(2, 160, StringTable.Get(58076), string.Format(StringTable.Get(58016), _LockFileFullPath, challengeInFile));
                        // The file already holds the same challenge, so the wait and the rewrite
                        // are skipped.
                        return LockState.Failed;
                    }
                }
                catch (Exception e)
                {
                    // A read failure is only logged. It then falls through to the wait loop below,
                    // as a different challenge would.
                    EventLogger.Log(1, 165, StringTable.Get(58076), string.Format("Error creating creating lock file [{0}]. Error : [{1}]", _LockFileFullPath, ExceptionMessageFormatter.GetExceptionInfo(e)));
                }
            }
            else
            {
                EventLogger.Log(4, 170, StringTable.Get(58076), string.Format("[{0}] does not exist. Creating it now", _LockFileFullPath));
                return LockState.Released;
            }

            // Polls every 50 ms for the holder to delete the file. The counter is checked before
            // it is raised, so the first forced delete comes on the 1202nd pass, when it reads
            // 60050 (about 60 s). A failed delete is logged and tried again on each later pass.
            while (File.Exists(_LockFileFullPath))
            {
                if (_CurrentWaitTimeInMilliSeconds > _MaxWaitThresholdInMilliSeconds)
                {
                    try
                    {
                        EventLogger.Log(4, 175, StringTable.Get(58076), string.Format("Timeout waiting for competing licensing service thread to relinquish lock on {0}.", _LockFileFullPath));
                        File.Delete(_LockFileFullPath);
                    }
                    catch (Exception e)
                    {
                        EventLogger.Log(2, 180, StringTable.Get(58076), string.Format(StringTable.Get(57832), _LockFileFullPath, ExceptionMessageFormatter.GetExceptionInfo(e)));
                    }
                }

                _CurrentWaitTimeInMilliSeconds += _SpinWaitTimeInMilliSeconds;
                Thread.Sleep(_SpinWaitTimeInMilliSeconds);
            }

            lockFileState = LockState.Released;
        }
        catch (Exception e2)
        {
            // Any unexpected error leaves the initial Held state, which makes the constructor
            // throw.
            EventLogger.Log(1, 185, StringTable.Get(58076), string.Format("Error writing lock file {0}. Error:[{1}]", _LockFileFullPath, ExceptionMessageFormatter.GetExceptionInfo(e2)));
        }

        return lockFileState;
    }

    private bool WriteLockFile(string challenge)
    {
        var written = false;
        try
        {
            using (var fileWriter = File.CreateText(_LockFileFullPath))
            {
                var now = DateTime.UtcNow;
                // File.CreateText overwrites any existing file. The format string comes from
                // StringTable and receives the challenge and the current UTC time.
                fileWriter.Write(StringTable.Get(65382), challenge, now.ToString());
            }

            written = true;
        }
        catch (Exception e)
        {
            EventLogger.Log(4, 190, StringTable.Get(65398), string.Format(StringTable.Get(65302), _LockFileFullPath, challenge, ExceptionMessageFormatter.GetExceptionInfo(e)));
        }

        return written;
    }

    /// <summary>
    /// Released means the caller may write the file, Held means an error occurred while checking,
    /// and Failed means the file already holds this challenge.
    /// </summary>
    internal enum LockState
    {
        Released = 0,
        Failed = 1,
        Held = 2
    }
}
