/*
 * Wraps an Office COM Font2 so a font's formatting can be read as plain values and compared
 * against an expected font for grading. Each property getter has two modes: when a COM reference
 * is held it reads the live value through Common.GetCOMProperty and converts it, for example
 * turning tri-states into bools and enums into display labels; otherwise it returns the stored
 * value from GetProperty under the same key. Check consumes those getters to build a CheckList of
 * differences. Dispose releases the COM object, after which every getter falls back to the stored
 * values.
 */
using System;
using System.Collections.Generic;
using Office = Microsoft.Office.Core;
using Newtonsoft.Json;
using System.Drawing;
using MelvoVik.CheckModel;

namespace MelvoVik.OfficeInterop
{
    public class Font: Jsonable, IFont, IDisposable, MelvoVik.CheckModel.ICheckElement, MelvoVik.CheckModel.IPropertyProvider
    {
        /// <summary>
        /// Live COM font; null for an instance built with the parameterless constructor or after
        /// disposal, and every getter tests it to pick between COM reads and stored values.
        /// </summary>
        private Microsoft.Office.Core.Font2 Reference = null;

        /// <summary>
        /// Creates a detached font whose getters answer only from GetProperty, as used when the
        /// object is filled from stored data.
        /// </summary>
        public Font() { }
        /// <summary>
        /// Binds to a live COM font; a null argument is rejected at once, so a COM-backed instance
        /// never starts without a reference.
        /// </summary>
        public Font(Microsoft.Office.Core.Font2 _font): base()
        {
            if (_font == null) throw new ArgumentNullException("_font");
            Reference = _font;
        }

        #region デストラクタ
        /// <summary>
        /// Finalizer path: releases the COM reference if Dispose was never called.
        /// </summary>
        ~Font()
        {
            Disposing();
        }
        /// <summary>
        /// Explicit release; suppressing finalization afterwards keeps the finalizer from running
        /// Disposing a second time.
        /// </summary>
        public void Dispose()
        {
            Disposing();
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Releases the COM object at most once: Reference is nulled after release, so repeated
        /// calls do nothing, and later property reads switch to GetProperty.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }
        #endregion
        public override void Deserialized() { }

        static Dictionary<string, string> PropertyName = new Dictionary<string, string>(){
            {"Name", "글꼴"} 
            ,{"Size", "크기"}
            ,{"Color", "색"}
            ,{"FillFormat", "배경색"} 

            ,{"FontStyle", "글꼴 스타일"}
            ,{"Bold", "굵게"}
            ,{"Italic", "기울임"}

            ,{"Underline", "밑줄"}
            ,{"UnderlineColor", "밑줄 색"}
           
            ,{"StrikeThrough", "취소선"}
            ,{"DoubleStrikeThrough", "이중 취소선"}
           
            ,{"Superscript", "위첨자"}
            ,{"Subscript", "아래첨자"}
            ,{"BaselineOffset", "기준선 오프셋"}

            ,{"Smallcaps", "소문자를 작은 대문자로"}
            ,{"Allcaps", "모두 대문자로"}
            ,{"HeightEqualize", "문자 높이 일치"}

            ,{"Spacing", "간격"}
            ,{"Kerning", "커닝"}
            
        };

        static string[] DefaultProperty = { "Name", "Size", "Color", "FillFormat", "FontStyle", "Underline", "UnderlineColor", "StrikeThrough", "DoubleStrikeThrough", "Superscript", "Subscript" };

        /// <summary>
        /// Display labels keyed by property name, read by GetPropertyName; keys match the property
        /// names used with GetProperty.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>(){
            {"Name", "글꼴"} ,
            {"Size", "크기"} ,
            {"Color", "색"} ,
            {"FontStyle", "스타일"} ,
            {"Bold", "굵게"} ,
            {"Italic", "기울임"} ,
            {"Underline", "밑줄"} ,
            {"UnderlineColor", "밑줄 색"} ,
            {"StrikeThrough", "취소선"} ,
            {"DoubleStrikeThrough", "이중 취소선"} ,
            {"Superscript", "위 첨자"} ,
            {"Subscript", "아래 첨자"} ,
            {"BaselineOffset", "기준선 위치"} ,
            {"Smallcaps", "소문자를 작은 대문자로 표시"} ,
            {"Allcaps", "대문자로 표시"} ,
            {"HeightEqualize", "높이 일치"} ,
            {"Spacing", "간격"} ,
            {"Kerning", "커닝"} ,
            {"FillFormat", "채우기 서식"} ,
            {"LineFormat", "선/테두리 서식"} ,
            {"ShadowFormat", "그림자 서식"} ,
            {"GlowFormat", "네온 서식"} ,
            {"Reflection", "반사 효과"} ,
            {"SoftEdge", "부드러운 가장자리"}
        };


