/*
 * Wraps a PowerPoint slide so its name, position, layout, background setting, title, hyperlinks,
 * shapes and animations can be read either live from the COM object or, when no COM reference is
 * held, from values restored through the Jsonable base. Each property getter branches on
 * Reference: null means the value comes from the stored properties through GetProperty; otherwise
 * it is read from the slide through Common.GetCOMProperty. Shapes is the single enumeration behind
 * Title, FindShapes, GetTable and GetChart. Dispose or the finalizer releases the COM object,
 * after which the instance answers like a detached one.
 */
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;
using Newtonsoft.Json;

namespace MelvoVik.PPT2007
{
	///-------------------------------------------------------------------------------
	/// <summary>
	/// 슬라이드 정보 구조체
	/// </summary>
	///-------------------------------------------------------------------------------
	public class Slide : Jsonable, IDisposable, IPropertyProvider, IShapeFinder
	{
		#region フィールド

		/// <summary>
		/// The live slide; null for instances built with the parameterless constructor and after
		/// disposal, and every member branches on it.
		/// </summary>
		private Microsoft.Office.Interop.PowerPoint.Slide Reference = null;
		/// <summary>
		/// Names appended to every Serialize request, so a serialized slide always carries its
		/// Index.
		/// </summary>
		private static string[] RequiredProperties = { "Index" };
		/// <summary>
		/// Display labels keyed by property name, read only by GetPropertyName.
		/// </summary>
		private static Dictionary<string, string> PropertyNames = 
			new Dictionary<string, string>()
			{ 
				{ "Name", "이름" }, 
				{ "Index", "슬라이드 순서" }, 
				{ "Layout", "레이아웃" }, 
				{ "IsHiddenBackground", "배경 그래픽 숨기기" },
				{ "Title", "슬라이드 제목" }
			};
		#endregion

