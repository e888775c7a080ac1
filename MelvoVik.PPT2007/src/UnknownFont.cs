/*
 * Wraps a COM font object together with an optional source IFont, and exposes font attributes for
 * answer checking and JSON. Without a COM reference, each getter returns the value GetProperty
 * finds under the property's name. With one, the value is read through Common.GetCOMProperty and
 * then merged with, or replaced by, the source font's value. Several effect properties skip the
 * COM object and read only the source. Check compares the derived values against another IFont,
 * and Dispose or the finalizer releases the COM reference once.
 */
namespace MelvoVik.PPT2007
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Newtonsoft.Json;
    using MelvoVik.CheckModel;
    using MelvoVik.OfficeInterop;

    /// <summary>
    /// Holds a COM font in Reference and a source IFont in TextFrame. Both are set together by the
    /// internal constructor and cleared together in Disposing.
    /// </summary>
    public class UnknownFont : Jsonable, IDisposable, IFont, ICheckElement, IPropertyProvider
    {
        /// <summary>
        /// Reference
        /// </summary>
        private dynamic Reference = null;

        /// <summary>
        /// TextFrame
        /// </summary>
        private IFont TextFrame = null;

        /// <summary>
        /// Leaves Reference and TextFrame null, so every getter returns what GetProperty yields for
        /// its property name.
        /// </summary>
        public UnknownFont()
        {
        }

        /// <summary>
        /// Create a UnknownFont form an object and a source IFont.
        /// </summary>
        /// <param name="_font">입력 객체</param>
        /// <param name="_source">원본 IFont</param>
        internal UnknownFont(dynamic _font, IFont _source)
        {
            // Only the COM font is required. A null _source is allowed, and then the getters
            // return the COM value without merging or falling back.
            if (_font == null)
                throw new ArgumentNullException(nameof(_font));

            Reference = _font;
            TextFrame = _source;
        }

        /// <summary>
        /// UnknownFont Destructor
        /// </summary>
        ~UnknownFont()
        {
            // Runs the same release as Dispose. Because Disposing checks Reference for null, a
            // second run does nothing.
            this.Disposing();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Releases the COM reference first, then suppresses the finalizer so Disposing is not
            // queued a second time for this object.
            this.Disposing();
            // Without this call the finalizer would still run later, although Reference is already
            // null by then.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing
        /// </summary>
        private void Disposing()
        {
            // The null check makes release idempotent and skips objects built by the parameterless
            // constructor.
            if (Reference != null)
            {
                // Only Reference is released as a COM object. TextFrame is merely dropped, since
                // it is an IFont wrapper and not a COM object.
                Marshal.ReleaseComObject(Reference);
                // After this, every getter behaves as on a parameterless instance and reads from
                // GetProperty.
                this.Reference = null;
                this.TextFrame = null;
            }
        }

        /// <summary>
        /// 역직렬화가 완료되었을 때 발생하는 후처리 이벤트입니다.
        /// </summary>
        public override void Deserialized()
        {
            // Nothing is rebuilt after deserialization, because the getters already read from
            // GetProperty whenever Reference is null.
            return;
        }

        /// <summary>
        /// 두 값의 일치 여부를 검증합니다.
        /// </summary>
        /// <param name="_op">비교 방식(기본은 ==)</param>
        /// <param name="_value">비교할 값</param>
        /// <returns>명령 실행 결과</returns>
        public CheckList Check(CheckOperation _op, object _value)
        {
            // 반환 결과입니다.
            CheckList _result = new CheckList("글꼴");

            // 비교 값입니다.
            IFont _subjectValue = _value as IFont;

            // Only Equal is handled. Any other operation reaches the default branch and throws.
            switch (_op)
            {
                case CheckOperation.Equal:
                    {
                        // A null value and a non-IFont value each return at once with a single
                        // error. The second error carries both type names, for example this type's
                        // name against String.
                        if (_value == null)
                            return _result.AddError("글꼴", "있음", "없음", "비교 대상이 없습니다.");
                        else if (_subjectValue == null)
                            return _result.AddError("글꼴", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                        // When this font has a name, FontName.Check does the comparison. When only
                        // the expected font has one, a missing-name error is recorded. When both
                        // are null, nothing is recorded.
                        if (this.Name != null) _result.Add(this.Name.Check(_op, _subjectValue.Name));
                        else if (_subjectValue.Name != null) _result.AddError("글꼴", "없음", _subjectValue.Name.Names, "정답과 다릅니다.");
                        // Size follows the same three cases as Name, and the expected sizes are
                        // reported through Sizes.
                        if (this.Size != null) _result.Add(this.Size.Check(_op, _subjectValue.Size));
                        else if (_subjectValue.Size != null) _result.AddError("크기", "없음", _subjectValue.Size.Sizes, "정답과 다릅니다.");

                        // FontStyle is derived from Bold and Italic on both sides, so a bold-only
                        // font and a bold-italic one differ here.
                        if (this.FontStyle != _subjectValue.FontStyle)
                            _result.Add("스타일", this.FontStyle, _subjectValue.FontStyle, "정답과 다릅니다.",
                                false);

                        // Underline is compared as a string. The COM object does not supply it,
                        // because the getter reads it only from the source font or GetProperty.
                        if (this.Underline != _subjectValue.Underline)
                            _result.Add("밑줄", this.Underline, _subjectValue.Underline, "정답과 다릅니다.",
                                false);

                        // Reaching this point means every mismatch found above has been recorded
                        // in _result rather than returned early.
                        break;
                    }

                default:
                    // Rejects every operation other than Equal.
                    throw new CheckErrorException(_op);
            }

            return _result;
        }

        /// <summary>
        /// 지정한 속성의 이름을 반환합니다.
        /// </summary>
        /// <param name="_property">속성 이름</param>
        /// <returns>속성의 표시 이름입니다.</returns>
        public string GetPropertyName(string _property)
        {
            // Looks up PropertyNames, not PropertyName. A key that is missing there, such as
            // "WordArt", comes back unchanged, and a null key makes ContainsKey throw
            // ArgumentNullException.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return _property;
        }

        /// <summary>
        /// 지정한 글꼴의 이름입니다.
        /// </summary>
        public FontName Name
        {
            // Builds a FontName from the COM name, then merges it with the source font's FontName
            // when there is a source.
            get
            {
                // COM 객체가 설정되지 않았으면 빈 객체를 반환합니다.
                if (this.Reference == null)
                    return this.GetProperty(nameof(Name)) as FontName;

                // The COM property can hold DBNull, which is mapped to null. Any other name goes
                // through Font.GetReplaceFontName before use.
                dynamic _result = Common.GetCOMProperty(() =>
                {
                    if (this.Reference.Name.GetType().Equals(typeof(DBNull)))
                        return null;

                    return MelvoVik.OfficeInterop.Font.GetReplaceFontName(this.Reference.Name);
                });

                // 이 값이 null 이면 상위 개체로 가서 글꼴 이름을 반환합니다.
                if (TextFrame == null)
                    return _result == null ? null : new FontName(_result);

                // _prev stays dynamic, so the indexer and Names below are bound at run time.
                dynamic _prev = TextFrame.Name;

                // _result 가 null 이면 상위 개체의 FontName 을 반환합니다.
                if (_result == null)
                    return _prev;
                // 이전 글꼴과 새 글꼴의 이름이 같으면 그대로 반환합니다.
                else if (_result == _prev[0])
                    return _prev;

                // 그 밖에는 모든 이름을 결합하여 반환합니다.
                FontName _font = new FontName(_result);

                // For example, a COM name "A" with source names ["B", "C"] yields a FontName that
                // starts with "A" and then holds the source names. A COM name equal to "B" returns
                // the source FontName unchanged.
                _font.Add(_prev.Names);

                return _font;
            }
        }

        /// <summary>
        /// 글꼴의 크기입니다.
        /// </summary>
        public FontSize Size
        {
            // Works like Name, but on FontSize, and compares only the first size of each side.
            get
            {
                // COM 객체가 설정되지 않았으면 빈 객체를 반환합니다.
                if (this.Reference == null)
                    return this.GetProperty("Size") as FontSize;

                // The lambda always wraps the raw COM Size in a new FontSize. _result is still
                // checked for null below, because it is whatever GetCOMProperty returns.
                dynamic _result = Common.GetCOMProperty(() =>
                {
                    return new FontSize(this.Reference.Size);
                });

                // 이 값이 null 이면 상위 개체로 가서 글꼴 크기를 반환합니다.
                if (TextFrame == null)
                    return _result;

                // The source's FontSize is used either as the fallback or as the values appended
                // below.
                dynamic _prev = TextFrame.Size;

                // _result 가 null 이면 상위 개체의 FontSize 을 반환합니다.
                if (_result == null)
                    return _prev;
                // 이전 글꼴과 새 글꼴의 크기가 같으면 그대로 반환합니다.
                else if (_result[0] == _prev[0])
                    return _prev;

                // This mutates the FontSize just created and appends the source sizes. For
                // example, COM 12 with source [10] gives 12 followed by 10, while COM 10 returns
                // the source unchanged.
                _result.Add(_prev.Sizes);

                return _result;
            }
        }

        /// <summary>
        /// 글꼴의 색입니다.
        /// </summary>
        public Color Color
        {
            // No merging happens here: the COM colour wins whenever it is non-null.
            get
            {
                // COM 객체가 설정되지 않았으면 빈 객체를 반환합니다.
                if (this.Reference == null)
                    return this.GetProperty("Color") as Color;

                // The COM colour is read as a plain colour, with msoNotThemeColor given as the
                // theme index.
                dynamic _result = Common.GetCOMProperty(() =>
                    Color.CreateFrom(this.Reference.Color, Microsoft.Office.Core.MsoThemeColorIndex.msoNotThemeColor));

                // 이 값이 null 이면 상위 개체로 가서 글꼴 색을 반환합니다.
                if (_result != null || TextFrame == null)
                    return _result;

                // Reached only when the COM colour is null and a source font exists.
                return TextFrame.Color;
            }
        }

        /// <summary>
        /// 글꼴의 글꼴 스타일입니다.
        /// </summary>
        [JsonIgnore]
        public string FontStyle
        {
            // Turns Bold and Italic into one label. It is excluded from JSON because it is derived
            // from those two properties.
            get
            {
                // Bold true adds 1 and Italic true adds 2, while null counts as false. For
                // example, Bold true with Italic null gives 1, the bold label, and both true give
                // 3, bold italic.
                switch ((this.Bold == true ? 1 : 0) + (this.Italic == true ? 2 : 0))
                {
                    case 1:
                        return "굵게";
                    case 2:
                        return "기울임꼴";
                    case 3:
                        return "굵은 기울임꼴";
                    default:
                        return "보통";
                }
            }
        }

        /// <summary>
        /// 글꼴의 굵게 여부입니다.
        /// </summary>
        public bool? Bold
        {
            // The COM value is used when non-null. Otherwise the source's Bold is returned, and
            // with no source the result is null.
            get
            {
                // COM 객체가 설정되지 않았으면 빈 객체를 반환합니다.
                if (this.Reference == null)
                    return this.GetProperty("Bold") as bool?;

                dynamic _result = Common.GetCOMProperty(() =>
                {
                    return this.Reference.Bold;
                });

                // The dynamic result is cast to bool? before ??, so a null COM value falls through
                // to the source.
                return (bool?)_result ?? TextFrame?.Bold;
            }
        }

        /// <summary>
        /// 글꼴의 기울임꼴 여부입니다.
        /// </summary>
        public bool? Italic
        {
            // Follows the same COM-then-source fallback as Bold.
            get
            {
                // COM 객체가 설정되지 않았으면 빈 객체를 반환합니다.
                if (this.Reference == null)
                    return this.GetProperty("Italic") as bool?;

                dynamic _result = Common.GetCOMProperty(() =>
                {
                    return this.Reference.Italic;
                });

                return (bool?)_result ?? TextFrame?.Italic;
            }
        }

        /// <summary>
        /// 글꼴의 밑줄 여부입니다.
        /// </summary>
        public string Underline
        {
            // Even with a COM reference, the underline comes only from the source. Without a
            // source it comes from GetProperty.
            get
            {
                // COM 객체가 설정되지 않았으면 빈 객체를 반환합니다.
                if ((this.Reference == null) || (TextFrame == null))
                    return this.GetProperty("Underline") as string;
                return this.TextFrame.Underline;
            }
        }

        /// <summary>
        /// 글꼴의 밑줄 색입니다.
        /// </summary>
        public Color UnderlineColor
        {
            // Follows the same rule as Underline: the value comes from the source when both the
            // reference and the source exist, and from GetProperty otherwise.
            get
            {
                // COM 객체가 설정되지 않았으면 빈 객체를 반환합니다.
                if ((this.Reference == null) || (TextFrame == null))
                    return this.GetProperty("UnderlineColor") as Color;
                return this.TextFrame.UnderlineColor;
            }
        }

        /// <summary>
        /// 글꼴의 취소선 표시 여부입니다.
        /// </summary>
        public bool? StrikeThrough
        {
            // Unlike Bold and Italic, a null COM value is returned as null, with no fallback to
            // the source.
            get
            {
                // COM 객체가 설정되지 않았으면 빈 객체를 반환합니다.
                if (this.Reference == null)
                    return this.GetProperty("StrikeThrough") as bool?;

                dynamic _result = Common.GetCOMProperty(() =>
                {
                    return this.Reference.Strikethrough;
                });

                return (bool?)_result;
            }
        }

        /// <summary>
        /// 글꼴의 이중 취소선 표시 여부입니다.
        /// </summary>
        public bool? DoubleStrikeThrough
        {
            // Depends only on TextFrame, not on Reference, so an instance holding a COM font but
            // no source still reads GetProperty.
            get
            {
                if (TextFrame == null)
                    return this.GetProperty("DoubleStrikeThrough") as bool?;
                return TextFrame.DoubleStrikeThrough;
            }
        }

        /// <summary>
        /// 위첨자 표시 여부입니다.
        /// </summary>
        public bool? Superscript
        {
            // Takes the COM value as is, with no fallback to the source.
            get
            {
                // COM 객체가 설정되지 않았으면 빈 객체를 반환합니다.
                if (this.Reference == null)
                    return this.GetProperty("Superscript") as bool?;

                dynamic _result = Common.GetCOMProperty(() =>
                {
                    return this.Reference.Superscript;
                });

                return (bool?)_result;
            }
        }

        /// <summary>
        /// 아래첨자 표시 여부입니다.
        /// </summary>
        public bool? Subscript
        {
            // Takes the COM value as is, with no fallback to the source, the same as Superscript.
            get
            {
                // COM 객체가 설정되지 않았으면 빈 객체를 반환합니다.
                if (this.Reference == null)
                    return this.GetProperty("Subscript") as bool?;

                dynamic _result = Common.GetCOMProperty(() =>
                {
                    return this.Reference.Subscript;
                });

                return (bool?)_result;
            }
        }

        /// <summary>
        /// This and the following properties up to WordArt ignore the COM object entirely. The
        /// source font wins whenever it is present.
        /// </summary>
        public int? BaselineOffset
        {
            get
            {
                if (TextFrame != null)
                    return TextFrame.BaselineOffset;
                // Uses GetPropertyAsIntWithNull instead of an "as" cast, so the stored value is
                // converted to int? instead of being type-tested.
                return GetPropertyAsIntWithNull(nameof(BaselineOffset));
            }
        }

        /// <summary>
        /// Uses the source font's small-caps value when there is a source, and GetProperty
        /// otherwise.
        /// </summary>
        public bool? Smallcaps
        {
            get
            {
                if (TextFrame != null)
                    return TextFrame.Smallcaps;
                return GetProperty(nameof(Smallcaps)) as bool?;
            }
        }

        /// <summary>
        /// Uses the source font's all-caps value when there is a source, and GetProperty otherwise.
        /// </summary>
        public bool? Allcaps
        {
            get
            {
                if (TextFrame != null)
                    return TextFrame.Allcaps;
                return GetProperty(nameof(Allcaps)) as bool?;
            }
        }

        /// <summary>
        /// Uses the source font's height-equalize value when there is a source, and GetProperty
        /// otherwise.
        /// </summary>
        public bool? HeightEqualize
        {
            get
            {
                if (TextFrame != null)
                    return TextFrame.HeightEqualize;
                return GetProperty(nameof(HeightEqualize)) as bool?;
            }
        }

        /// <summary>
        /// Spacing is a string here, so a stored value of another type becomes null through the
        /// "as" cast.
        /// </summary>
        public string Spacing
        {
            get
            {
                if (TextFrame != null)
                    return TextFrame.Spacing;
                return GetProperty(nameof(Spacing)) as string;
            }
        }

        /// <summary>
        /// Kerning is a double?, so a stored int or other non-double value would come back as null
        /// from the "as" cast.
        /// </summary>
        public double? Kerning
        {
            get
            {
                if (TextFrame != null)
                    return TextFrame.Kerning;
                return GetProperty(nameof(Kerning)) as double?;
            }
        }

        /// <summary>
        /// The fill format is taken from the source font when present, and otherwise from
        /// GetProperty.
        /// </summary>
        public IFillFormat FillFormat
        {
            get
            {
                if (TextFrame != null)
                    return TextFrame.FillFormat;
                return GetProperty("FillFormat") as IFillFormat;
            }
        }

        /// <summary>
        /// The line format is taken from the source font when present, and otherwise from
        /// GetProperty.
        /// </summary>
        public ILineFormat LineFormat
        {
            get
            {
                if (TextFrame == null)
                    return GetProperty(nameof(LineFormat)) as ILineFormat;
                return TextFrame.LineFormat;
            }
        }

        /// <summary>
        /// The shadow format is taken from the source font when present, and otherwise from
        /// GetProperty.
        /// </summary>
        public IShadowFormat ShadowFormat
        {
            get
            {
                if (TextFrame == null)
                    return GetProperty(nameof(ShadowFormat)) as IShadowFormat;
                return TextFrame.ShadowFormat;
            }
        }

        /// <summary>
        /// The glow format is taken from the source font when present, and otherwise from
        /// GetProperty.
        /// </summary>
        public IGlowFormat GlowFormat
        {
            get
            {
                if (TextFrame == null)
                    return GetProperty(nameof(GlowFormat)) as IGlowFormat;
                return TextFrame.GlowFormat;
            }
        }

        /// <summary>
        /// The reflection format is taken from the source font when present, and otherwise from
        /// GetProperty.
        /// </summary>
        public IReflectionFormat Reflection
        {
            get
            {
                if (TextFrame == null)
                    return GetProperty(nameof(Reflection)) as IReflectionFormat;
                return TextFrame.Reflection;
            }
        }

        /// <summary>
        /// The soft-edge format is taken from the source font when present, and otherwise from
        /// GetProperty.
        /// </summary>
        public ISoftEdgeFormat SoftEdge
        {
            get
            {
                if (TextFrame == null)
                    return GetProperty(nameof(SoftEdge)) as ISoftEdgeFormat;
                return TextFrame.SoftEdge;
            }
        }

        /// <summary>
        /// WordArt has no entry in PropertyNames, so GetPropertyName returns "WordArt" unchanged.
        /// </summary>
        public string WordArt
        {
            get
            {
                if (TextFrame == null)
                    return GetProperty(nameof(WordArt)) as string;
                return TextFrame.WordArt;
            }
        }

        /// <summary>
        /// 속성의 이름입니다.
        /// </summary>
        private static Dictionary<string, string> PropertyName = new Dictionary<string, string>
        {
            { "Name", "글꼴" },
            { "Size", "크기" },
            { "Color", "색" },
            { "FillFormat", "배경" },

            { "FontStyle", "글꼴 스타일" },

            { "Bold", "굵게" },
            { "Italic", "기울임" },
            { "Underline", "밑줄" },
            { "UnderlineColor", "밑줄 색" },
            { "StrikeThrough", "취소선" },
            { "DoubleStrikeThrough", "이중 취소선" },
            { "Superscript", "위첨자" },
            { "Subscript", "아래첨자" },

            { "BaselineOffset", "기준선 오프셋" },
            { "Smallcaps", "소문자를 작은 대문자로" },
            { "Allcaps", "모두 대문자로" },
            { "HeightEqualize", "문자 높이 일치" },
            { "Spacing", "간격" },
            { "Kerning", "커닝" },
        };

        /// <summary>
        /// 기본 속성입니다.
        /// </summary>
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

        /// <summary>
        /// Maps property names to the display labels that GetPropertyName returns. Keys must match
        /// the property names exactly, including case, for example "StrikeThrough" and "Smallcaps".
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
            { "Name", "글꼴" },
            { "Size", "크기" },
            { "Color", "색" },
            { "FontStyle", "스타일" },
            { "Bold", "굵게" },
            { "Italic", "기울임" },
            { "Underline", "밑줄" },
            { "UnderlineColor", "밑줄 색" },
            { "StrikeThrough", "취소선" },
            { "DoubleStrikeThrough", "이중 취소선" },
            { "Superscript", "위 첨자" },
            { "Subscript", "아래 첨자" },
            { "BaselineOffset", "기준선 위치" },
            { "Smallcaps", "소문자를 작은 대문자로 표시" },
            { "Allcaps", "대문자로 표시" },
            { "HeightEqualize", "높이 일치" },
            { "Spacing", "간격" },
            { "Kerning", "커닝" },
            { "FillFormat", "채우기 서식" },
            { "LineFormat", "선/테두리 서식" },
            { "ShadowFormat", "그림자 서식" },
            { "GlowFormat", "네온 서식" },
            { "Reflection", "반사 효과" },
            { "SoftEdge", "부드러운 가장자리" }
        };
    }
}
