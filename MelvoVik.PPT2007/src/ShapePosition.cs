/*
 * Records a PowerPoint shape's position and size as fractions of the slide's width and height, so
 * that two shapes can be compared within a fixed tolerance. The internal constructor reads a live
 * shape and the current slide size. Serialize always includes the six geometry properties, and
 * Deserialized reads them back. Check compares against another ShapePosition through EqualPosition
 * and adds a failure entry to a CheckList when any fraction differs too much. ToString turns the
 * fractions back into slide units for display.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoVik.PPT2007 {
    public class ShapePosition : Jsonable, ICheckElement {
        /// <summary>
        /// Tolerance applied to each fraction on its own; 0.1 means a tenth of the slide's width or
        /// height and appears in messages as ±10%.
        /// </summary>
        public const float ERROR_RATE = 0.1f;

        public ShapePosition() {

        }
        /// <summary>
        /// Left and Right are divided by the slide width, Top and Bottom by the slide height. For
        /// example, a shape at Left 96 on a 960-wide slide stores 0.1. Right holds the shape's
        /// width fraction and Bottom its height fraction, not far-edge coordinates.
        /// </summary>
        internal ShapePosition(Microsoft.Office.Interop.PowerPoint.Shape _shape) {
            if (_shape == null) { throw new ArgumentNullException(nameof(_shape)); }
            var ppt = PowerPoint.CurrentInstance;
            this.Width = ppt.PageSetup.SlideWidthForShape;
            this.Height = ppt.PageSetup.SlideHeightForShape;
            this.Left = _shape.Left / this.Width;
            this.Top = _shape.Top / this.Height;
            this.Right = _shape.Width / this.Width;
            this.Bottom = _shape.Height / this.Height;
        }

        /// <summary>
        /// Names that Serialize always adds, so a deserialized object can rebuild both the
        /// fractions and the slide size.
        /// </summary>
        private static string[] RequiredProperties = new string[]
        {
            nameof(Width)
            , nameof(Height)
            , nameof(Left)
            , nameof(Top)
            , nameof(Right)
            , nameof(Bottom)
        };

        public override string Serialize(params string[] _properties) {
            // Concat followed by Distinct keeps the caller's names first and drops a duplicate
            // when the caller already asked for one of the required properties.
            return base.Serialize(_properties.Concat(RequiredProperties).Distinct().ToArray());
        }

        /// <summary>
        /// Width and Height are restored along with the fractions because ToString multiplies the
        /// fractions by them.
        /// </summary>
        public override void Deserialized() {
            Width = Convert.ToSingle(GetProperty(nameof(Width)));
            Height = Convert.ToSingle(GetProperty(nameof(Height)));
            Left = Convert.ToSingle(GetProperty(nameof(Left)));
            Top = Convert.ToSingle(GetProperty(nameof(Top)));
            Right = Convert.ToSingle(GetProperty(nameof(Right)));
            Bottom = Convert.ToSingle(GetProperty(nameof(Bottom)));
        }

        #region *** ICheckElement ****************************************************************************************************

        /// <summary>
        /// Only Equal is handled; any other operation throws CheckErrorException. A null value
        /// records a failed "missing" entry, and a non-ShapePosition value records a type-mismatch
        /// error. A position within tolerance returns the list with nothing added.
        /// </summary>
        public CheckList Check(CheckOperation _op, object _value) {
            CheckList list = new CheckList("도형 위치");
            ShapePosition instance = _value as ShapePosition;

            switch (_op) {
                // ==
                case CheckOperation.Equal: {
                        if (_value == null) { return list.Add("도형 위치", "있음", "없음", "정답과 다릅니다.", false); }
                        if (instance == null) { return list.AddError("도형 위치", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다."); }

                        if (!EqualPosition(instance, ERROR_RATE)) {
                            // Rounding ERROR_RATE times 100 keeps float noise out of the message,
                            // so it shows 10.
                            list.Add("도형 위치", this, instance, string.Format("도형의 위치 또는 크기가 정답과 많이 다릅니다. (오차 범위: ±{0}%)", Math.Round(ERROR_RATE * 100)), false);
                        }
                    }
                    break;

                // default
                default: throw new CheckErrorException(_op);
            }

            return list;
        }

        #endregion

        #region *** GetPropertyName **************************************************************************************************

        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Name", "이름" }
            , { "ShapeType", "도형 종류" }
            , { "ShapeStyle", "스타일" }
            , { "BackgroundStyle", "배경 스타일" }
            , { nameof(Left), "가로 좌표" }
            , { nameof(Top), "세로 좌표" }
            , { nameof(Right), "너비" }
            , { nameof(Bottom), "높이" }
            , { "Rotation", "회전" }
            , { "HorizontalFlip", "가로 반전" }
            , { "VerticalFlip", "세로 반전" }

            , { "ZOrderPosition", "순서" }
            , { "TopLeftCell", "왼쪽 위 셀" }
            , { "BottomRightCell", "오른쪽 아래 셀" }
            , { "PositionOnCell", "위치" }

            , { "LockAspectRatio", "가로 세로 비율 고정" }
            , { "Placement", "개체 위치 지정" }
            , { "Locked", "개체 잠금" }
            , { "Visible", "표시" }
            , { "AlternativeText", "대체 텍스트" }
            , { "PictureFilename", "그림 파일" }

            , { "FillFormat", "채우기" }
            , { "LineFormat", "선" }
            , { "ShadowFormat", "그림자" }
            , { "GlowFormat", "네온" }
            , { "Reflection", "반사" }
            , { "SoftEdge", "부드러운 가장자리" }
            , { "ThreeD", "3차원" }
            , { "PlaceholderFormat", "개체 틀" }
            , { "PictureFormat", "그림 서식" }
            , { "Text", "텍스트" }
            , { "TextFrame", "글상자" }
            , { "Hyperlink", "하이퍼링크" }
            , { "OnAction", "매크로" }
        };

        /// <summary>
        /// Returns the mapped Korean label, or the property name unchanged when no label is mapped.
        /// </summary>
        public virtual string GetPropertyName(string _property) {
            if (PropertyNames.ContainsKey(_property)) { return PropertyNames[_property]; }
            return _property;
        }

        #endregion

        #region *** ToString **************************************************************************************************************

        /// <summary>
        /// These hold the slide's dimensions, not the shape's, and EqualPosition does not compare
        /// them.
        /// </summary>
        public float Width { get; set; }
        public float Height { get; set; }

        [JsonProperty()] public float Left { get; protected set; }     // %
        [JsonProperty()] public float Top { get; protected set; }     // %
        [JsonProperty()] public float Right { get; protected set; }     // %
        [JsonProperty()] public float Bottom { get; protected set; }     // %


        /// <summary>
        /// Uses absolute differences checked against the rate with a strict greater-than, so a
        /// difference exactly equal to the rate still passes. For example, Left 0.30 against 0.38
        /// differs by 0.08 and passes at 0.1, while 0.30 against 0.45 differs by 0.15 and fails.
        /// </summary>
        public bool EqualPosition(ShapePosition _target, float _error_rate) {
            float left = Math.Abs(Left - _target.Left),
                top = Math.Abs(Top - _target.Top),
                right = Math.Abs(Right - _target.Right),
                bottom = Math.Abs(Bottom - _target.Bottom);

            if (left > _error_rate) { return false; }
            if (top > _error_rate) { return false; }
            if (right > _error_rate) { return false; }
            if (bottom > _error_rate) { return false; }

            return true;
        }

        /// <summary>
        /// Multiplies each fraction back by the slide width or height and rounds to one decimal,
        /// joined with &lt;br/&gt; for HTML display; Left 0.1 on a width of 960 shows as 96.
        /// </summary>
        public override string ToString() {
            return string.Format("가로 위치: {0}<br/>세로 위치: {1}<br/>너비: {2}<br/>높이: {3}"
                , Math.Round(Left * Width, 1)
                , Math.Round(Top * Height, 1)
                , Math.Round(Right * Width, 1)
                , Math.Round(Bottom * Height, 1)
                );
        }

        #endregion
    }
}
