/*
 * Exposes one PowerPoint line or border format as an ILineFormat for answer checking, using the
 * same live-or-stored pattern as Font. Type classifies the line first, and each detail getter
 * consults it, returning null for hidden and automatic lines. Check compares the kind first, then
 * the color of a solid line, then the width, compound style, dash and arrowheads.
 */
using System;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;

namespace MelvoVik.PPT2007
{
  public class LineFormat : Jsonable, IDisposable, ILineFormat, ICheckElement
  {
    /// <summary>
    /// Live COM line format. When it is null, getters read stored values through GetProperty.
    /// </summary>
    private Microsoft.Office.Interop.PowerPoint.LineFormat Reference = null;

    public LineFormat() { }
    public LineFormat(Microsoft.Office.Interop.PowerPoint.LineFormat _line)
    {
      if (_line == null) throw new ArgumentNullException("_line");

      Reference = _line;
    }
    ~LineFormat()
    {
      Disposing();
    }

    public void Dispose()
    {
      Disposing();
      GC.SuppressFinalize(this);
    }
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
    /// For Equal, a type mismatch returns at once, and "선 없음" skips every other comparison. For
    /// NotEqual, a null or non-line value counts as true.
    /// </summary>
    public CheckList Check(CheckOperation _op, object _value)
    {
      var l = new CheckList();
      var v = _value as ILineFormat;

      switch (_op)
      {
        case CheckOperation.Equal:
          if (_value == null) return l.Add("선/테두리", "있음", "없음", "비교 대상이 없습니다.");
          if (v == null) return l.AddError("선/테두리", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

          // A kind mismatch returns a single entry, so detail differences are only reported when
          // both lines are the same kind.
          if (Type != v.Type) return l.Add("종류", Type, v.Type, "정답과 다릅니다.");
          switch (Type)
          {
            case "선 없음":
              return l;
            case "자동":
              break;
            case "실선":
              // The color entries are renamed so the report says "선/테두리 색" rather than a bare "색".
              if (SolidColor != null) l.Add(SolidColor.Check(_op, v.SolidColor).ReplaceName("색", "선/테두리 색"));
              break;
            case "그라데이션 선":
              break;
          }
          if (Weight != v.Weight) l.Add("선 너비", Weight, v.Weight, "정답과 다릅니다.");
          if (LineStyle != v.LineStyle) l.Add("겹선 종류", LineStyle, v.LineStyle, "정답과 다릅니다.");
          if (DashStyle != v.DashStyle) l.Add("대시 종류", DashStyle, v.DashStyle, "정답과 다릅니다.");
          if (BeginArrowType != v.BeginArrowType) l.Add("시작 화살표 종류", BeginArrowType, v.BeginArrowType, "정답과 다릅니다.");
          if (BeginArrowSize != v.BeginArrowSize) l.Add("시작 화살표 크기", BeginArrowSize, v.BeginArrowSize, "정답과 다릅니다.");
          if (EndArrowType != v.EndArrowType) l.Add("끝 화살표 종류", EndArrowType, v.EndArrowType, "정답과 다릅니다.");
          if (EndArrowSize != v.EndArrowSize) l.Add("끝 화살표 크기", EndArrowSize, v.EndArrowSize, "정답과 다릅니다.");
          break;
        case CheckOperation.NotEqual:
          // For NotEqual, a missing or non-line value yields CheckList.True. Two line formats
          // reach the end and return the empty list without comparing anything.
          if (_value == null) return CheckList.True;
          if (v == null) return CheckList.True;
          break;
        default:
          throw new CheckErrorException(_op);
      }
      return l;
    }

    #region 파워포인트 개체 속성 Hook
    public string Type
    {
      get
      {
        if (Reference == null) return GetProperty("Type") as string;

        // A hidden line wins first, then the Transparency sentinel marks an automatic line, and
        // anything else readable is solid. A COM failure while reading is taken to mean a gradient
        // line.
        try
        {
          if (Reference.Visible == Microsoft.Office.Core.MsoTriState.msoFalse) return "선 없음";
          else if ((uint)Reference.Transparency == 0x80000000) return "자동";
          return "실선";
        }
        catch (Exception)
        {
          return "그라데이션 선";
        }
      }
    }

    public SolidColorInfo SolidColor
    {
      get
      {
        if (Reference == null) return GetProperty("SolidColor") as SolidColorInfo;

        try
        {
          // Only a visible, non-automatic line has a solid color, and the same Transparency
          // sentinel as in Type returns null here.
          if (Reference.Visible != Microsoft.Office.Core.MsoTriState.msoTrue) return null;
          if (Reference.Transparency == -2147483648) return null;
          // Transparency is scaled to a whole percent, for example 0.25 becomes Math.Round(25.0),
          // which is 25.
          return new SolidColorInfo(PowerPoint.ColorFromColorFormat(Reference.ForeColor), Convert.ToInt32(Math.Round(Reference.Transparency * 100f)));
        }
        catch (Exception)
        {
          return null;
        }
      }
    }

    public string Weight
    {
      get 
      {
        if (Reference == null) return GetProperty("Weight") as string;

        // Hidden and automatic lines report null for all detail properties. That keeps Equal from
        // flagging values PowerPoint still holds but does not draw.
        if (Type == "선 없음" || Type == "자동") return null;
        // The width is read and suffixed with the unit, for example a weight of 2 gives "2 pt".
        // Each detail getter re-reads Type, which costs more COM calls.
        return Common.GetCOMProperty(() => Reference.Weight + " pt"); 
      }
    }

    public string LineStyle
    {
      get 
      {
        if (Reference == null) return GetProperty("LineStyle") as string;

        if (Type == "선 없음" || Type == "자동") return null;
        return Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetLineStyle(Reference.Style));
      }
    }

    public string DashStyle
    {
      get 
      {
        if (Reference == null) return GetProperty("DashStyle") as string;

        if (Type == "선 없음" || Type == "자동") return null;
        return Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetDashStyle(Reference.DashStyle));
      }
    }

    public string BeginArrowType
    {
      get 
      {
        if (Reference == null) return GetProperty("BeginArrowType") as string;

        if (Type == "선 없음" || Type == "자동") return null;
        return Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetArrowHeadStyle(Reference.BeginArrowheadStyle));
      }
    }

    public string BeginArrowSize
    {
      get 
      {
        if (Reference == null) return GetProperty("BeginArrowSize") as string;

        if (Type == "선 없음" || Type == "자동") return null;
        // With no arrowhead at the start, the size is null, so two lines without arrows never
        // differ on size.
        if (BeginArrowType == null || BeginArrowType == "없음") return null;
        return Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetArrowSize(Reference.BeginArrowheadWidth, Reference.BeginArrowheadLength));
      }
    }

    public string EndArrowType
    {
      get 
      {
        if (Reference == null) return GetProperty("EndArrowType") as string;

        if (Type == "선 없음" || Type == "자동") return null;
        return Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetArrowHeadStyle(Reference.EndArrowheadStyle));
      }
    }

    public string EndArrowSize
    {
      get 
      {
        if (Reference == null) return GetProperty("EndArrowSize") as string;

        if (Type == "선 없음" || Type == "자동") return null;
        // Mirrors BeginArrowSize for the end of the line: no end arrowhead means a null size.
        if (EndArrowType == null || EndArrowType == "없음") return null;
        return Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetArrowSize(Reference.EndArrowheadWidth, Reference.EndArrowheadLength));
      }
    }
    #endregion
  }
}
