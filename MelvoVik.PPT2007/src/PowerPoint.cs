/*
 * Drives a PowerPoint instance over COM to open a presentation, expose its slides, layouts and
 * page setup through wrapper types, and score results for a checking framework. The class keeps
 * one static instance and at most one open presentation. The framework calls a gathering pass
 * (OnBeginOnePass/OnEndOnePass on the "Source" file), then a checking pass
 * (OnBeginTwoPass/OnEndTwoPass on the "Target" file), each raising the matching events. Within a
 * pass, Get, Run and Check resolve an action class by name through reflection and hand it this
 * instance. CalculateScore later turns each node's JSON result lists into a penalty under
 * tag-specific rules.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using MSOffice = Microsoft.Office.Interop.PowerPoint;

using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using MelvoVik.PPT2007.Action;
using Newtonsoft.Json;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// The constructor fails if another instance is still registered in Singleton, so Dispose or
    /// Destroy must run before a new one is created.
    /// </summary>
    public class PowerPoint : IDisposable, IActionDelegate, ICheckMachine
    {
        /// <summary>
        /// Floor checked by the constructor: a lower major version is rejected, and the same major
        /// with a lower build raises a warning exception.
        /// </summary>
        private readonly Version RequiredVersion = new Version(12, 0, 6425);
        /// <summary>
        /// Set by the constructor and released in Disposing; Open, Close and Version depend on it.
        /// </summary>
        private MSOffice.Application Application = null;
        /// <summary>
        /// Null whenever no presentation is open; Open refuses to run while it is set, so Close
        /// must come first.
        /// </summary>
        private MSOffice.Presentation PPT = null;

        public const string PROGRAM = "Microsoft.Office.Powerpoint";
        private const string SECURITY_REGISTRY_KEY = "Software\\Microsoft\\Office\\{0}\\PowerPoint\\Security";
        private const string SECURITY_VBAWARNINGS = "VBAWarnings";
        private const string SECURITY_ACCESSVBOM = "AccessVBOM";

        #region UI 데이터 셋
        /// <summary>
        /// Maps a known number-format string to its Korean UI label; any other string comes back
        /// unchanged, so unknown formats still display.
        /// </summary>
        internal static string NumberFormat(string _value)
        {
            switch (_value)
            {
                case "General": return "일반";
                case "0_);[Red](0)": return "숫자";
                case "$#,##0_);[Red]($#,##0)": return "통화";
                case "_-$* #,##0_-;-$* #,##0_-;_-$* \"-\"_-;_-@_-": return "회계";
                case "m/d/yyyy": return "간단한 날짜";
                case "[$-F800]dddd, mmmm dd, yyyy": return "자세한 날짜";
                case "[$-F400]h:mm:ss AM/PM": return "시간";
                case "0%": return "백분율";
                case "# ?/?": return "분수";
                case "0.E+00": return "지수";
                case "@": return "텍스트";
            }
            return _value;
        }
        /// <summary>
        /// The three known reading-order codes map to labels and 27 maps to null; any other value
        /// becomes an "invalid value" string holding the number.
        /// </summary>
        internal static string GetReadingOrder(int _order)
        {
            switch (_order)
            {
                case -5002: return "텍스트 방향대로";
                case -5003: return "왼쪽에서 오른쪽";
                case -5004: return "오른쪽에서 왼쪽";
                case 27: return null;
            }
            return string.Format("잘못된 값({0})", _order);
        }
        /// <summary>
        /// Current layouts get Korean labels, while the listed legacy layouts and any unlisted
        /// value fall back to the enum name; the mixed value yields null.
        /// </summary>
        internal static string GetLayout(PpSlideLayout _layout)
        {
            switch (_layout)
            {
                case PpSlideLayout.ppLayoutTitle: return "제목 슬라이드";
                case PpSlideLayout.ppLayoutTitleOnly: return "제목만";
                case PpSlideLayout.ppLayoutBlank: return "빈 화면";
                case PpSlideLayout.ppLayoutTwoObjects: return "콘텐츠 2개";
                case PpSlideLayout.ppLayoutSectionHeader: return "구역 머리글";
                case PpSlideLayout.ppLayoutComparison: return "비교";
                case PpSlideLayout.ppLayoutContentWithCaption: return "캡션 있는 콘텐츠";
                case PpSlideLayout.ppLayoutPictureWithCaption: return "캡션 있는 그림";
                case PpSlideLayout.ppLayoutVerticalText: return "제목 및 세로 텍스트";
                case PpSlideLayout.ppLayoutVerticalTitleAndText: return "세로 제목 및 텍스트";
                case PpSlideLayout.ppLayoutCustom: return "사용자 지정 레이아웃";
                case PpSlideLayout.ppLayoutText:
                case PpSlideLayout.ppLayoutTwoColumnText:
                case PpSlideLayout.ppLayoutTable:
                case PpSlideLayout.ppLayoutTextAndChart:
                case PpSlideLayout.ppLayoutChartAndText:
                case PpSlideLayout.ppLayoutOrgchart:
                case PpSlideLayout.ppLayoutChart:
                case PpSlideLayout.ppLayoutTextAndClipart:
                case PpSlideLayout.ppLayoutClipartAndText:
                case PpSlideLayout.ppLayoutTextAndObject:
                case PpSlideLayout.ppLayoutObjectAndText:
                case PpSlideLayout.ppLayoutLargeObject:
                case PpSlideLayout.ppLayoutObject:
                case PpSlideLayout.ppLayoutTextAndMediaClip:
                case PpSlideLayout.ppLayoutMediaClipAndText:
                case PpSlideLayout.ppLayoutObjectOverText:
                case PpSlideLayout.ppLayoutTextOverObject:
                case PpSlideLayout.ppLayoutTextAndTwoObjects:
                case PpSlideLayout.ppLayoutTwoObjectsAndText:
                case PpSlideLayout.ppLayoutTwoObjectsOverText:
                case PpSlideLayout.ppLayoutFourObjects:
                case PpSlideLayout.ppLayoutClipArtAndVerticalText:
                case PpSlideLayout.ppLayoutVerticalTitleAndTextOverChart:
                case PpSlideLayout.ppLayoutObjectAndTwoObjects:
                case PpSlideLayout.ppLayoutTwoObjectsAndObject:
                    return _layout.ToString();
                case PpSlideLayout.ppLayoutMixed: return null;
            }
            return _layout.ToString();
        }
        /// <summary>
        /// Returns a Korean sample pattern with zeros as placeholder digits; the three listed
        /// formats and unlisted values return the enum name, and the mixed value returns null.
        /// </summary>
        internal static string GetDateTimeFormat(PpDateTimeFormat _format)
        {
            switch (_format)
            {
                case PpDateTimeFormat.ppDateTimeMdyy: return "0000-00-00";
                case PpDateTimeFormat.ppDateTimeddddMMMMddyyyy: return "0000년 0월 0일 요일";
                case PpDateTimeFormat.ppDateTimedMMMMyyyy: return "0000년 0월 0일";
                case PpDateTimeFormat.ppDateTimedMMMyy: return "0000/0/0";
                case PpDateTimeFormat.ppDateTimeMMMMyy: return "0000년 0월";
                case PpDateTimeFormat.ppDateTimeMMddyyHmm: return "00년 0월 0일 0시 0분 0초";
                case PpDateTimeFormat.ppDateTimeMMddyyhmmAMPM: return "0000년 0월 0일 오전/오후 0시 0분";
                case PpDateTimeFormat.ppDateTimeHmm: return "00:00";
                case PpDateTimeFormat.ppDateTimehmmAMPM: return "오전/오후 0시 0분";
                case PpDateTimeFormat.ppDateTimeHmmss: return "00:00:00";
                case PpDateTimeFormat.ppDateTimehmmssAMPM: return "오전/오후 0시 0분 0초";
                case PpDateTimeFormat.ppDateTimeMMMMdyyyy:
                case PpDateTimeFormat.ppDateTimeMMyy:
                case PpDateTimeFormat.ppDateTimeFigureOut:
                    return _format.ToString();
                case PpDateTimeFormat.ppDateTimeFormatMixed: return null;
            }
            return _format.ToString();
        }
        /// <summary>
        /// Some ColorFormat objects throw NotImplementedException when ObjectThemeColor is read;
        /// the catch then builds the color from RGB alone and marks it as not a theme color.
        /// </summary>
        internal static MelvoVik.OfficeInterop.Color ColorFromColorFormat(MSOffice.ColorFormat _format)
        {
            try
            {
                return MelvoVik.OfficeInterop.Color.CreateFrom(_format.RGB, _format.ObjectThemeColor);
            }
            catch(System.NotImplementedException)
            {
                 return MelvoVik.OfficeInterop.Color.CreateFrom(_format.RGB, MsoThemeColorIndex.msoNotThemeColor);
            }
        }
        #endregion

        #region 액션 핸들러
        /// <summary>
        /// The one live instance, set at the end of a successful COM start and cleared by Disposing
        /// or Destroy; CurrentInstance exposes it to action classes.
        /// </summary>
        static PowerPoint Singleton = null;
        #endregion

        #region 채점모듈
        /// <summary>
        /// Builds the action from its bare class name inside MelvoVik.PPT2007.Action; an unknown
        /// name, a failing constructor or a type that is not IPPTAction all yield null instead of
        /// an exception.
        /// </summary>
        private static MelvoVik.PPT2007.Action.IPPTAction GetAction(string _action)
        {
            try
            {
                IPPTAction get_action = Activator.CreateInstance(Type.GetType("MelvoVik.PPT2007.Action." + _action)) as IPPTAction;
                return get_action;
            }
            catch
            {
                return null;
            }
        }

        public void OnBeginOnePass(CheckModel.CheckModel.Parameter _param)
        {
            if(_param == null) throw new ArgumentNullException("_param");

            string source = _param.GetProperty("Source") as string;
            if (source == null) throw new ArgumentException("인자에 정답 파일을 나타내는 'Source' 속성이 없습니다.");

            // Open throws if a presentation is still open, so the previous pass must have reached
            // its End call.
            Open(source);
            if(GatheringStarted != null) GatheringStarted(this, new System.EventArgs());
        }
        /// <summary>
        /// Closing before raising GatheringCompleted lets handlers work with the collected data
        /// while no presentation is held open.
        /// </summary>
        public void OnEndOnePass(CheckModel.DataFile _data)
        {
            Close();
            if (GatheringCompleted != null) GatheringCompleted(this, new DataEventArgs(_data));
        }
        public void OnBeginTwoPass(CheckModel.CheckModel.Parameter _param)
        {
            if (_param == null) throw new ArgumentNullException("_param");

            string target = _param.GetProperty("Target") as string;
            if (target == null) throw new ArgumentException("인자에 정답 파일을 나타내는 'Target' 속성이 없습니다.");

            Open(target);
            if (CheckStarted != null) CheckStarted(this, new System.EventArgs());
        }
        /// <summary>
        /// Mirrors OnEndOnePass for the checking pass, closing the target file before
        /// CheckCompleted is raised.
        /// </summary>
        public void OnEndTwoPass(CheckModel.ResultFile _result)
        {
            Close();
            if (CheckCompleted != null) CheckCompleted(this, new ResultEventArgs(_result));
        }
        public void OnError(string _json_error)
        {
            
        }
        public void OnBeginNode(CheckModel.CheckNode _node, float _progress)
        {            
            if(CheckNodeStarted != null) CheckNodeStarted(this, new CheckEventArgs(_node, _progress));
        }
        /// <summary>
        /// Both OnEndNode overloads raise CheckNodeCompleted with empty EventArgs; the data or
        /// result node is not passed on to handlers.
        /// </summary>
        public void OnEndNode(CheckModel.DataNode _data)
        {
            if(CheckNodeCompleted != null) CheckNodeCompleted(this, new EventArgs());
        }
        public void OnEndNode(CheckModel.ResultNode _result)
        {
            if (CheckNodeCompleted != null) CheckNodeCompleted(this, new EventArgs());
        }
        /// <summary>
        /// A name that cannot be resolved to an action throws here; on success the action's JSON
        /// output is returned and the result is always true.
        /// </summary>
        public bool Get(string _action, string _json_in_param, string _json_in_data, out string _json_out_data)
        {
            _json_out_data = null;
            IPPTAction get_action = GetAction(_action);
            if (get_action == null) throw new InvalidArgumentException("action", _action);
            
            _json_out_data = get_action.Get(this, _json_in_param, _json_in_data);
            return true;
        }
        public bool Run(string _action, string _json_in_params, string _json_in_data, out string _json_out_result)
        {
            _json_out_result = null;
            IPPTAction get_action = GetAction(_action);
            if (get_action == null) throw new InvalidArgumentException("action", _action);
            _json_out_result = get_action.Run(this, _json_in_params, _json_in_data);
            return true;
        }
        /// <summary>
        /// Unlike Get and Run, failures reported by the action as CheckInvalidException or
        /// CheckErrorException do not escape: their payload is serialized into the output and false
        /// is returned.
        /// </summary>
        public bool Check(string _action, string _json_in_params, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            try
            {
                IPPTAction get_action = GetAction(_action);
                if (get_action == null) throw new InvalidArgumentException("action", _action);
                return get_action.Check(this, _json_in_params, _json_in_data, _json_in_answer, out _json_out_result);
            }
            catch (CheckInvalidException _e)
            {
                _json_out_result = JsonConvert.SerializeObject(_e.Get);
            }
            catch (CheckErrorException _e)
            {
                _json_out_result = JsonConvert.SerializeObject(_e.Get);
            }
            return false;
        }
        #endregion

        #region IActionDelegate 멤버

        public event EventHandler GatheringStarted;
        public event EventHandler<DataEventArgs> GatheringCompleted;
        public event EventHandler CheckStarted;
        public event EventHandler<ResultEventArgs> CheckCompleted;
        public event EventHandler<CheckEventArgs> CheckNodeStarted;
        public event EventHandler CheckNodeCompleted;

        /// <summary>
        /// The machine acts as its own delegate, so event subscribers attach directly to this
        /// object.
        /// </summary>
        public IActionDelegate GetCheckMachine()
        {
            return this;
        }
        #endregion

        #region ICheckMachine 멤버

        /// <summary>
        /// Disposes whichever instance is registered in Singleton, which may not be the object this
        /// is called on.
        /// </summary>
        public void Destroy()
        {
            if (Singleton != null)
            {
                Singleton.Dispose();
                Singleton = null;
            }
        }

        #endregion

        public string GetSummary(string _filename)
        {
            StringBuilder result = new StringBuilder();
            // Opened before the try block, so a failure to open is thrown as is and not wrapped in
            // UnknownException.
            Open(_filename);
            try
            {
                // Each slide yields one line: its index followed by every shape's type name and
                // text, each shape ending with a comma, e.g. "1" then two shapes give "1" +
                // type1+text1 + "," + type2+text2 + ",".
                foreach (Slide slide in Slides)
                {
                    result.Append(slide.Index);
                    foreach(Shape shape in slide.Shapes) result.Append(GetShapeSummary(shape));
                    result.AppendLine();
                }
                Close();
            }
            catch (Exception ex)
            {
                // The presentation is closed on failure as well, so a later Open call is not
                // blocked by FileIsAlreadyOpenedException.
                Close();
                throw new UnknownException(ex);
            }

            return result.ToString();
        }

        private string GetShapeSummary(IShape _shape)
        {
            return _shape.ShapeType.ToString() + _shape.Text + ",";
        }

        /// <summary>
        /// Joins the application's version string and build number with a dot; reports a fixed text
        /// when no application is running.
        /// </summary>
        public string Version
        {
            get
            {
                if (Application == null)
                    return "No Application";
                return Application.Version + "." + Application.Build;
            }
        }

        /// <summary>
        /// Starts PowerPoint through its COM class ID and translates each listed COM start-up error
        /// code into a dedicated exception; other failures become UnknownException.
        /// </summary>
        public PowerPoint()
        {
            if (Singleton != null) throw new InstanceAlreadyCreatedException(Singleton);

            Version ver;

            try
            {
                Guid appGuid = new Guid(0x91493441, 0x5a91, 0x11cf, 0x87, 0x00, 0x00, 0xaa, 0x00, 0x60, 0x26, 0x3b); // {91493441-5A91-11CF-8700-00AA0060263B}
                Type comType = Type.GetTypeFromCLSID(appGuid);
                // CreateInstance starts a new PowerPoint COM server rather than attaching to a
                // running one.
                Application = (MSOffice.Application)Activator.CreateInstance(comType);
                if (Application == null) throw new NotInstalledException();

                // Registered only after the COM object exists, so a failed start leaves no
                // singleton behind.
                Singleton = this;
            }
            catch (COMException ex)
            {
                switch (ex.ErrorCode)
                {
                    case unchecked((int)0x80004023): throw new MSIErrorException();
                    case unchecked((int)0x8002801D): throw new LibraryNotRegisteredException();
                    case unchecked((int)0x80029C4A): throw new CantLoadLibraryException();
                    case unchecked((int)0x80040154): throw new NotRegisteredException();
                    case unchecked((int)0x80040155): throw new InterfaceNotRegisteredException();
                    case unchecked((int)0x80080005): throw new ServerExecutionFailureException();
                    case unchecked((int)0x800702E4): throw new ElevationRequiredException();
                    default: throw new UnknownException(ex);
                }
            }
            catch (Exception ex)
            {
                throw new UnknownException(ex);
            }

            // Runs after registration: if the version check throws, Singleton still refers to this
            // instance and the application stays referenced until it is disposed.
            ver = new Version(Application.Version);
            // E.g. with RequiredVersion 12.0.6425, an application reporting "12.0" with build 6300
            // passes the major check but raises BuildVersionWarningException, while a major
            // version of 11 raises TooLowVersionException.
            if (ver.Major < RequiredVersion.Major) throw new TooLowVersionException(this, ver, RequiredVersion);
            else if (ver.Major == RequiredVersion.Major && Convert.ToInt32(Application.Build) < RequiredVersion.Build) throw new BuildVersionWarningException(this, ver);
        }

        #region IDisposable 멤버
        /// <summary>
        /// The finalizer runs the same cleanup so the COM server is released even if Dispose was
        /// never called.
        /// </summary>
        ~PowerPoint()
        {
            Disposing();
        }
        public void Dispose()
        {
            Disposing();
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Releases the presentation before the application, since the presentation belongs to it,
        /// then unregisters this instance from Singleton.
        /// </summary>
        private void Disposing()
        {
            if (PPT != null)
            {
                PPT.Close();
                // FinalReleaseComObject drops every runtime reference count on the wrapper at once
                // rather than one.
                Marshal.FinalReleaseComObject(PPT);
                PPT = null;
            }
            if (Application != null)
            {
                Marshal.FinalReleaseComObject(Application);
                Application = null;
            }
            
            if(Singleton == this) Singleton = null;

            // Collecting and waiting for finalizers lets other runtime wrappers still holding COM
            // references go away, so the PowerPoint process can exit.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        #endregion

        public PageSetup PageSetup
        {
            get
            {
                if (PPT == null) return null;
                return new PageSetup(PPT.PageSetup);
            }
        }
        public Master SlideMaster
        {
            get
            {
                if(PPT == null) return null;
                return new Master(PPT.SlideMaster);
            }
        }
        /// <summary>
        /// Lazy iterator: the open presentation is checked when enumeration starts, and an empty
        /// sequence is produced when nothing is open.
        /// </summary>
        public IEnumerable<Slide> Slides
        {
            get
            {
                if(PPT != null)
                    foreach (MSOffice.Slide slide in PPT.Slides)
                        yield return new Slide(slide);
            }
        }

        /// <summary>
        /// Lets action classes reach the live machine without a reference being passed in.
        /// </summary>
        public static PowerPoint CurrentInstance
        {
            get
            {
                return PowerPoint.Singleton;
            }
        }

        #region 멤버 함수
        /// <summary>
        /// Only one presentation may be open at a time, and the file must exist before PowerPoint
        /// is asked to open it.
        /// </summary>
        public void Open(String _filename)
        {
            if (PPT != null) throw new FileIsAlreadyOpenedException(PPT.FullName);
            if (File.Exists(_filename) == false) throw new FileNotFoundException();

            try
            {
                // Opens the file not read-only, as a titled document and without a window, in the
                // order of the Presentations.Open parameters.
                PPT = Application.Presentations.Open(_filename, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
            }
            catch (COMException ex)
            {
                switch (ex.ErrorCode)
                {
                    // This code covers several failures, so the localized message text picks the
                    // case: a wrong-password message or an invalid-format message, otherwise an
                    // unknown error.
                    case unchecked((int)0x800A03EC):
                        if (ex.Message.Contains("암호가 잘못되었습니다.")) throw new InvalidPasswordException();
                        if (ex.Message.Contains("파일 형식이 잘못되었습니다.")) throw new InvalidFileFormatException(ex.Message, ex);
                        throw new UnknownException(ex);
                    case unchecked((int)0x80004005):
                        throw new InvalidFileFormatException(ex.Message, ex);
                    default: throw new UnknownException(ex);
                }
            }
            catch (Exception ex)
            {
                throw new UnknownException(ex);
            }
        }
        /// <summary>
        /// Does nothing when no presentation is open, so it is safe to call twice, as GetSummary
        /// and the End pass methods can.
        /// </summary>
        public void Close()
        {
            if (PPT == null) return;

            PPT.Close();
            Marshal.FinalReleaseComObject(PPT);
            PPT = null;

            // Forces release of wrappers left behind by enumerating slides and shapes, as in
            // Disposing.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        /// <summary>
        /// Slide indexes are 1-based, as in the PowerPoint object model; an index outside 1..Count
        /// returns null instead of throwing.
        /// </summary>
        public Slide GetSlide(int _index)
        {
            if (_index < 1 || _index > PPT.Slides.Count) return null;
            return new Slide(PPT.Slides[_index]);
        }

        #endregion

        #region 점수계산
        /// <summary>
        /// Tags are tested in a fixed order and the first match decides; the score is ScoreLimit
        /// minus the penalty, floored at zero, e.g. limit 10 with penalty 15 gives 0. A node with
        /// none of these tags scores 0.
        /// </summary>
        public int CalculateScore(ResultNode _node)
        {
            if (_node.Reference.HasTag("ITQPPT_CHART_SERIES_DATA"))
            {
                string converted;
                int fault = CALC_ITQPPT_CHART_SERIES_DATA(_node.Results, out converted);
                // For chart-series and table-text nodes the raw results are replaced by the merged
                // list, or cleared if it has no data.
                _node.ClearResults();
                if (converted != null) _node.AddResult(converted);
                return Math.Max(_node.Reference.ScoreLimit - fault, 0);
            }
            if (_node.Reference.HasTag("ITQPPT_TABLE_TEXT"))
            {
                string converted;
                int fault = CALC_ITQPPT_TABLE_TEXT(_node.Results, out converted);
                _node.ClearResults();
                if (converted != null) _node.AddResult(converted);
                return Math.Max(_node.Reference.ScoreLimit - fault, 0);
            }
            if(_node.Reference.HasTag("ITQPPT_TEXT"))
            {
                string converted;
                int fault = CALC_ITQPPT_TEXT(_node.Results, out converted);
                return Math.Max(_node.Reference.ScoreLimit - fault, 0);
            }
            if(_node.Reference.HasTag("ITQPPT_SCORE_PER_SHAPE"))
            {
                string converted;
                int fault = CALC_ITQPPT_SCORE_PER_SHAPE(_node.Results, out converted);
                return Math.Max(_node.Reference.ScoreLimit - fault, 0);
            }
            if (_node.Reference.HasTag("ITQPPT_GROUP_SHAPES"))
            {
                string converted;
                int fault = CALC_ITQPPT_GROUP_SHAPES(_node.Results, out converted);
                return Math.Max(_node.Reference.ScoreLimit - fault, 0);
            }
            return 0;
        }
        /// <summary>
        /// Merges every entry's direct results and all items of its children into one list; each
        /// item counts once, and every two items, rounded up, cost 5 points, e.g. 3 items give
        /// ceil(1.5)*5 = 10.
        /// </summary>
        private int CALC_ITQPPT_CHART_SERIES_DATA(IEnumerable<string> _results, out string _converted)
        {
            CheckList list = new CheckList(null);
            int count = 0;
            foreach (string item in _results)
            {
                CheckList next = CheckList.FromJSON(item);

                if (next.HasResult)
                {
                    foreach (CheckList.Item r in next.Results) list.Add(r.Name, r.Source, r.Target, r.Reason);
                    count += next.CountOfResult;
                }
                if (next.HasChild)
                {
                    foreach (CheckList child in next.Children)
                    {
                        foreach (CheckList.Item r in child.AllItems)
                        {
                            list.Add(r.Name, r.Source, r.Target, r.Reason);
                            count++;
                        }
                    }
                }
            }
            _converted = list.HasData ? JsonConvert.SerializeObject(list) : null;
            return (int)(Math.Ceiling(count / 2.0f) * 5);
        }
        /// <summary>
        /// Only the first entry that has results is used, and only its first result item, whose
        /// source and target hold "address：value" pairs separated by full-width commas.
        /// </summary>
        private int CALC_ITQPPT_TABLE_TEXT(IEnumerable<string> _results, out string _converted)
        {
            CheckList list = new CheckList(null);

            foreach (string item in _results)
            {
                CheckList next = CheckList.FromJSON(item);
                if (next.HasResult)
                {
                    CheckList.Item summary = next.Results[0];

                    string source = summary.Source as string;
                    string target = summary.Target as string;

                    char[] splitter = { '，' };
                    string[] answer = source.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    List<string> compare = target.Split(splitter, StringSplitOptions.RemoveEmptyEntries).ToList<string>();

                    foreach (string a in answer)
                    {
                        string[] aa = a.Split(new char[] { '：' });
                        string address = aa[0];
                        // The value is everything after the first full-width colon, so a value
                        // that itself contains a colon stays whole; "A1：" or "A1" alone gives an
                        // empty value.
                        string value = a.Length > address.Length + 1 ? a.Substring(address.Length + 1) : string.Empty;
                        // The first target pair with the same address is taken; a missing address
                        // is recorded with a null target.
                        string find = compare.Find((string _item) =>
                        {
                            return _item.StartsWith(address + "：");
                        });
                        if (find == null)
                        {
                            list.Add(address, value, null, "정답과 다릅니다.");
                            continue;
                        }

                        // Removing the matched pair keeps a repeated address in the answer from
                        // matching the same target pair twice; target pairs never matched add no
                        // penalty.
                        compare.Remove(find);

                        string[] bb = find.Split(new char[] { '：' });
                        string find_value = find.Length > bb[0].Length + 1 ? find.Substring(bb[0].Length + 1) : string.Empty;

                        if (value != find_value)
                        {
                            list.Add(address, value, find_value, "정답과 다릅니다.", true);
                        }
                    }
                    _converted = JsonConvert.SerializeObject(list);
                    // Penalty grows with the number of mismatches: 0 gives 0, 1 to 5 give 5, and
                    // above that ceil((count-3)/2)*5, e.g. 8 gives ceil(2.5)*5 = 15.
                    int count = list.CountOfResult;
                    if (count == 0) return 0;
                    else if (count <= 5) return 5;
                    else return (int)(Math.Ceiling((count - 3) / 2.0f) * 5);
                }
            }
            _converted = null;
            return 0;
        }
        /// <summary>
        /// Adds up the result counts of every entry, leaving the node's results untouched; every
        /// two results, rounded up, cost 5 points, e.g. 5 give ceil(2.5)*5 = 15.
        /// </summary>
        private int CALC_ITQPPT_TEXT(IEnumerable<string> _results, out string _converted)
        {
            int count = 0;
            foreach (string item in _results)
            {
                CheckList next = CheckList.FromJSON(item);
                count += next.CountOfResult;
            }
            _converted = null;
            return (int)(Math.Ceiling(count / 2.0f) * 5);
        }
        /// <summary>
        /// Each result and each child list costs 10 points, e.g. one result and two children give
        /// 30.
        /// </summary>
        private int CALC_ITQPPT_SCORE_PER_SHAPE(IEnumerable<string> _results, out string _converted)
        {
            int count = 0;
            foreach (string item in _results)
            {
                CheckList next = CheckList.FromJSON(item);
                count = (next.CountOfResult + next.CountOfChildren) * 10;
            }
            _converted = null;
            return count;
        }
        /// <summary>
        /// Each direct result costs 10 points and each child list that holds any data adds 5, e.g.
        /// 2 results and 3 children of which 2 hold data give 20 + 10 = 30.
        /// </summary>
        private int CALC_ITQPPT_GROUP_SHAPES(IEnumerable<string> _results, out string _converted)
        {
            int count = 0;
            foreach (string item in _results)
            {
                CheckList next = CheckList.FromJSON(item);
                if (next.HasResult)
                    count = next.CountOfResult * 10;
                if (next.HasChild)
                {
                    int child_count = 0;
                    foreach (CheckList list in next.Children)
                    {
                        if (list.HasData)
                            child_count += 5;
                    }
                    count += child_count;
                }
            }
            _converted = null;
            return count;
        }
        #endregion
    }
}