        /// <summary>
        /// Compares this font, taken as the expected answer, with _value and collects each
        /// difference into a CheckList. Only Name, Size, FontStyle and Underline are compared; the
        /// other properties are not inspected here.
        /// </summary>
        public MelvoVik.CheckModel.CheckList Check(MelvoVik.CheckModel.CheckOperation _op, object _value)
        {
            // A value that is not an IFont becomes null here, which the type check below reports
            // separately from a truly missing value.
            IFont answer = _value as IFont;

            var r = new MelvoVik.CheckModel.CheckList("글꼴");
            switch (_op)
            {
                // Equal is the only supported operation. Any other value throws
                // CheckErrorException.
                case CheckModel.CheckOperation.Equal:
                    {
                        // A missing comparison target ends the check with a single error and no
                        // property comparisons.
                        if (_value == null) return r.AddError("글꼴", "있음", "없음", "비교 대상이 없습니다.");
                        // The error records both runtime type names, for example this type against
                        // a string if a string was passed.
                        if (answer == null) return r.AddError("글꼴", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                        // Name and Size delegate to their own Check methods; when this side has no
                        // value but the other does, an error is added and checking goes on.
                        if (Name != null) r.Add(Name.Check(_op, answer.Name));
                        else if (answer.Name != null) r.AddError("글꼴", "없음", answer.Name.Names, "정답과 다릅니다.");
                        if (Size != null) r.Add(Size.Check(_op, answer.Size));
                        else if (answer.Size != null) r.AddError("크기", "없음", answer.Size.Sizes, "정답과 다릅니다.");

                        // FontStyle is the derived label, so Bold null and Bold false compare
                        // equal, since both count as not bold.
                        if(this.FontStyle != answer.FontStyle) r.Add("스타일", this.FontStyle, answer.FontStyle, "정답과 다릅니다.");
                        if (this.Underline != answer.Underline) r.Add("밑줄", this.Underline, answer.Underline, "정답과 다릅니다.");

                        break;
                    }
                default: throw new CheckErrorException(_op);
            }
            return r;
        }


        public string GetPropertyName(string _property)
        {
            return PropertyNames.ContainsKey(_property) ? PropertyNames[_property] : _property;
        }

        /// <summary>
        /// In COM mode the far-east font name wins whenever it differs from Name, and theme
        /// placeholders are mapped to a concrete font. Example: Name "Arial" with NameFarEast
        /// "+mn-ea" gives the mapped name for "+mn-ea".
        /// </summary>
        public FontName Name { 
            get
            {
                if (Reference != null)
                    return Common.GetCOMProperty(() =>
                        {
                            if (Reference.Name != Reference.NameFarEast)
                                return new FontName(GetReplaceFontName(Reference.NameFarEast));
                            // Reached only when Name equals NameFarEast, so a null here means both
                            // are null and a fixed font name is used instead.
                            if (Reference.Name == null) 
                                return new FontName("맑은 고딕");
                            return new FontName(GetReplaceFontName(Reference.Name));
                        });
                return GetProperty("Name") as FontName;
            }
        }
        /// <summary>
        /// The COM size is cast to double before being wrapped in FontSize.
        /// </summary>
        public FontSize Size { get {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    { 
                        return new FontSize((double)Reference.Size); 
                    });
            return GetProperty("Size") as FontSize;
        } }
        /// <summary>
        /// The text color is taken from the font's fill: the COM Fill object is wrapped in
        /// FillFormat and its solid color is returned.
        /// </summary>
        public Color Color { get {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        var fill = new MelvoVik.OfficeInterop.FillFormat(Reference.Fill);
                        return fill.SolidColor.Color;
                    });
            return GetProperty("Color") as Color;
        } }

        //http://msdn.microsoft.com/ja-jp/library/ms417447.aspx
        [JsonIgnore]
        public string FontStyle { get { 
            // Encodes Bold as 1 and Italic as 2 and switches on the sum; null counts as false.
            // Example: Bold true and Italic true gives 3, the bold-italic label; both null gives
            // 0, the normal label.
            switch(((Bold == true) ? 1 : 0) + ((Italic == true) ? 2 : 0))
            {
                case 1: return "굵게";
                case 2: return "기울임꼴";
                case 3: return "굵은 기울임꼴";
                default: return  "보통";
            }
        } }

        /// <summary>
        /// In COM mode the result is never null; only msoTrue maps to true, so msoFalse and mixed
        /// both give false. A null comes only from the stored value.
        /// </summary>
        public bool? Bold { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.Bold == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
            return GetProperty("Bold") as bool?;
        }}

        public bool? Italic { 
            get
            {
                if (Reference != null)
                    return Common.GetCOMProperty(() =>
                    {
                        return Reference.Italic == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
                return GetProperty("Italic") as bool?;
            }
        }
        /// <summary>
        /// Translates each COM underline style into a display label; the stored value is returned
        /// as is.
        /// </summary>
        public string Underline { 
            get {
                if (Reference != null)
                    return Common.GetCOMProperty(() =>
                    {
                        switch (Reference.UnderlineStyle)
                        {
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoNoUnderline:
                                return "없음";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineSingleLine:
                                return "단일선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDoubleLine:
                                return "이중선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineHeavyLine:
                                return "굵은 선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDottedLine:
                                return "점선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDottedHeavyLine:
                                return "굵은 점선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDashLine:
                                return "파선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDashHeavyLine:
                                return "굵은 파선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDashLongLine:
                                return "긴 파선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDashLongHeavyLine:
                                return "굵고 긴 파선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDotDashLine:
                                return "일점 쇄선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDotDashHeavyLine:
                                return "굵은 일점 쇄선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDotDotDashLine:
                                return "이점 쇄선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineDotDotDashHeavyLine:
                                return "굵은 이점 쇄선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineWavyLine:
                                return "물결선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineWavyHeavyLine:
                                return "굵은 물결선";
                            case Microsoft.Office.Core.MsoTextUnderlineType.msoUnderlineWavyDoubleLine:
                                return"이중 물결선";
                            // Any style not listed, for instance a mixed selection, is reported by
                            // its enum member name rather than a label.
                            default: 
                                return Reference.UnderlineStyle.ToString();
                        }
                    });
                return GetProperty("Underline") as string;
            }
        }
        /// <summary>
        /// Wraps the COM underline color object in this library's Color type.
        /// </summary>
        public Color UnderlineColor { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return new Color(Reference.UnderlineColor);
                    });
            return GetProperty("UnderlineColor") as Color;
        }}

        /// <summary>
        /// Same tri-state rule as Bold: only msoTrue yields true.
        /// </summary>
        public bool? StrikeThrough { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.StrikeThrough == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
            return GetProperty("StrikeThrough") as bool?;
        }}
        public bool? DoubleStrikeThrough { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.DoubleStrikeThrough == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
            return GetProperty("DoubleStrikeThrough") as bool?;
        }}

        public bool? Superscript { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.Superscript == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
            return GetProperty("Superscript") as bool?;
        }}
        public bool? Subscript { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.Subscript == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
            return GetProperty("Subscript") as bool?;
        }}
        /// <summary>
        /// Reported as a whole percentage of the COM offset, which is a fraction. Example: 0.3
        /// gives 30 and -0.25 gives -25; Math.Round rounds midpoints to even, so 0.125 gives 12.
        /// </summary>
        public int? BaselineOffset { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        // The multiplication uses a float literal, so the product is rounded after
                        // conversion to double.
                        return (int)Math.Round(Reference.BaselineOffset * 100f);
                    }, 0);
            // Unlike the other getters, the stored value goes through GetPropertyAsIntWithNull.
            return GetPropertyAsIntWithNull("BaselineOffset");
        }}


        /// <summary>
        /// Small caps, all caps and height equalize follow the Bold rule: only msoTrue is true.
        /// </summary>
        public bool? Smallcaps { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.Smallcaps == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
            return GetProperty("Smallcaps") as bool?;
        }}
        public bool? Allcaps { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.Allcaps == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
            return GetProperty("Allcaps") as bool?;
        }}

        public bool? HeightEqualize { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.Equalize == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
            return GetProperty("HeightEqualize") as bool?;
        }}

        /// <summary>
        /// Builds a label from the sign of the COM spacing, with its magnitude in points in
        /// parentheses. Example: 1.5 gives the wide label with "(1.5pt)", -2 gives the narrow label
        /// with "(2pt)", and exactly 0 gives the normal label.
        /// </summary>
        public string Spacing { 
            get
            {
                if (Reference != null)
                    return Common.GetCOMProperty(() =>
                        {
                            // The magnitude is shown without sign, because the label chosen below
                            // already carries the direction.
                            double val = Math.Abs(Reference.Spacing);
                            if (Reference.Spacing > 0.000) return string.Format("넓게({0}pt)", val);
                            if (Reference.Spacing < 0.000) return string.Format("좁게({0}pt)", val);
                            return "보통"; 
                        });
                return GetProperty("Spacing") as string;
            }
        }

        /// <summary>
        /// Kerning is passed through unchanged from COM.
        /// </summary>
        public double? Kerning { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.Kerning;
                    });
            return GetProperty("Kerning") as double?;
        }}

        /// <summary>
        /// The effect getters below each wrap the matching COM sub-object in a new wrapper on every
        /// read, so callers get a fresh object each time.
        /// </summary>
        public IFillFormat FillFormat { get
        {
            if (Reference != null)
                return Common.GetCOMProperty(() =>
                    {
                        return new FillFormat(Reference.Fill);
                    });
            return GetProperty("FillFormat") as IFillFormat;
        }}
        public ILineFormat LineFormat { 
            get
            {
                if (Reference == null) return GetProperty("LineFormat") as ILineFormat;
                return Common.GetCOMProperty(() => { return new LineFormat(Reference.Line); });
            }
        }
        public IShadowFormat ShadowFormat { 
            get
            {
                if (Reference == null) return GetProperty("ShadowFormat") as IShadowFormat;
                return Common.GetCOMProperty(() => { return new ShadowFormat(Reference.Shadow); });
            }
        }
        public IGlowFormat GlowFormat { 
            get
            {
                if (Reference == null) return GetProperty("GlowFormat") as IGlowFormat;
                return Common.GetCOMProperty(() => { return new GlowFormat(Reference.Glow); });
            }
        }
        public IReflectionFormat Reflection { 
            get
            {
                if (Reference == null) return GetProperty("Reflection") as IReflectionFormat;
                return Common.GetCOMProperty(() => { return new ReflectionFormat(Reference.Reflection); });
            }
        }
        public ISoftEdgeFormat SoftEdge { 
            get
            {
                if (Reference == null) return GetProperty("SoftEdge") as ISoftEdgeFormat;
                return Common.GetCOMProperty(() => { return new SoftEdgeFormat(Reference.SoftEdgeFormat); });
            }
        }
        /// <summary>
        /// The live WordArt format is turned into a style name by TextFrame.GetWordArtStyle; a
        /// detached font answers from the stored "WordArt" value.
        /// </summary>
        public string WordArt
        {
            get
            {
                if (Reference == null) return GetProperty("WordArt") as string;
                return Common.GetCOMProperty(()=>
                {
                    return TextFrame.GetWordArtStyle(Reference.WordArtformat);
                });
            }
        }
        /// <summary>
        /// Maps theme-font tokens to a concrete font name; any name not in the table is returned
        /// unchanged.
        /// </summary>
        public static string GetReplaceFontName(string _name)
        {
            return ReplaceFontNames.ContainsKey(_name) ? ReplaceFontNames[_name] : _name;
        }
        /// <summary>
        /// Minor and major theme font tokens in both sign forms all map to the same concrete font.
        /// </summary>
        static Dictionary<string, string> ReplaceFontNames = new Dictionary<string, string>(){
            {"+mn-lt", "맑은 고딕"} 
            ,{"-mn-lt", "맑은 고딕"} 
            ,{"+mn-ea", "맑은 고딕"} 
            ,{"-mn-ea", "맑은 고딕"} 
            ,{"+mj-ea", "맑은 고딕"} 
            ,{"-mj-ea", "맑은 고딕"} 
        };
    }


}