		///-------------------------------------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		///-------------------------------------------------------------------------------
		public Slide()
		{
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="_slide">ラップするオブジェクト</param>
		///-------------------------------------------------------------------------------
		internal Slide(Microsoft.Office.Interop.PowerPoint.Slide _slide)
		{
			// A wrapper with a null reference would silently act as a detached instance, so a null
			// slide is rejected here.
			if (_slide == null)
				throw new ArgumentNullException("_slide");

			Reference = _slide;
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// デストラクタ
		/// </summary>
		///-------------------------------------------------------------------------------
		~Slide()
		{
			// Runs only if Dispose was never called, so the COM object is still released when the
			// wrapper is collected.
			Disposing();
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// 破棄
		/// </summary>
		///-------------------------------------------------------------------------------
		public void Dispose()
		{
			Disposing();
			// The COM object has just been released, so finalization would do no more work.
			GC.SuppressFinalize(this);
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// 破棄
		/// </summary>
		///-------------------------------------------------------------------------------
		private void Disposing()
		{
			// The null check and the reset below make repeated calls harmless: a second Dispose,
			// or the finalizer after Dispose, finds null and does nothing.
			if (Reference != null)
			{
				Marshal.ReleaseComObject(Reference);
				Reference = null;
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// Shapeのシリアライズ
		/// </summary>
		/// <param name="_properties">シリアライズするプロパティ</param>
		/// <returns>シリアライズ結果</returns>
		///-------------------------------------------------------------------------------
		public override string Serialize(params string[] _properties)
		{
			// Example: Serialize("Name", "Index") concatenates to Name, Index, Index, and Distinct
			// leaves Name, Index; Serialize() with no arguments yields just Index.
			return base.Serialize((from property in _properties.Concat(RequiredProperties) select property).Distinct().ToArray());
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// デシリアライズ直後の処理
		/// </summary>
		///-------------------------------------------------------------------------------
		public override void Deserialized()
		{
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// プロパティ名を取得
		/// </summary>
		/// <param name="_property">プロパティ名</param>
		/// <returns></returns>
		///-------------------------------------------------------------------------------
		public string GetPropertyName(string _property)
		{
			// Unknown names fall back to themselves, so "Shapes" maps to "Shapes" while "Layout"
			// maps to its label.
			return PropertyNames.ContainsKey(_property) ? PropertyNames[_property] : _property;
		}

		#region プロパティ

		///-------------------------------------------------------------------------------
		/// <summary>
		/// 名称
		/// </summary>
		///-------------------------------------------------------------------------------
		public string Name
		{
			get
			{
				if (Reference == null)
					return GetProperty("Name") as string;
				else
					return Common.GetCOMProperty(() => { return Reference.Name; }, null);
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// 位置
		/// </summary>
		///-------------------------------------------------------------------------------
		public int Index
		{
			get
			{
				// A detached slide reads the stored "Index" with 0 as the default; a live one
				// reads SlideIndex, PowerPoint's 1-based position of the slide.
				if (Reference == null)
					return GetPropertyAsInt("Index", 0);
				else
					return Common.GetCOMProperty(() => { return (object)Reference.SlideIndex; }, 0);
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// レイアウト
		/// </summary>
		///-------------------------------------------------------------------------------
		public Layout Layout
		{
			get
			{
				if (Reference == null)
					return GetProperty("Layout") as Layout;
				else
					return Common.GetCOMProperty(() => { return new Layout(Reference.CustomLayout); }, 0);
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// ヘッダーとフッター
		/// </summary>
		///-------------------------------------------------------------------------------
		public HeadersFooters HeadersFooters
		{
			get
			{
				if (Reference == null)
					return GetProperty("HeadersFooters") as HeadersFooters;
				else
					return Common.GetCOMProperty(() => { return new HeadersFooters(Reference.HeadersFooters); }, null);
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// 背景を非表示にする
		/// </summary>
		///-------------------------------------------------------------------------------
		public bool? IsHiddenBackground
		{
			get
			{
				if (Reference == null)
					return GetProperty("IsHiddenBackground") as bool?;
				else
					return Common.GetCOMProperty(() =>
					{
						// The stored flag is the inverse of DisplayMasterShapes: msoFalse, master
						// graphics not shown, gives true; msoTrue gives false; a mixed state gives
						// null.
						if (Reference.DisplayMasterShapes == MsoTriState.msoTriStateMixed)
							return null;
						else
							return (object)(Reference.DisplayMasterShapes == MsoTriState.msoFalse);
					}, null);
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// タイトル
		/// </summary>
		///-------------------------------------------------------------------------------
		[MelvoVik.CheckModel.Attributes.InputAttirbute]
		public string Title
		{
			get
			{
				if (Reference == null)
					return GetProperty("Title") as string;
				else
					return Common.GetCOMProperty(() =>
					{
						// Scans Shapes in enumeration order, group members included, and returns
						// the text of the first shape whose ShapeType string equals the title
						// placeholder label; a slide with no such shape gives null.
						foreach (Shape _sp in Shapes)
						{
							if (_sp.ShapeType == "개체 틀(제목)")
								return _sp.Text;
						}
						return null;
					}, null);
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// スライドに存在するハイパーリンク
		/// </summary>
		///-------------------------------------------------------------------------------
		public IEnumerable<Hyperlink> Hyperlinks
		{
			get
			{
				if (Reference == null)
				{
					// Without a live reference the links come from deserialized data; if no
					// "Hyperlinks" property was stored, nothing is yielded.
					System.Array ary = GetProperty("Hyperlinks") as System.Array;
					if (ary != null)
					foreach (object obj in ary)
					{
						// The direct cast throws InvalidCastException if the stored array holds
						// anything other than Hyperlink objects.
						Hyperlink hyperlink = (Hyperlink)obj;
						yield return hyperlink;
					}
				}
				else
				{
					// The iterator is lazy, so each enumeration reads the slide again and wraps
					// every interop hyperlink in a new Hyperlink.
					foreach (Microsoft.Office.Interop.PowerPoint.Hyperlink hyperlink in Reference.Hyperlinks)
					{
						yield return new Hyperlink(hyperlink);
					}
				}
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// スライドに存在するシェイプ
		/// </summary>
		///-------------------------------------------------------------------------------
		[JsonIgnore]
		public IEnumerable<Shape> Shapes
		{
			get
			{
				if (Reference != null)
				{
					int count = Reference.Shapes.Count;

					foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in Reference.Shapes)
					{
						// GetTable and GetChart later test the result with is Table and is Chart,
						// so the object returned here decides whether a shape counts as a table or
						// a chart.
						Shape newshape = Shape.Create(this, shape);

						// A group is yielded before its members, which follow it directly. A
						// detached slide yields nothing at all.
						yield return newshape;

						if (newshape.IsGroup)
							foreach (Shape group in newshape.Shapes)
								yield return group;
					}
				}
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// スライドに存在するアニメーション
		/// </summary>
		///-------------------------------------------------------------------------------
		[JsonIgnore]
		public IEnumerable<Animation> Animations
		{
			get
			{
				if (Reference != null)
				{
					Microsoft.Office.Interop.PowerPoint.TimeLine tl = Reference.TimeLine;

					//メインシーケンス
					//=========================================================
					for (int index = 1; index <= tl.MainSequence.Count; index++)
					{
						// Effects are indexed from 1. The index passed to Animation is the
						// position within its own sequence, so interactive sequences also start
						// again at 1.
						Microsoft.Office.Interop.PowerPoint.Effect effect = tl.MainSequence[index];

						yield return new Animation(index, effect);
					}
					//=========================================================

					//インタラクティブシーケンス
					//=========================================================
					foreach (Microsoft.Office.Interop.PowerPoint.Sequence sequence in tl.InteractiveSequences)
					{
						for (int index = 1; index <= sequence.Count; index++)
						{
							Microsoft.Office.Interop.PowerPoint.Effect effect = sequence[index];

							yield return new Animation(index, effect);
						}
					}
					//=========================================================
				}
			}
		}

		#endregion

		#region メソッド

		///-------------------------------------------------------------------------------
		/// <summary>
		/// スライドが持つシェイプから条件を満たすシェイプを取得する
		/// </summary>
		/// <param name="_method">抽出条件
		/// Name：名称
		/// IsGroup：グループ化されているか
		/// IsInCell：セル内のシェイプか
		/// ShapeType：種類
		/// ZOrderPosition：重なり順
		/// Left：左位置
		/// Top：↑位置
		/// Width：幅
		/// Height：高さ
		/// AutoSize：オートサイズ
		/// Text：テキスト
		/// </param>
		/// <param name="_value">抽出条件値</param>
		/// <param name="_orderBy">並び順
		/// X：左位置に従い、左から右
		/// Y：↑位置に従い、↑から↓
		/// Z：オーダーに従う
		/// 上記以外：追加した順
		/// </param>
		/// <returns>抽出したシェイプ</returns>
		///-------------------------------------------------------------------------------
		public List<Shape> FindShapes(string _method, string _value, string _orderBy)
		{
			// A detached slide returns null rather than an empty list.
			if (Reference == null)
				return null;

			List<Shape> result = new List<Shape>();

			if (_method != null && _value != null)
			{
				Type type = typeof(Shape);
				// _method must name a public Shape property exactly, since GetProperty is
				// case-sensitive; an unknown name gives an empty list.
				System.Reflection.PropertyInfo info =
					type.GetProperty(_method);
				if (info == null)
					return result;

				FindCondition[] conds = FindCondition.CreateFrom(_value);

				foreach (Shape shape in Shapes)
				{
					// Property values are compared as text; a shape whose value is null is skipped.
					object value = info.GetValue(shape, null);
					// The invariant culture keeps the text the same on every locale; for example,
					// a Left of 12.5 becomes "12.5" and never "12,5".
					string onlyvalues = value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);

					if (onlyvalues == null)
						continue;

					if (FindCondition.IsCorrect(onlyvalues, conds))
						result.Add(shape);
				}
			}
			else
			{
				// If either _method or _value is null, no filter is applied and every shape from
				// Shapes is taken.
				result.AddRange(Shapes);
			}

			if (_orderBy != null)
			{
				// ToUpper lets "x" and "X" behave alike. Any other key leaves the Shapes order.
				// List.Sort is not stable, so shapes with equal keys may change their relative
				// order.
				switch (_orderBy.ToUpper())
				{
					case "X":
						result.Sort((_lhs, _rhs) =>
						{
							if (_lhs.Left < _rhs.Left)
								return -1;
							else if (_lhs.Left > _rhs.Left)
								return 1;
							else
								return 0;
						});
						break;
					case "Y":
						result.Sort((_lhs, _rhs) =>
						{
							if (_lhs.Top < _rhs.Top)
								return -1;
							else if (_lhs.Top > _rhs.Top)
								return 1;
							else
								return 0;
						});
						break;
					case "Z":
						result.Sort((_lhs, _rhs) =>
						{
							if (_lhs.ZOrderPosition < _rhs.ZOrderPosition)
								return -1;
							else if (_lhs.ZOrderPosition > _rhs.ZOrderPosition)
								return 1;
							else
								return 0;
						});
						break;
				}
			}

			return result;
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// 指定インデックスの表を取得する
		/// </summary>
		/// <param name="_index">インデックス</param>
		/// <returns>表</returns>
		///-------------------------------------------------------------------------------
		public Table GetTable(int _index)
		{
			if (Reference == null)
				return null;
			else
			{
				// Indexes are 1-based among tables only. With three tables, GetTable(3) returns
				// tables[2], GetTable(4) returns null, and GetTable(0) throws.
				if (_index < 1)
					throw new InvalidIndexException(_index.ToString());

				List<Table> tables = new List<Table>();
				// Tables are counted in Shapes order, so tables inside groups take part in the
				// numbering.
				foreach (Shape shape in Shapes)
				{
					//表かどうか
					if (shape is Table)
						tables.Add(shape as Table);
				}

				if (_index > tables.Count)
					return null;
				else
					return tables[_index - 1];
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// 指定インデックスのグラフを取得する
		/// </summary>
		/// <param name="_index"></param>
		/// <returns></returns>
		///-------------------------------------------------------------------------------
		public Chart GetChart(int _index)
		{
			if (Reference == null)
				return null;
			else
			{
				// Same 1-based rule as GetTable: below 1 throws, past the number of charts returns
				// null.
				if (_index < 1)
					throw new InvalidIndexException(_index.ToString());

				List<Chart> charts = new List<Chart>();
				// Charts inside groups are counted too, in Shapes order.
				foreach (Shape shape in Shapes)
				{
					//グラフかどうか
					if (shape is Chart)
						charts.Add(shape as Chart);
				}

				if (_index > charts.Count)
					return null;
				else
					return charts[_index - 1];
			}
		}

		///-------------------------------------------------------------------------------
		/// <summary>
		/// 指定のシェイプの最初のアニメーションでヒットする最初のアニメーションを取得する（アニメーションが見つからない場合はnull)
		/// </summary>
		/// <param name="_shape">シェイプ</param>
		/// <returns>アニメーション</returns>
		///-------------------------------------------------------------------------------
		public Animation GetAnimation(Shape _shape)
		{
			List<Animation> animations = new List<Animation>();
			// Main-sequence effects are collected before interactive ones, so the result is the
			// earliest main-sequence match when one exists.
			Microsoft.Office.Interop.PowerPoint.TimeLine tl = Reference.TimeLine;

			//メインシーケンス
			//=========================================================
			for (int index = 1; index <= tl.MainSequence.Count; index++)
			{
				Microsoft.Office.Interop.PowerPoint.Effect effect = tl.MainSequence[index];
				// Effects without a target shape cannot be matched and are skipped.
				if (effect.Shape == null)
					continue;

				// Matching is by shape name only, so every shape on the slide with the same name
				// shares its animations.
				if (effect.Shape.Name == _shape.Name)
					animations.Add(new Animation(index, effect));
			}
			//=========================================================

			//インタラクティブシーケンス
			//=========================================================
			foreach (Microsoft.Office.Interop.PowerPoint.Sequence _sequence in tl.InteractiveSequences)
			{
				for (int index = 1; index <= _sequence.Count; index++)
				{
					Microsoft.Office.Interop.PowerPoint.Effect effect = _sequence[index];
					if (effect.Shape == null)
						continue;
					if (effect.Shape.Name == _shape.Name)
						animations.Add(new Animation(index, effect));
				}
			}
			//=========================================================

			if (animations.Count == 0)
				return null;
			
			// Every match is collected first, but only the first one is returned.
			return animations.First();
		}

		#endregion
	}
}
