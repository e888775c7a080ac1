/*
 * Exposes one PowerPoint font as an IFont for answer checking. A live instance wraps a COM font
 * object, and each getter reads from it. An instance built by the parameterless constructor has no
 * COM object, so each getter falls back to GetProperty. Join merges another Font into this one's
 * stored properties and then releases the COM object, so later reads come from the merged values.
 * Check compares the name, size, style and underline against another IFont and collects the
 * differences in a CheckList. Dispose and the finalizer both release the COM object through
 * Disposing.
 */
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;
using Ppt = Microsoft.Office.Interop.PowerPoint;

namespace MelvoVik.PPT2007
{
  public class Font : Jsonable, IDisposable, IFont, ICheckElement, IPropertyProvider
  {
    /// <summary>
    /// Live COM font. It is null for a parameterless-built instance and after Disposing or Join,
    /// and every getter checks it first to pick the live or the stored path.
    /// </summary>
    private Ppt.Font Reference = null;

    public Font() { }
    /// <summary>
    /// Rejecting null here means a wrapped instance always starts on the live path.
    /// </summary>
    internal Font(Ppt.Font _font)
    {
      if (_font == null) throw new ArgumentNullException("_font");

      Reference = _font;
    }
    ~Font()
    {
      Disposing();
    }

    public void Dispose()
    {
      Disposing();
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Nulling the reference after release makes a second call do nothing, and it switches every
    /// getter over to stored values.
    /// </summary>
    private void Disposing()
    {
      if (Reference != null)
      {
        System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
        Reference = null;
      }
    }

    public override void Deserialized()
    {
    }

    /// <summary>
    /// Only Equal is supported; any other operation throws CheckErrorException. A null value and a
    /// value that is not an IFont are both reported as errors, not thrown.
    /// </summary>
    public CheckList Check(CheckOperation _op, object _value)
    {
      // Cast before the switch so the Equal branch can tell a null value from a value of the wrong
      // type.
      var cf = _value as IFont;
      var l = new CheckList("글꼴");

      switch (_op)
      {
        case CheckOperation.Equal:
          if (_value == null) return l.AddError("글꼴", "있음", "없음", "비교 대상이 없습니다.");
          if (cf == null) return l.AddError("글꼴", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

          // Name and Size delegate to their own Check. When only the other side has a value, the
          // error shows that value, and when both are null nothing is added.
          if (Name != null) l.Add(Name.Check(_op, cf.Name));
          else if (cf.Name != null) l.AddError("글꼴", "없음", cf.Name.Names, "정답과 다릅니다.");
          if (Size != null) l.Add(Size.Check(_op, cf.Size));
          else if (cf.Size != null) l.AddError("크기", "없음", cf.Size.Sizes, "정답과 다릅니다.");
          // FontStyle and Underline are strings compared with !=, so two nulls count as equal and
          // no entry is added.
          if (FontStyle != cf.FontStyle) l.Add("스타일", FontStyle, cf.FontStyle, "정답과 다릅니다.");
          if (Underline != cf.Underline) l.Add("밑줄", Underline, cf.Underline, "정답과 다릅니다.");
          break;
        default:
          throw new CheckErrorException(_op);
      }
      return l;
    }

    /// <summary>
    /// Unknown keys come back unchanged, so "Size" gives "크기" while "WordArt" gives "WordArt".
    /// </summary>
    public string GetPropertyName(string _property)
    {
      if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
      return _property;
    }
    #region avoid:PropertyName
    private static Dictionary<string, string> PropertyName = new Dictionary<string, string>()
    {
      {"Name", "글꼴"},
      {"Size", "크기"},
      {"Color", "색"},
      {"FillFormat", "배경" },
      {"FontStyle", "글꼴 스타일"},
      {"Bold", "굵게"},
      {"Italic", "기울임"},
      {"Underline", "밑줄"},
      {"UnderlineColor", "밑줄 색"},
      {"StrikeThrough", "취소선"},
      {"DoubleStrikeThrough", "이중 취소선"},
      {"Superscript", "위첨자"},
      {"Subscript", "아래첨자"},
      {"BaselineOffset", "기준선 오프셋"},
      {"Smallcaps", "소문자를 작은 대문자로"},
      {"Allcaps", "모두 대문자로"},
      {"HeightEqualize", "문자 높이 일치"},
      {"Spacing", "간격"},
      {"Kerning", "커닝"},
    };
    private static string[] DefaultProperty = new string[]
    {
      "Name",
      "Size",
      "Color",
      "FillFormat",
      "FontStyle",
      "Underline",
      "UnderlineColor",
      "StrikeThrough",
      "DoubleStrikeThrough",
      "Superscript",
      "Subscript",
    };
    private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
    {
      {"Name", "글꼴" },
      {"Size", "크기"},
      {"Color", "색"},
      {"FontStyle", "스타일"},
      {"Bold", "굵게"},
      {"Italic", "기울임"},
      {"Underline", "밑줄"},
      {"UnderlineColor", "밑줄 색"},
      {"StrikeThrough", "취소선"},
      {"DoubleStrikeThrough", "이중 취소선"},
      {"Superscript", "위 첨자"},
      {"Subscript", "아래 첨자"},
      {"BaselineOffset", "기준선 위치"},
      {"Smallcaps", "소문자를 작은 대문자로 표시"},
      {"Allcaps", "대문자로 표시"},
      {"HeightEqualize", "높이 일치"},
      {"Spacing", "간격"},
      {"Kerning", "커닝"},
      {"FillFormat", "채우기 서식"},
      {"LineFormat", "선/테두리 서식"},
      {"ShadowFormat", "그림자 서식"},
      {"GlowFormat", "네온 서식"},
      {"Reflection", "반사 효과"},
      {"SoftEdge", "부드러운 가장자리"}
    };
    #endregion

    #region IFont Members
    #region IFont 간접 구현
    public FontName Name
    {
      get
      {
        // A DBNull name becomes a null FontName. Otherwise the raw name goes through
        // GetReplaceFontName before it is wrapped.
        if (Reference != null) return Common.GetCOMProperty(() => (Reference.Name.GetType() == typeof(System.DBNull)) ? (FontName)null : new FontName(OfficeInterop.Font.GetReplaceFontName(Reference.Name)));
        return GetProperty("Name") as FontName;
      }
    }

    public FontSize Size
    {
      get
      {
        if (Reference != null) return Common.GetCOMProperty(() => (Reference.Size.GetType() == typeof(System.DBNull)) ? (FontSize)null : new FontSize(Reference.Size));
        return GetProperty("Size") as FontSize;
      }
    }

    public Color Color
    {
      get
      {
        if (Reference != null) return PowerPoint.ColorFromColorFormat(Reference.Color);
        return GetProperty("Color") as Color;
      }
    }

    public string FontStyle
    {
      get
      {
        // Bold adds 1 and Italic adds 2, and a null (mixed or unknown) flag adds 0. For example,
        // bold and not italic gives 1, "굵게", and bold plus italic gives 3, "굵은 기울임꼴". The sum is
        // always 0 to 3, so with a live reference a style is always returned.
        if (Reference != null)
          switch (((Bold.HasValue && Bold.Value) ? 1 : 0) + ((Italic.HasValue && Italic.Value) ? 2 : 0))
          {
            case 0: return "보통";
            case 1: return "굵게";
            case 2: return "기울임꼴";
            case 3: return "굵은 기울임꼴";
          }
        return GetProperty("FontStyle") as string;
      }
    }

    public bool? Bold
    {
      get
      {
        // A mixed tri-state, as when a text range mixes bold and plain runs, is reported as null
        // rather than false.
        if (Reference != null) return (Reference.Bold.GetType() == typeof(System.DBNull) || Reference.Bold == Microsoft.Office.Core.MsoTriState.msoTriStateMixed) ? null : (bool?)(Reference.Bold == Microsoft.Office.Core.MsoTriState.msoTrue);
        return GetProperty("Bold") as bool?;
      }
    }

    public bool? Italic
    {
      get
      {
        if (Reference != null) return (Reference.Italic.GetType() == typeof(System.DBNull) || Reference.Italic == Microsoft.Office.Core.MsoTriState.msoTriStateMixed) ? null : (bool?)(Reference.Italic == Microsoft.Office.Core.MsoTriState.msoTrue);
        return GetProperty("Italic") as bool?;
      }
    }

    public string Underline
    {
      get
      {
        // Any tri-state value other than these three falls through to the stored-property lookup.
        if (Reference != null)
          switch (Reference.Underline)
          {
            case Microsoft.Office.Core.MsoTriState.msoTrue: return "실선";
            case Microsoft.Office.Core.MsoTriState.msoFalse: return "없음";
            case Microsoft.Office.Core.MsoTriState.msoTriStateMixed: return "자동";
          }
        return GetProperty("Underline") as string;
      }
    }

    public Color UnderlineColor
    {
      get { return Color.Auto; }
    }

    public bool? StrikeThrough
    {
      get { return null; }
    }

    public bool? DoubleStrikeThrough
    {
      get { return null; }
    }

    public bool? Superscript
    {
      // Same mapping as Bold: mixed or DBNull gives null, and otherwise true only for msoTrue.
      get { if (Reference != null) return (Reference.Superscript.GetType() == typeof(System.DBNull) || Reference.Superscript == Microsoft.Office.Core.MsoTriState.msoTriStateMixed) ? null : (bool?)(Reference.Superscript == Microsoft.Office.Core.MsoTriState.msoTrue); return GetProperty("Superscript") as bool?; }
    }

    public bool? Subscript
    {
      get { if (Reference != null) return (Reference.Subscript.GetType() == typeof(System.DBNull) || Reference.Subscript == Microsoft.Office.Core.MsoTriState.msoTriStateMixed) ? null : (bool?)(Reference.Subscript == Microsoft.Office.Core.MsoTriState.msoTrue); return GetProperty("Subscript") as bool?; }
    }

    public int? BaselineOffset
    {
      get { return null; }
    }

    public bool? Smallcaps
    {
      get { return null; }
    }

    public bool? Allcaps
    {
      get { return null; }
    }

    public bool? HeightEqualize
    {
      get { return null; }
    }

    public string Spacing
    {
      get { return "보통"; }
    }

    public double? Kerning
    {
      get { return null; }
    }
    #endregion

    public IFillFormat FillFormat
    {
      get { return null; }
    }

    public ILineFormat LineFormat
    {
      get { return null; }
    }

    public IShadowFormat ShadowFormat
    {
      get { return null; }
    }

    public IGlowFormat GlowFormat
    {
      get { return null; }
    }

    public IReflectionFormat Reflection
    {
      get { return null; }
    }

    public ISoftEdgeFormat SoftEdge
    {
      get { return null; }
    }

    public string WordArt
    {
      get { return null; }
    }
    #endregion

    /// <summary>
    /// Every public property of Font is read on both objects while this reference is still live, so
    /// v1 holds the live values. Each merged value is then written back by name through
    /// SetProperty.
    /// </summary>
    internal void Join(Font _font)
    {
      foreach (var pi in typeof(Font).GetProperties())
      {
        var v1 = pi.GetValue(this, null);
        var v2 = pi.GetValue(_font, null);

        // The check is on v1 being a Color; a null v2 keeps v1, like Color.Auto does.
        if (v1 is Color) SetProperty(pi.Name, (v2 == null || v2.Equals(Color.Auto)) ? v1 : v2);
        else SetProperty(pi.Name, (v2 == null) ? v1 : v2);
      }
      // Releasing only after the loop is required, since releasing first would make v1 read stored
      // values instead of the live font. Only this instance's reference is released, and _font
      // keeps its own.
      Disposing();
    }
  }
}
