/*
 * Wraps one Excel interop worksheet and exposes its properties, cells, ranges, shapes, conditional
 * formats, names, hyperlinks, tables, charts, pivot tables, scenarios and autofilter as library
 * wrapper objects. An instance works in one of two modes. When it holds a live COM reference, from
 * the internal constructor, getters read from Excel. When it holds none, from the public
 * constructor or after disposal, getters fall back to stored values from GetProperty and the other
 * methods return null or an empty sequence. Most accessors call Activate before touching the
 * sheet, and the enumerators wrap each interop item lazily as the caller iterates.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MelvoVik.Excel2007
{
	public class Worksheet : Jsonable, IDisposable, CheckModel.IPropertyProvider
	{
		public Worksheet() {
		}

		/// <summary>
		/// The wrapper takes a non-null sheet from inside the library, and the null check stops it
		/// from silently falling into detached mode.
		/// </summary>
		internal Worksheet(Microsoft.Office.Interop.Excel.Worksheet _sheet) {
			if (_sheet == null) throw new ArgumentNullException("_sheet");
			Reference = _sheet;
		}

		/// <summary>
		/// A null value here is the detached state that every getter and method tests first.
		/// </summary>
		private Microsoft.Office.Interop.Excel.Worksheet Reference = null;

		~Worksheet() {
			Disposing();
		}

		public void Dispose() {
			Disposing();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Setting Reference to null after releasing it makes a second call, from Dispose and then
		/// the finalizer, do nothing. It also makes the object behave as detached from then on.
		/// </summary>
		private void Disposing() {
			if (Reference != null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
				Reference = null;
			}
		}




		public override void Deserialized() {
		}

		/// <summary>
		/// Maps a property name to its Korean display label from the table below; names not in the
		/// table come back unchanged, for example "Visible" returns "Visible".
		/// </summary>
		public string GetPropertyName(string _property) {
			if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
			else return _property;
		}

		private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>() {
			{ "Name", "이름" },
			{ "CodeName", "코드 이름" },
			{ "Type", "종류" },
			{ "EnableOutlining", "윤곽선 표시" },
		};


		/// <summary>이름</summary>
		public string Name {
			get {
				// In detached mode the stored value is cast with "as", so a stored value that is
				// not a string yields null.
				if (Reference == null) return GetProperty("Name") as string;
				return Reference.Name;
			}
		}

		/// <summary>코드이름</summary>
		public string CodeName {
			get {
				if (Reference == null) return GetProperty("CodeName") as string;
				return Reference.CodeName;
			}
		}

		/// <summary>종류</summary>
		public string Type {
			get {
				if (Reference == null) return GetProperty("Type") as string;
				// Known sheet kinds map to Korean labels; any other kind falls back to the enum
				// member's name.
				switch (Reference.Type) {
					case Microsoft.Office.Interop.Excel.XlSheetType.xlChart: return "차트";
					case Microsoft.Office.Interop.Excel.XlSheetType.xlDialogSheet: return "다이얼로그 시트";
					case Microsoft.Office.Interop.Excel.XlSheetType.xlExcel4IntlMacroSheet: return "엑셀4 인터네셔널 매크로 시트";
					case Microsoft.Office.Interop.Excel.XlSheetType.xlExcel4MacroSheet: return "엑셀4 매크로 시트";
					case Microsoft.Office.Interop.Excel.XlSheetType.xlWorksheet: return "워크시트";
					default: return Reference.Type.ToString();
				}
			}
		}

		/// <summary>윤곽선 표시</summary>
		public bool EnableOutlining {
			get {
				// In detached mode the stored flag is read, defaulting to false when absent.
				if (Reference == null) return GetPropertyAsBool("EnableOutlining", false);
				bool result = false;
				// Scans the rows of the used range and stops at the first row whose outline level
				// is above 1. OutlineLevel comes back as an object, hence the Convert.ToInt32; a
				// sheet with no such row is scanned to the end and gives false.
				foreach (Microsoft.Office.Interop.Excel.Range row in Reference.UsedRange.Rows) {
					int level = Convert.ToInt32(row.EntireRow.OutlineLevel);
					if (level > 1) {
						result = true;
						break;
					}
				}
				return result;
			}
		}


		/// <summary>활성화합니다.</summary>
		public void Activate() {
			if (Reference == null) return;
			// Any failure to activate is swallowed, so the callers below carry on whether or not
			// activation succeeded.
			try {
				Reference.Activate();
			} catch (Exception) {
			}
		}

		/// <summary>지정한 cell 을 반환합니다.</summary>
		public Cell GetCell(string _address) {
			if (Reference == null) return null;
			// Only a single address is accepted: inputs such as "A1:B2" or "A1,C3" are rejected
			// before Excel is asked.
			if (_address.Contains(",") || _address.Contains(":")) throw new OfficeInterop.InvalidArgumentException("_address", _address);
			try {
				return new Cell(Reference.Range[_address]);
			} catch (System.Runtime.InteropServices.COMException com) {
				// One specific COM error code is reported as an invalid address; every other
				// failure is wrapped in UnknownException.
				switch ((uint)com.ErrorCode) {
					case 0x800a03ec:
						throw new OfficeInterop.InvalidArgumentException("_address", _address);
				}
				throw new OfficeInterop.UnknownException(com);
			} catch (Exception e) {
				throw new OfficeInterop.UnknownException(e);
			}
		}

		/// <summary>지정한 범위 또는 단위에 대한 모든 셀을 순회하는 열거자를 반환합니다.</summary>
		/// <param name="_range">대상 셀 주소.</param>
		/// <returns>Cell IEnumerable Class</returns>
		public IEnumerable<Cell> GetCellByRange(string _range) {
			// As an iterator, nothing here runs until enumeration begins, so an invalid address
			// throws on the first MoveNext rather than at the call.
			if (Reference == null) yield break;
			Microsoft.Office.Interop.Excel.Range cells = null;
			try {
				switch (_range.ToUpper()) {
					case "USED":
						cells = Reference.UsedRange;

						// 사용한 범위가 지나치게 크면 범위를 축소합니다.
						int rows = cells.Rows.Count;
						// Caps the used range at 128 rows and 26 columns, anchored at A1. Example:
						// a 200×5 used range gives rows 128 and cols 5, so the range becomes
						// "$A$1:$E$128".
						if (rows > 128) {
							rows = 128;
						}
						int cols = cells.Columns.Count;
						if (cols > 26) {
							cols = 26;
						}
						if (cols == 26 || rows == 128) {
							// 64 + cols yields a column letter, 1 to "A" through 26 to "Z", which
							// is why cols is capped at 26.
							string rangeName = string.Format("$A$1:${0}${1}", Char.ConvertFromUtf32(64 + cols), rows);
							cells = Reference.Range[rangeName];
						}
						break;
					default:
						cells = Reference.Range[_range];
						break;
				}
			} catch (System.Runtime.InteropServices.COMException com) {
				switch ((uint)com.ErrorCode) {
					case 0x800a03ec:
						throw new OfficeInterop.InvalidArgumentException("_range", _range);
				}
				throw new OfficeInterop.UnknownException(com);
			} catch (Exception e) {
				throw new OfficeInterop.UnknownException(e);
			}

			// The release after this loop runs once the loop has yielded every cell.
			foreach (Microsoft.Office.Interop.Excel.Range cell in cells) {
				yield return new Cell(cell);
			}
			System.Runtime.InteropServices.Marshal.ReleaseComObject(cells);
			cells = null;
		}

		/// <summary>지정한 주소의 Range 개체를 반환합니다.</summary>
		/// <param name="_range">개체의 주소입니다.</param>
		/// <returns>Range Class</returns>
		public Range GetRange(string _range) {
			if (Reference == null) return null;
			// Unlike GetCell, this activates the sheet before resolving the address.
			Activate();
			try {
				switch (_range.ToUpper()) {
					case "USED":
						// "USED" here returns the whole used range with no size cap.
						return new Range(Reference.UsedRange);
					default:
						return new Range(Reference.Range[_range]);
				}
			} catch (System.Runtime.InteropServices.COMException com) {
				switch ((uint)com.ErrorCode) {
					case 0x800a03ec:
						throw new OfficeInterop.InvalidArgumentException("_range", _range);
				}
				throw new OfficeInterop.UnknownException(com);
			} catch (Exception e) {
				throw new OfficeInterop.UnknownException(e);
			}
		}

		/// <summary>지정한 Worksheet의 Shape 개체를 순회하는 열거자를 반환합니다.</summary>
		/// <returns>Shape IEnumerable Class</returns>
		public IEnumerable<Shape> GetShapes() {
			if (Reference == null) yield break;
			Activate();
			foreach (Microsoft.Office.Interop.Excel.Shape item in Reference.Shapes) {
				yield return new Shape(item);
			}
		}

		/// <summary>지정한 Worksheet의 Shape 개체를 탐색합니다.</summary>
		/// <param name="_method">검색할 메서드 문자열</param>
		/// <param name="_value">검색할 값.</param>
		public Shape FindShape(string _method, string _value) {
			if (Reference == null) return null;
			Activate();
			System.Type type = typeof(Shape);
			// The search key is a property of the Shape wrapper looked up by name, for example
			// "Name" with "Button 1". An unknown property name returns null.
			System.Reflection.PropertyInfo property = type.GetProperty(_method);
			if (property == null) return null;
			try {
				foreach (Microsoft.Office.Interop.Excel.Shape item in Reference.Shapes) {
					Shape shape = new Shape(item);
					// Shapes whose property value is not a string are skipped, and the comparison
					// is exact and case-sensitive.
					String method = property.GetValue(shape, null) as String;
					if (method == null) continue;
					if (method == _value) return shape;
				}
			} catch (Exception e) {
				// Errors during the scan are logged and the method then returns null.
				CheckModel.Log.WriteLine(e.Message);
				CheckModel.Log.WriteLine(e.StackTrace);
			}

			return null;
		}



		/// <summary>지정한 워크시트에 있는 셀 서식의 컬렉션을 가져옵니다.</summary>
		/// <returns>FormatConditions Class</returns>
		public IEnumerable<FormatCondition> GetFormatConditions() {
			if (Reference == null) yield break;
			// First pass: for each conditional format on the sheet, it records the top-left cell
			// of the range the rule applies to, and the 1-based position of the rule with the same
			// Priority in that cell's own FormatConditions. The second pass fetches each rule
			// again by that address and position.
			List<FormatConditionGetter> FormatConditionList = new List<FormatConditionGetter>();
			Activate();
			foreach (var CondObj in Reference.Cells.FormatConditions) {
				dynamic Conds = CondObj;
				Microsoft.Office.Interop.Excel.Range firstCell = Conds.AppliesTo.Cells[1, 1];
				bool found = false;
				int Index;
				// Index is left at the matching position by the break. If no priority matches,
				// found stays false and the out-of-range Index is never stored.
				for (Index = 1; Index <= firstCell.FormatConditions.Count; Index++) {
					dynamic Cond = firstCell.FormatConditions[Index];
					if (Conds.Priority == Cond.Priority) {
						found = true;
						break;
					}
				}
				if (found) {
					FormatConditionList.Add(new FormatConditionGetter(firstCell.get_Address(System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing), Index));
				}
			}
			foreach (FormatConditionGetter Getter in FormatConditionList) {
				Microsoft.Office.Interop.Excel.Range CondRange = Reference.Range[Getter.Address];
				// A cell that has no conditions when the second pass reaches it is skipped.
				if (CondRange.FormatConditions.Count > 0) {
					dynamic FormatCond = CondRange.FormatConditions[Getter.Index];
					// Rules that CreateFrom cannot convert return null and are left out of the
					// sequence.
					FormatCondition Cond = FormatCondition.CreateFrom(FormatCond);
					if (Cond == null) continue;
					yield return Cond;
				}
			}
		}

		/// <summary>지정한 셀 주소로 FormatCondition 를 가져옵니다. 반드시 해제하여 주십시오.</summary>
		/// <param name="_range">셀 주소</param>
		public FormatCondition GetFormatCondition(string _range) {
			foreach (FormatCondition formatCondition in GetFormatConditions()) {
				// AppliesTo is compared case-insensitively under the current culture. Enumeration
				// stops at the first match, so later rules are not converted.
				if (formatCondition.AppliesTo.Equals(_range, StringComparison.CurrentCultureIgnoreCase)) return formatCondition;
			}
			return null;
		}


		/// <summary>Worksheet 에서 이름을 반환합니다.</summary>
		/// <param name="_name">
		/// Name 은 다음 중 하나일 수 있습니다.
		/// <para>이름의 텍스트 문자열</para>
		/// <para>RefersTo 속성에 지정된 범위 참조에 나타나는 것처럼 워크시트 이름과 이름을 포함하는 느낌표(!)로 구성된 텍스트 문자열입니다.</para>
		/// <para>Excel에서 참조로 사용되는 Range 개체, 범위로 선언됨.</para>
		/// </param>
		public Name GetName(string _name) {
			if (Reference == null) return null;
			Activate();

			// Hidden names are skipped. A match is either the bare name or the sheet-qualified
			// form built from this wrapper's Name: on sheet "Sheet1", "Total" matches "Total" or
			// "Sheet1!Total".
			foreach (Microsoft.Office.Interop.Excel.Name item in Reference.Names) {
				if (!item.Visible) continue;
				if (item.Name == _name || item.Name == Name + "!" + _name) return new Name(item);
			}

			return null;
		}

		/// <summary>Worksheet 에서 표시되는 모든 이름을 순회하는 열거자를 반환합니다.</summary>
		public IEnumerable<Name> GetNames() {
			if (Reference == null) yield break;
			Activate();
			foreach (Microsoft.Office.Interop.Excel.Name item in Reference.Names) {
				if (!item.Visible) continue;
				yield return new Name(item);
			}
		}

		/// <summary>지정된 워크시트에 있는 모든 하이퍼링크를 나타내는 IEnumerable Interface 개체를 반환합니다.</summary>
		/// <returns>Hyperlink IEnumerable Class</returns>
		public IEnumerable<Hyperlink> GetHyperlinks() {
			if (Reference == null) yield break;
			Activate();
			foreach (Microsoft.Office.Interop.Excel.Hyperlink _link in Reference.Hyperlinks) {
				yield return new Hyperlink(_link);
			}
		}

		/// <summary>Worksheet의 모든 ListObject를 순회하는 ListObject IEnumerable Interface 개체를 반환합니다.</summary>
		public IEnumerable<ListObject> GetListObjects() {
			if (Reference == null) yield break;
			Activate();
			foreach (Microsoft.Office.Interop.Excel.ListObject item in Reference.ListObjects) {
				yield return new ListObject(item);
			}
		}

		/// <summary>Worksheet 의 지정한 ListObject 를 반환합니다.</summary>
		/// <returns>ListObject Class</returns>
		public ListObject GetListObject(int _index) {
			if (Reference == null) return null;
			// The index is 1-based. An out-of-range value returns null instead of throwing, and it
			// is checked before the sheet is activated.
			if (_index < 1 || Reference.ListObjects.Count < _index) return null;
			Activate();
			return new ListObject(Reference.ListObjects[_index]);
		}

		/// <summary>지정된 Worksheet의 모든 ChartObject 를 순회하는 Chart IEnumerable Interface 개체를 반환합니다.</summary>
		public IEnumerable<Chart> GetCharts() {
			if (Reference == null) yield break;
			Activate();
			// ChartObjects() is used through IEnumerable so each ChartObject can be cast in the
			// loop and its inner Chart wrapped.
			IEnumerable charts = Reference.ChartObjects();
			
			foreach (Microsoft.Office.Interop.Excel.ChartObject item in charts) {
				yield return new Chart(item.Chart);
			}
		}

		/// <summary>지정된 Worksheet의 Chart 개체를 반환합니다.</summary>
		public Chart GetChart(int _index) {
			if (Reference == null) return null;
			Activate();
			Microsoft.Office.Interop.Excel.ChartObjects charts = Reference.ChartObjects();
			// The index is 1-based and is checked against the current chart count; out of range
			// gives null.
			if (_index < 1 || _index > charts.Count) return null;
			return new Chart(((Microsoft.Office.Interop.Excel.ChartObject)charts.Item(_index)).Chart);
		}

		/// <summary>지정된 Worksheet의 PivotTable 개체를 순회하는 열거자를 반환합니다.</summary>
		public IEnumerable<PivotTable> GetPivotTables() {
			if (Reference == null) yield break;
			Activate();
			// PivotTables() is used through dynamic so the loop can enumerate it.
			dynamic pivotTables = Reference.PivotTables();
			foreach (Microsoft.Office.Interop.Excel.PivotTable item in pivotTables) {
				yield return new PivotTable(item);
			}
		}

		/// <summary>지정된 Worksheet의 PivotTable 개체를 반환합니다.</summary>
		public PivotTable GetPivotTable(int _index) {
			if (Reference == null) return null;
			// The 1-based index is checked against the count before the table is fetched; out of
			// range gives null.
			if (_index < 1 || Reference.PivotTables().Count < _index) return null;
			Activate();
			return new PivotTable(Reference.PivotTables(_index));
		}


		/// <summary>지정된 워크시트에 대한 모든 시나리오를 순회하는 열거자를 반환합니다.</summary>
		public IEnumerable<Scenario> GetScenarios() {
			if (Reference == null) yield break;
			Activate();
			// Scenarios() is enumerated through dynamic in the same way as the pivot tables.
			dynamic scenarios = Reference.Scenarios();
			foreach (Microsoft.Office.Interop.Excel.Scenario item in scenarios) {
				yield return new Scenario(item);
			}
		}


		/// <summary>지정된 Worksheet의 AutoFilter 개체를 반환합니다.</summary>
		public AutoFilter GetAutoFilter() {
			if (Reference == null) return null;
			Activate();
			// A sheet whose AutoFilter is null yields null instead of a wrapper.
			if (Reference.AutoFilter == null) return null;
			return new AutoFilter(Reference.AutoFilter);
		}

		/// <summary>
		/// Holds one rule's cell address and its 1-based position in that cell's FormatConditions,
		/// passed from the first pass of GetFormatConditions to the second.
		/// </summary>
		private struct FormatConditionGetter {
			public string Address;
			public int Index;
			public FormatConditionGetter(string _address, int _index) {
				Address = _address;
				Index = _index;
			}
		}

	}
}
