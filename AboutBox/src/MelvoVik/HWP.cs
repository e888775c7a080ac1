/*
 * Grades HWP documents by starting the Hangul word processor as a COM object, late-bound through
 * dynamic. The constructor throws NotInstalledException when the ProgID does not resolve and wraps
 * any other failure in UnknownException. During grading, CheckModel calls the pass and node
 * callbacks, which check the parameters and raise the events that ITQForm turns into progress.
 * Every Get, Run and Check action throws, and CalculateScore gives 0. Dispose quits and releases
 * the COM object once; Destroy is the same call.
 */
using System;
using System.Runtime.InteropServices;

using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.HWP
{
    /// <summary>
    /// HWP 문서의 채점 모델. 한글(HWP) 워드프로세서를 COM으로 시작하며, 이 채점기에는 액션이 없으므로
    /// 채점 틀의 액션은 모두 InvalidArgumentException이 됩니다.
    /// </summary>
    public class HWP : IDisposable, IActionDelegate, ICheckMachine
    {
        /// <summary>
        /// The ProgID that Type.GetTypeFromProgID looks up.
        /// </summary>
        public const string PROGRAM = "HWPFrame.HwpObject";

        public event EventHandler GatheringStarted;
        public event EventHandler<DataEventArgs> GatheringCompleted;
        public event EventHandler CheckStarted;
        public event EventHandler<ResultEventArgs> CheckCompleted;
        public event EventHandler<CheckEventArgs> CheckNodeStarted;
        public event EventHandler CheckNodeCompleted;

        /// <summary>
        /// Member calls on this dynamic object are bound at run time through COM; it is null after
        /// Dispose.
        /// </summary>
        private dynamic Application = null;

        public HWP()
        {
            Type type;
            try
            {
                type = Type.GetTypeFromProgID(PROGRAM);
                // GetTypeFromProgID returns null for an unregistered ProgID, which leaves
                // Application null and leads to NotInstalledException below.
                if (type != null) Application = Activator.CreateInstance(type);
            }
            catch (Exception e) { throw new UnknownException(e); }
            if (Application == null) throw new NotInstalledException();
        }

        /// <summary>
        /// After Dispose this gives "No Application" instead of calling COM.
        /// </summary>
        public string Version { get { return Application == null ? "No Application" : (string)Application.Version; } }

        public IActionDelegate GetCheckMachine() { return this; }

        public string GetSummary(string _filename)
        {
            // Clear(1) is in the finally, so it runs whether or not GetTextFile succeeds.
            Application.Open(_filename);
            try { return Application.GetTextFile("TEXT", ""); }
            finally { Application.Clear(1); }
        }

        /// <summary>
        /// ITQForm calls this in its finally after every check.
        /// </summary>
        public void Destroy() { Dispose(); }

        public void Dispose()
        {
            // The null check turns a second Dispose into a no-op.
            if (Application != null)
            {
                Application.Quit();
                // FinalReleaseComObject drops every reference the runtime holds on the COM object,
                // not just one.
                Marshal.FinalReleaseComObject(Application);
                Application = null;
            }
            GC.SuppressFinalize(this);
        }

        public void OnBeginOnePass(CheckModel.CheckModel.Parameter _param)
        {
            // A missing or non-string Source throws before GatheringStarted is raised.
            if (_param == null || _param.GetProperty("Source") as string == null) throw new ArgumentException(@"인자에 정답 파일을 나타내는 'Source' 속성이 없습니다.");
            if (GatheringStarted != null) GatheringStarted(this, new EventArgs());
        }

        public void OnEndOnePass(DataFile _data)
        {
            if (GatheringCompleted != null) GatheringCompleted(this, new DataEventArgs(_data));
        }

        public void OnBeginTwoPass(CheckModel.CheckModel.Parameter _param)
        {
            // The same rule applies to Target before CheckStarted is raised.
            if (_param == null || _param.GetProperty("Target") as string == null) throw new ArgumentException(@"인자에 답안 파일을 나타내는 'Target' 속성이 없습니다.");
            if (CheckStarted != null) CheckStarted(this, new EventArgs());
        }

        public void OnEndTwoPass(ResultFile _result)
        {
            if (CheckCompleted != null) CheckCompleted(this, new ResultEventArgs(_result));
        }

        public void OnError(string _json_error) { }

        public void OnBeginNode(CheckNode _node, float _progress)
        {
            // The progress is passed on unchanged; ITQForm multiplies it by 100 for its bar.
            if (CheckNodeStarted != null) CheckNodeStarted(this, new CheckEventArgs(_node, _progress));
        }

        public void OnEndNode(DataNode _data)
        {
            if (CheckNodeCompleted != null) CheckNodeCompleted(this, new EventArgs());
        }

        public void OnEndNode(ResultNode _result)
        {
            if (CheckNodeCompleted != null) CheckNodeCompleted(this, new EventArgs());
        }

        /// <summary>
        /// This grader adds no score of its own.
        /// </summary>
        public int CalculateScore(ResultNode _node) { return 0; }

        public bool Get(string _action, string _json_in_params, string _json_in_data, out string _json_out_data)
        {
            // Whatever the action is, the call ends in this exception.
            throw new InvalidArgumentException("action", _action);
        }

        public bool Run(string _action, string _json_in_params, string _json_in_data, out string _json_out_result)
        {
            throw new InvalidArgumentException("action", _action);
        }

        public bool Check(string _action, string _json_in_params, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            throw new InvalidArgumentException("action", _action);
        }
    }
}
