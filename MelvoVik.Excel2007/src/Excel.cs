/*
 * Wraps one hidden Excel COM application, held in a static singleton, and at most one open
 * workbook at a time. Clients drive grading through the delegate callbacks: the first pass opens
 * the 'Source' file and raises gathering events, the second opens the 'Target' file and raises
 * check events, and each pass closes its workbook when it ends. Between them, action classes found
 * by name do the per-node work through Get, Run and Check, reading the workbook through the
 * worksheet, name and chart accessors. Open must come before those accessors, which give null or
 * an empty sequence while no workbook is open. Static helpers turn Excel enums and format codes
 * into Korean labels and shift formulas through the singleton's application.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using System.Text;

using Microsoft.CSharp.RuntimeBinder;

using Microsoft.Win32;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;

using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;
using MelvoVik.Excel2007.Action;

using Newtonsoft.Json;

using _Excel = Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    public class Excel : IDisposable, CheckModel.IActionDelegate, CheckModel.ICheckMachine
    {
        /// <summary>
        /// Set once the constructor has created the COM application, and cleared by Disposing. A
        /// second constructor call throws while it is set, and the static ConvertFormula reaches
        /// the application through it.
        /// </summary>
        static private Excel Singleton = default(Excel);

        /// <summary>
        /// Each event below is raised only after a null check, so having no subscribers is allowed.
        /// </summary>
        public event EventHandler GatheringStarted;
        public event EventHandler<DataEventArgs> GatheringCompleted;
        public event EventHandler CheckStarted;
        public event EventHandler<ResultEventArgs> CheckCompleted;
        public event EventHandler<CheckEventArgs> CheckNodeStarted;
        public event EventHandler CheckNodeCompleted;

        /// <summary>
        /// The action name is resolved to a type in the MelvoVik.Excel2007.Action namespace. Any
        /// failure, including a name that does not resolve, gives null, and the callers turn null
        /// into InvalidArgumentException.
        /// </summary>
        private static IExcelAction GetAction(string _action)
        {
            try
            {
                var action = Activator.CreateInstance(Type.GetType("MelvoVik.Excel2007.Action." + _action)) as IExcelAction;
                return action;
            }
            catch { return null; }
        }

        #region for Client...

        public const string PROGRAM = "Microsoft.Office.Excel";

        public CheckModel.IActionDelegate GetCheckMachine() { return this; }

        /// <summary>
        /// Reads the whole file as text, one line per worksheet: the sheet name, then each non-null
        /// value in the used range followed by a comma. Errors from Open itself are raised
        /// directly, but a failure while reading closes the workbook and is wrapped in
        /// UnknownException.
        /// </summary>
        public string GetSummary(string _filename)
        {
            StringBuilder sb = new StringBuilder();
            Open(_filename);

            try
            {
                foreach(var worksheet in Worksheets)
                {
                    sb.Append(worksheet.Name);
                    foreach(var cell in worksheet.GetCellByRange("USED"))
                    {
                        object value = cell.Value;
                        if(value == null) continue;

                        // If a value cannot be appended, "(error)," takes its place and the rest
                        // of the sheet is still read.
                        try { sb.Append(value + ","); }
                        catch(Exception) { sb.Append("(error),"); }
                    }
                    sb.AppendLine();
                }

                // Close runs here and again in the catch block, so the workbook is released on
                // both paths.
                Close();
            }
            catch(Exception e)
            {
                Close();
                throw new UnknownException(e);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Disposes and clears whichever instance is the singleton, which need not be this object.
        /// </summary>
        public void Destroy() { if(Singleton != null) { Singleton.Dispose(); Singleton = null; } }

        /// <summary>
        /// Starts the first pass. The file comes from the 'Source' property, and the workbook stays
        /// open until OnEndOnePass closes it. Open throws if a workbook is still open, so two
        /// passes cannot overlap.
        /// </summary>
        public void OnBeginOnePass(CheckModel.CheckModel.Parameter _param) {
            if(_param == null) throw new ArgumentNullException("_param");
            var filename = _param.GetProperty("Source") as string;
            if(filename == null) throw new ArgumentException(@"인자에 정답 파일을 나타내는 'Source' 속성이 없습니다.");

            Open(filename);
            if(GatheringStarted != null) GatheringStarted(this, new EventArgs());
        }

        /// <summary>
        /// Closes the workbook before GatheringCompleted is raised, so handlers see no open
        /// workbook.
        /// </summary>
        public void OnEndOnePass(DataFile _data)
        {
            Close();
            if(GatheringCompleted != null) GatheringCompleted(this, new DataEventArgs(_data));
        }

        /// <summary>
        /// Starts the second pass on the file named by the 'Target' property; it mirrors
        /// OnBeginOnePass.
        /// </summary>
        public void OnBeginTwoPass(CheckModel.CheckModel.Parameter _param) {
            if(_param == null) throw new ArgumentNullException("_param");
            var filename = _param.GetProperty("Target") as string;
            if(filename == null) throw new ArgumentException(@"인자에 정답 파일을 나타내는 'Target' 속성이 없습니다.");

            Open(filename);
            if(CheckStarted != null) CheckStarted(this, new EventArgs());
        }

        public void OnEndTwoPass(ResultFile _result)
        {
            Close();
            if(CheckCompleted != null) CheckCompleted(this, new ResultEventArgs(_result));
        }

        public void OnError(string _json_error)
        {
        }

        /// <summary>
        /// Only passes the node and progress on to subscribers; the workbook is not touched.
        /// </summary>
        public void OnBeginNode(CheckNode _node, float _progress)
        {
            if(CheckNodeStarted != null) CheckNodeStarted(this, new CheckEventArgs(_node, _progress));
        }

        public void OnEndNode(DataNode _data)
        {
            if(CheckNodeCompleted != null) CheckNodeCompleted(this, new EventArgs());
        }

        public void OnEndNode(ResultNode _result)
        {
            if(CheckNodeCompleted != null) CheckNodeCompleted(this, new EventArgs());
        }

        /// <summary>
        /// Scores only nodes tagged "ITQ 엑셀 입력" and gives 0 for any other node. Every entry in
        /// every result list counts once, and each started group of three costs 5 points. For
        /// example, 4 entries give Ceiling(4/3) = 2, so 10 points are taken off: a ScoreLimit of
        /// 100 gives 90, and no entries give the full limit.
        /// </summary>
        public int CalculateScore(ResultNode _node)
        {
            if(_node.Reference.HasTag("ITQ 엑셀 입력"))
            {
                int count = 0;
                foreach(var item in _node.Results)
                {
                    var list = CheckList.FromJSON(item);
                    foreach(var content in list.Results)
                        ++count;
                }

                return (int)(_node.Reference.ScoreLimit - (Math.Ceiling(count / 3d) * 5));
            }

            return 0;
        }

        /// <summary>
        /// Get and Run differ only in the action method they call. A name that does not resolve
        /// throws InvalidArgumentException, and otherwise they return true with the action's JSON
        /// output.
        /// </summary>
        public bool Get(string _action, string _json_in_param, string _json_in_data,
            out string _json_out_data)
        {
            _json_out_data = null;

            var action = GetAction(_action);
            if(action == null)
                throw new InvalidArgumentException("action", _action);

            _json_out_data = action.Get(this, _json_in_param, _json_in_data);
            return true;
        }

        public bool Run(string _action, string _json_in_params, string _json_in_data,
            out string _json_out_result)
        {
            _json_out_result = null;

            var action = GetAction(_action);
            if(action == null)
                throw new InvalidArgumentException("action", _action);

            _json_out_result = action.Run(this, _json_in_params, _json_in_data);
            return true;
        }

        /// <summary>
        /// Action failures of the two check exception types become a JSON result and a false
        /// return. A name that does not resolve still throws InvalidArgumentException to the
        /// caller. When the action completes, its own return value is passed through.
        /// </summary>
        public bool Check(string _action, string _json_in_params, string _json_in_data, string _json_in_answer,
            out string _json_out_result)
        {
            _json_out_result = null;
            IExcelAction action;
            try
            {
                action = GetAction(_action);
                if(action == null)
                    throw new InvalidArgumentException("action", _action);

                return action.Check(this, _json_in_params, _json_in_data, _json_in_answer,
                    out _json_out_result);
            }
            catch (CheckInvalidException e)
            {
                _json_out_result = JsonConvert.SerializeObject(e.Get);
            }
            catch (CheckErrorException e)
            {
                _json_out_result = JsonConvert.SerializeObject(e.Get);
            }
            return false;
        }

        #endregion

        /// <summary>
        /// The {0} placeholder takes Application.Version, so the key depends on the installed
        /// version, for example Software\Microsoft\Office\12.0\Excel\Security for "12.0".
        /// </summary>
        const string SECURITY_REGISTRY_KEY = "Software\\Microsoft\\Office\\{0}\\Excel\\Security";
        const string SECURITY_VBAWARNINGS = "VBAWarnings";
        const string SECURITY_ACCESSVBOM = "AccessVBOM";

        /// <summary>
        /// The minimum major version and build; the constructor compares the build against
        /// Application.Build.
        /// </summary>
        private Version RequiredVersion = new Version(12, 0, 6425);
        private _Application Application = null;
        private _Workbook Workbook = null;

        /// <summary>
        /// Creates the hidden application and checks its version. The singleton is set before the
        /// version checks, so a version exception still leaves a live instance, which the exception
        /// receives as 'this'. COM error codes are mapped to specific exceptions, and any other
        /// failure becomes UnknownException.
        /// </summary>
        public Excel()
        {
            if(Singleton != null) throw new InstanceAlreadyCreatedException(Singleton);

            Version applicationVersion;

            try
            {
                // Creates the application from a fixed COM class id rather than a ProgID.
                Application = (_Application)Activator.CreateInstance(
                    Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                if(Application == null) throw new NotInstalledException();

                Singleton = this;
            }
            catch(System.Runtime.InteropServices.COMException e)
            {
                switch((uint)e.ErrorCode)
                {
                    case 0x80004023: throw new MSIErrorException();
                    case 0x8002801D: throw new LibraryNotRegisteredException();
                    case 0x80029C4A: throw new CantLoadLibraryException();
                    case 0x80040154: throw new NotRegisteredException();
                    case 0x80040155: throw new InterfaceNotRegisteredException();
                    case 0x80080005: throw new ServerExecutionFailureException();
                    case 0x800702E4: throw new ElevationRequiredException();
                    default: throw new UnknownException(e);
                }
            }
            catch(Exception e) { throw new UnknownException(e); }

            Application.Visible = false;
            applicationVersion = new Version(Application.Version);
            // A major version below 12 is refused outright. With major 12, a build below 6425
            // raises a warning exception instead, so 12.0 build 6300 warns while 14.0 passes
            // whatever its build.
            if(applicationVersion.Major < RequiredVersion.Major)
                throw new TooLowVersionException(this, applicationVersion, RequiredVersion);
            if(applicationVersion.Major == RequiredVersion.Major &&
                Application.Build < RequiredVersion.Build)
                throw new BuildVersionWarningException(this, applicationVersion);
        }

        /// <summary>
        /// Joins the version and build numbers, for example "12.0" and 6425 give "12.0.6425".
        /// </summary>
        public string Version {
            get
            {
                if(Application == null) return "No Application";
                return Application.Version + "." + Application.Build;
            }
        }

        /// <summary>
        /// Gives the window handle of the application, or 0 after disposal.
        /// </summary>
        public int Handle {
            get
            {
                if(Application == null) return 0;
                return Application.Hwnd;
            }
        }

        /// <summary>
        /// The finalizer and Dispose share Disposing, which can run twice because it nulls each
        /// field after releasing it.
        /// </summary>
        ~Excel() { Disposing(); }

        public void Dispose() { Disposing(); GC.SuppressFinalize(this); }

        /// <summary>
        /// Closes any open workbook without saving, fully releases the COM references, and clears
        /// the singleton only when it points to this instance. The forced collection and wait for
        /// finalizers are there so that runtime wrappers still holding the COM objects are
        /// released.
        /// </summary>
        void Disposing()
        {
            if(Workbook != null)
            {
                Workbook.Close(false, Type.Missing, Type.Missing);
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(Workbook);
                Workbook = null;
            }

            if(Application != null)
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(Application);
                Application = null;
            }

            if(Singleton == this) Singleton = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Only one workbook may be open at once, and a missing file throws FileNotFoundException
        /// before Excel is called. A null password is passed as an empty string.
        /// </summary>
        public void Open(string _filename, string _password = null)
        {
            if(Workbook != null) throw new FileIsAlreadyOpenedException(Workbook.FullName);
            if(!System.IO.File.Exists(_filename)) throw new System.IO.FileNotFoundException();

            try
            {
                // The full path is passed, so the result does not depend on how Excel would
                // resolve a relative path.
                Workbook = Application.Workbooks.Open(
                    Filename: System.IO.Path.GetFullPath(_filename),
                    Password: _password == null ? string.Empty : _password);
            }
            catch(System.Runtime.InteropServices.COMException e)
            {
                switch((uint)e.ErrorCode)
                {
                    // This single COM code covers several failures, so the cause is told apart by
                    // matching Korean message text. Any message that matches neither becomes
                    // UnknownException.
                    case 0x800A03EC:
                        if(e.Message.Contains(@"암호가 잘못되었습니다."))
                            throw new InvalidPasswordException();
                        else if(e.Message.Contains(@"파일 형식이 잘못되었습니다."))
                            throw new InvalidFileFormatException();
                        else
                            throw new UnknownException(e);

                    default: throw new UnknownException(e);
                }
            }
            catch(Exception e) { throw new UnknownException(e); }
        }

        /// <summary>
        /// Safe to call with nothing open. Like Disposing, it closes without saving and forces a
        /// collection to release the COM workbook.
        /// </summary>
        public void Close()
        {
            if(Workbook == null) return;

            Workbook.Close(SaveChanges: false);
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(Workbook);
            Workbook = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Looks the sheet up by name in the workbook's collection. The COM error for an unknown
        /// name becomes InvalidIndexException.
        /// </summary>
        public Worksheet GetWorksheet(string _sheet)
        {
            if(Workbook == null) return null;

            try
            {
                var result = new Worksheet((dynamic)Workbook.Worksheets[_sheet]);
                return result;
            }
            catch(System.Runtime.InteropServices.COMException e)
            {
                switch((uint)e.ErrorCode)
                {
                    case 0x8002000B: throw new InvalidIndexException(_sheet);
                    default: throw new UnknownException(e);
                }
            }
            catch(Exception e) { throw new UnknownException(e); }
        }

        /// <summary>
        /// The same lookup by position, using the index as the Excel collection expects it, which
        /// is 1-based.
        /// </summary>
        public Worksheet GetWorksheet(int _index)
        {
            if(Workbook == null) return null;

            try
            {
                var result = new Worksheet((dynamic)Workbook.Worksheets[_index]);
                return result;
            }
            catch(System.Runtime.InteropServices.COMException e)
            {
                switch((uint)e.ErrorCode)
                {
                    case 0x8002000B: throw new InvalidIndexException(_index.ToString());
                    default: throw new UnknownException(e);
                }
            }
            catch(Exception e) { throw new UnknownException(e); }
        }

        /// <summary>
        /// An iterator, so the open-workbook check runs when enumeration starts, not when the
        /// property is read. Each sheet is wrapped in a new Worksheet.
        /// </summary>
        public IEnumerable<Worksheet> Worksheets
        {
            get
            {
                if(Workbook == null) yield break;
                foreach(_Excel.Worksheet worksheet in Workbook.Worksheets)
                    yield return new Worksheet(worksheet);
            }
        }

        /// <summary>
        /// Yields only visible defined names; hidden ones are skipped here and in GetName.
        /// </summary>
        public IEnumerable<Name> GetNames()
        {
            if(Workbook == null) yield break;
            foreach(Microsoft.Office.Interop.Excel.Name name in Workbook.Names)
            {
                if(!name.Visible) continue;

                yield return new Name(name);
            }
        }

        /// <summary>
        /// Matches a workbook-level name or a sheet-scoped one. For _sheet "Sheet1" and _name
        /// "Total", both "Total" and "Sheet1!Total" match, and the first visible match in
        /// collection order is returned.
        /// </summary>
        public Name GetName(string _sheet, string _name)
        {
            if(Workbook == null) return null;
            foreach(Microsoft.Office.Interop.Excel.Name name in Workbook.Names)
            {
                if(!name.Visible) continue;

                if(name.Name == _name ||
                    name.Name == _sheet + "!" + _name) return new Name(name);
            }

            return null;
        }

        /// <summary>
        /// Covers chart sheets only; charts embedded in worksheets are not in Workbook.Charts.
        /// </summary>
        public IEnumerable<Chart> GetCharts()
        {
            if(Workbook == null) yield break;

            foreach(_Excel.Chart chart in Workbook.Charts)
                yield return new Chart(chart);
        }

        public Chart GetChart(string _name)
        {
            if(Workbook == null) return null;

            foreach(_Excel.Chart chart in Workbook.Charts)
            {
                if(chart.Name == _name) return new Chart(chart);
            }

            return null;
        }

        /// <summary>
        /// Returns the first chart sheet if there is one. Otherwise it returns the first embedded
        /// chart of the first worksheet, in sheet order, that has any. Null means the workbook has
        /// neither.
        /// </summary>
        public Chart FindChartInWorkbook()
        {
            if(Workbook == null) return null;

            foreach(_Excel.Chart chart in Workbook.Charts)
                return new Chart(chart);

            foreach(_Excel.Worksheet worksheet in Workbook.Worksheets)
            {
                foreach(dynamic chartObject in worksheet.ChartObjects())
                {
                    _Excel.ChartObject temp = (_Excel.ChartObject)chartObject;
                    return new Chart(temp.Chart);
                }
            }

            return null;
        }

        /// <summary>
        /// True only when both VBAWarnings and AccessVBOM exist and equal 1. A missing key is
        /// created empty and gives false, as does a missing value.
        /// </summary>
        public bool IsMacroEnabled()
        {
            string registrySubKey = string.Format(SECURITY_REGISTRY_KEY, Application.Version);
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(registrySubKey);

            try
            {
                if(registryKey == null)
                {
                    registryKey = Registry.CurrentUser.CreateSubKey(registrySubKey);
                    throw new Exception();
                }

                var valueVBAWarnings = registryKey.GetValue(SECURITY_VBAWARNINGS);
                if(valueVBAWarnings == null) throw new Exception();
                var valueAccessVBOM = registryKey.GetValue(SECURITY_ACCESSVBOM);
                if(valueAccessVBOM == null) throw new Exception();

                var vbaWarnings = Convert.ToUInt32(valueVBAWarnings);
                var accessVBOM = Convert.ToUInt32(valueAccessVBOM);
                registryKey.Close();
                return vbaWarnings == 1 && accessVBOM == 1;
            }
            catch(Exception) { registryKey.Close(); }

            return false;
        }

        /// <summary>
        /// Writes both values as DWORD 1, the exact pair IsMacroEnabled tests for. The key is
        /// opened for writing, so it must already exist.
        /// </summary>
        public void EnableMacro()
        {
            string registrySubKey = string.Format(SECURITY_REGISTRY_KEY, Application.Version);
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(registrySubKey, true);

            registryKey.SetValue(SECURITY_VBAWARNINGS, 1, RegistryValueKind.DWord);
            registryKey.SetValue(SECURITY_ACCESSVBOM, 1, RegistryValueKind.DWord);
            registryKey.Close();
        }

        /// <summary>
        /// Maps a few exact format codes to Korean category names, and returns any other code
        /// unchanged. The three accounting codes all map to the same label.
        /// </summary>
        internal static string NumberFormat(string _value)
        {
            switch(_value)
            {
                case @"General": return @"일반"; // 일반
                case @"0_);[Red](0)": return @"숫자"; // 숫자
                case @"$#,##0_);[Red]($#,##0)": return @"통화"; // 통화
                case @"_($* #,##0_);_($* (#,##0);_($* ""-""_);_(@_)": // 회계
                case @"_-$* #,##0_-;-$* #,##0_-;_-$* ""-""_-;_-@_-": // 회계
                case @"_-[$₩-412]* #,##0_-;-[$₩-412]* #,##0_-;_-[$₩-412]* ""-""??_-;_-@_-":
                    return @"회계";
                case @"m/d/yyyy": return @"간단한 날짜"; // 간단한 날짜
                case @"[$-F800]dddd, mmmm dd, yyyy": return @"자세한 날짜"; // 자세한 날짜
                case @"[$-F400]h:mm:ss AM/PM": return @"시간"; // 시간
                case @"0%": return @"백분율"; // 백분율
                case @"# ?/?": return @"분수"; // 분수
                case @"0.E+00": return @"지수"; // 지수
                case @"@": return @"텍스트"; // 텍스트
                default: return _value;
            }
        }

        /// <summary>
        /// Values outside the listed cases come back as a labelled string that contains the raw
        /// value.
        /// </summary>
        internal static string GetHorizontalAlignment(XlHAlign _halign)
        {
            switch(_halign)
            {
                case XlHAlign.xlHAlignGeneral: return "일반";
                case XlHAlign.xlHAlignLeft: return "왼쪽";
                case XlHAlign.xlHAlignCenter: return "가운데";
                case XlHAlign.xlHAlignRight: return "오른쪽";
                case XlHAlign.xlHAlignJustify: return "양쪽 맞춤";
                case XlHAlign.xlHAlignDistributed: return "균등 분할";
                case XlHAlign.xlHAlignFill: return "가로 채우기";
                case XlHAlign.xlHAlignCenterAcrossSelection: return "선택 영역의 가운데";
                default: return string.Format(@"잘못된 값({0})", _halign);
            }
        }

        internal static string GetVerticalAlignment(XlVAlign _valign)
        {
            switch(_valign)
            {
                case XlVAlign.xlVAlignTop: return "위쪽";
                case XlVAlign.xlVAlignCenter: return "가운데";
                case XlVAlign.xlVAlignBottom: return "아래쪽";
                case XlVAlign.xlVAlignJustify: return "양쪽 맞춤";
                case XlVAlign.xlVAlignDistributed: return "균등 분할";
                default: return string.Format(@"잘못된 값({0})", _valign);
            }
        }

        /// <summary>
        /// Takes a raw int rather than an enum. Value 27 gives null, and unlisted values are
        /// returned as a labelled string.
        /// </summary>
        internal static string GetReadingOrder(int _order)
        {
            switch(_order)
            {
                case -5002: return "텍스트 방향대로";
                case -5003: return "왼쪽에서 오른쪽";
                case -5004: return "오른쪽에서 왼쪽";
                case 27: return null;
                default: return string.Format(@"잘못된 값({0})", _order);
            }
        }

        /// <summary>
        /// Named orientations get labels, and any other value is read as degrees. For example, 45
        /// has no enum name, so it converts to "45" and becomes "45도".
        /// </summary>
        internal static string GetTextOrientation(XlOrientation _orientation)
        {
            switch(_orientation)
            {
                case XlOrientation.xlHorizontal: return "가로";
                case XlOrientation.xlVertical: return "세로";
                case XlOrientation.xlUpward: return "90도";
                case XlOrientation.xlDownward: return "-90도";
                default: return Convert.ToString(_orientation) + "도";
            }
        }

        /// <summary>
        /// Goes by the style's built-in name, so only those six names are translated and any other
        /// name is returned as it is.
        /// </summary>
        internal static string Style(_Excel.Style _style)
        {
            switch(_style._Default)
            {
                case "Normal": return "표준";
                case "Percent": return "백분율";
                case "Comma": return "쉼표";
                case "Comma [0]": return "쉼표 [0]";
                case "Currency": return "통화";
                case "Currency [0]": return "통화 [0]";
                default: return _style._Default;
            }
        }

        /// <summary>
        /// Converts the formula to R1C1 relative to _base, then back to A1 relative to _target, so
        /// relative references move as if the formula were copied. For example, "=A1" with base B2
        /// becomes "=R[-1]C[-1]", which gives "=B2" at target C3. Absolute references stay the
        /// same.
        /// </summary>
        internal static string ConvertFormula(string _formula, _Excel.Range _base, _Excel.Range _target)
        {
            string convertStep1 = Singleton.Application.ConvertFormula(_formula,
                XlReferenceStyle.xlA1, XlReferenceStyle.xlR1C1, Type.Missing, _base);
            string convertStep2 = Singleton.Application.ConvertFormula(convertStep1,
                XlReferenceStyle.xlR1C1, XlReferenceStyle.xlA1, Type.Missing, _target);
            return convertStep2;
        }

        /// <summary>
        /// Swaps the dark and light entries for the first two theme colors; all other values are
        /// cast across by their numeric value.
        /// </summary>
        internal static MsoThemeColorIndex ConvertThemeTo(XlThemeColor _xlTheme)
        {
            switch((XlThemeColor)_xlTheme)
            {
                case XlThemeColor.xlThemeColorDark1:
                    return MsoThemeColorIndex.msoThemeColorLight1;
                case XlThemeColor.xlThemeColorDark2:
                    return MsoThemeColorIndex.msoThemeColorLight2;
                case XlThemeColor.xlThemeColorLight1:
                    return MsoThemeColorIndex.msoThemeColorDark1;
                case XlThemeColor.xlThemeColorLight2:
                    return MsoThemeColorIndex.msoThemeColorDark2;
                default:
                    return (MsoThemeColorIndex)_xlTheme;
            }
        }

        /// <summary>
        /// When reading ObjectThemeColor throws NotImplementedException, the color is built again
        /// from its RGB value alone with msoNotThemeColor.
        /// </summary>
        internal static Color ColorFromColorFormat(_Excel.ColorFormat _format)
        {
            try
            {
                return Color.CreateFrom(_format.RGB, _format.ObjectThemeColor);
            }
            catch(NotImplementedException)
            {
                return Color.CreateFrom(_format.RGB, MsoThemeColorIndex.msoNotThemeColor);
            }
        }
    }
}
