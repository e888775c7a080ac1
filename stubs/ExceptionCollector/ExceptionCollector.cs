// Stand-in for the crash reporter (ExceptionCollector), an outside service: it sends no report
// to the server it is given, and shows the user the error it is handed.
using System;
using System.Windows.Forms;

public class ExceptionCollector
{
    public class SentryParam
    {
        public string sentryUri;
        public string title;
        public string version;
    }

    private SentryParam Param;

    public ExceptionCollector(SentryParam _param)
    {
        Param = _param;
    }

    public void ShowException(string _context, string _message, Exception _exception, object _owner, string _logFile, string _key)
    {
        MessageBox.Show(_message, Param.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
}
