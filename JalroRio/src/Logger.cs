/*
 * Collects log messages in memory, each with its severity, under a mutex that Log and Contents
 * share. Every message is kept, and the current Level only filters what Contents and SaveTo
 * return. Setting Enabled to true appends a header to a log file beside the executable. From then
 * on, each Log call also appends its line there, whatever the Level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static JalroRio.EvaLang.LangKeys;

class Logger
{
    public enum LogLevel { Off, Minimal, Moderate, Full }

    public enum LogSeverity
    {
        Debug,
        Info,
        Warning,
        Error,
        Verbose,
        Information = Info,
        // Completion messages go to the main window, whose status label takes values below Error.
        Complete = Info,
        // The per-folder scan messages are marked "ausführlich" (verbose) where they are raised.
        Detail = Verbose
    }

    private struct LogEntry
    {
        public LogSeverity Severity;
        public String Text;
    }

    private Mutex mLock;

    private List<LogEntry> mEntries;

    private LogLevel mLevel;

    private Boolean mEnabled;

    public Logger()
    {
        mEntries = new List<LogEntry>();
        mLock = new Mutex();
        // Starts at Minimal with the file off, so Contents shows only Warning and Error until
        // Level changes.
        Level = LogLevel.Minimal;

        mEnabled = false;
    }

    public LogLevel Level
    {
        get { return mLevel; }
        set { mLevel = value; }
    }

    public String Contents
    {
        get
        {
            StringBuilder aStrSB = new StringBuilder();

            while (!mLock.WaitOne())
            {
            }

            Int32 lCounter = 0;
            // Walks from newest to oldest and inserts each entry at the front, so the output stays
            // in time order while the newest entries win the cap. With the post-increment test,
            // 1001 matching entries pass (counter 0 to 1000), and the 1002nd stops the walk.
            for (Int32 i = mEntries.Count - 1; i >= 0; i--)
            {
                if (IsLogged(mEntries[i].Severity))
                {
                    if (lCounter++ > 1000)
                    {
                        // Two inserts at the front leave the translated cut-off notice first and
                        // the marker line after it.
                        aStrSB.Insert(0, StringTable.een(38761) + Environment.NewLine);
                        aStrSB.Insert(0, Program.Localizer.Translate(EvaSession.log_LogCutOff) + Environment.NewLine);
                        break;
                    }

                    aStrSB.Insert(0, mEntries[i].Text);
                }
            }

            mLock.ReleaseMutex();

            return aStrSB.ToString();
        }
    }

    public Boolean Enabled
    {
        get { return mEnabled; }
        set
        {
            mEnabled = value;

            // Each set to true writes a new header, even if logging was already on.
            if (mEnabled == true)
            {
                AppendToFile(BuildHeader());
            }
        }
    }

    private String BuildHeader()
    {
        String aRetVal =
            StringTable.een(38765) + Program.Localizer.Translate(EvaSession.log_LogFileHeader_Title) + StringTable.een(38758) + Environment.NewLine +
            StringTable.een(38683) + Program.Localizer.Translate(EvaSession.log_LogFileHeader_Version) + StringTable.een(38681) + Application.ProductVersion + Environment.NewLine +
            StringTable.een(38683) + Program.Localizer.Translate(EvaSession.log_LogFileHeader_OS) + StringTable.een(38681) + Environment.OSVersion + Environment.NewLine +
            StringTable.een(38684) + Environment.NewLine;

        return aRetVal;
    }

    public void SaveTo(String strFileName)
    {
        FileStream aFs = new FileStream(strFileName, FileMode.Create);
        StreamWriter aSw = new StreamWriter(aFs);

        aSw.Write(BuildHeader());

        // Each entry's text already ends with a newline, so Write is used rather than WriteLine.
        for (Int32 i = 0; i < mEntries.Count; i++)
        {
            if (IsLogged(mEntries[i].Severity))
            {
                aSw.Write(mEntries[i].Text);
            }
        }

        aSw.Close();
        aFs.Close();
    }

    private void AppendToFile(String strText)
    {
        String aFullPath = Path.Combine(Application.StartupPath, StringTable.een(38661));
        FileStream aFileSt = File.Open(aFullPath, FileMode.Append, FileAccess.Write);

        StreamWriter aSw = new StreamWriter(aFileSt);
        aSw.WriteLine(strText);

        // Flush is needed because only the FileStream is closed; without it the writer's buffered
        // text would be lost.
        aSw.Flush();

        aFileSt.Close();
    }

    private Boolean IsSeverityLogged(LogSeverity aMsgType, LogLevel aLogType)
    {
        // Verbose messages are details, logged only where Debug ones are.
        if (aMsgType == LogSeverity.Verbose)
            aMsgType = LogSeverity.Debug;

        // For example, at Minimal only Warning and Error pass; Moderate adds Info; at Full every
        // severity passes, with Verbose treated as Debug. An undefined level falls out of the
        // switch and logs everything.
        switch (aLogType)
        {
            case LogLevel.Off:
            {
                return false;
            }
            case LogLevel.Minimal:
            {
                if (aMsgType < LogSeverity.Warning)
                    return false;

                break;
            }
            case LogLevel.Moderate:
            {
                if (aMsgType < LogSeverity.Info)
                    return false;

                break;
            }
            case LogLevel.Full:
            {
                if (aMsgType > LogSeverity.Error)
                    return false;

                break;
            }
        }

        return true;
    }

    private Boolean IsLogged(LogSeverity aMsgType)
    {
        return IsSeverityLogged(aMsgType, Level);
    }

    public void Log(String strMsg, LogSeverity aMsgType, Exception e)
    {
        while (!mLock.WaitOne())
        {
        }

        LogEntry aLogItem = new LogEntry();
        aLogItem.Severity = aMsgType;
        // The memory copy ends with a newline so Contents can join entries; the file copy below
        // omits it because AppendToFile uses WriteLine.
        aLogItem.Text = DateTime.Now.ToString(StringTable.een(38709)) + StringTable.een(38098) + strMsg + (e != null ? StringTable.een(38097) + e.ToString() : "") + Environment.NewLine;

        mEntries.Add(aLogItem);

        // The entry is stored before the file write, and finally releases the mutex even if
        // appending throws.
        try
        {
            if (Enabled == true)
            {
                AppendToFile(DateTime.Now.ToString(StringTable.een(38709)) + StringTable.een(38098) + strMsg + (e != null ? StringTable.een(38097) + e.ToString() : ""));
            }
        }
        finally
        {
            mLock.ReleaseMutex();
        }
    }
}
