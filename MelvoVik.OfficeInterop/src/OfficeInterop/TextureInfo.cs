/*
 * Describes a texture or picture fill: a pattern type and texture name, plus tiling, offsets,
 * scales and alignment, all kept as strings, for picture fills. Values come either from one of the
 * constructors or from stored JSON through Deserialized, which reads every property back by name.
 * ToString gives the short or detailed form depending on IsTile, and Check compares the fill with
 * another value for the Equal and NotEqual operations.
 */
using MelvoVik.CheckModel;
using System;

namespace MelvoVik.OfficeInterop
{
    /// <summary>채우기>질감</summary>
    public class TextureInfo : Jsonable, ICheckElement
    {
        /// <summary>무늬 이름</summary>
        public string Type { get; set; }
        /// <summary>질감 이름</summary>
        public string Name { get; set; }
        /// <summary>타일 설정 여부</summary>
        public bool IsTile { get; set; }
        /// <summary>오프셋X (Picture)</summary>
        public string OffsetX { get; set; }
        /// <summary>오프셋Y (Picture)</summary>
        public string OffsetY { get; set; }
        /// <summary>배율X</summary>
        public string HorizontalScale { get; set; }
        /// <summary>배율Y</summary>
        public string VerticalScale { get; set; }
        /// <summary>맞춤 (Picture)</summary>
        public string Alignment { get; set; }
        //================================================================================
        /// <summary>(추)질감 없음</summary>
        public TextureInfo()
        {
            // The empty state leaves IsTile false and the picture fields null, so ToString returns
            // just "없음".
            Type = "없음";
            Name = "없음";
        }
        /// <summary>(추)무늬 채우기</summary>
        public TextureInfo(string _type, string _name)
        {
            // Pattern fills leave IsTile false, so the picture fields stay null and are never
            // printed.
            Type = _type;
            Name = _name;
        }
        /// <summary>(추)그림 형식</summary>
        public TextureInfo(string _type, string _name, string _offsetx, string _offsety, string _hscale, string _vscale, string _align)
        {
            Type = _type;
            Name = _name;
            IsTile = true;      //그림을 질감으로 사용하면 타일만 설정
            OffsetX = _offsetx;
            OffsetY = _offsety;
            HorizontalScale = _hscale;
            VerticalScale = _vscale;
            Alignment = _align;
        }
        //================================================================================
        public override void Deserialized()
        {
            Type = GetProperty("Type") as string;
            Name = GetProperty("Name") as string;
            // A missing or non-boolean stored value turns into null here instead of throwing.
            var tile = GetProperty("IsTile") as bool?;
            // A null from the previous line counts as not tiled, so older data without IsTile
            // reads as a plain pattern fill.
            IsTile = tile.HasValue && tile.Value;
            OffsetX = GetProperty("OffsetX") as string;
            OffsetY = GetProperty("OffsetY") as string;
            HorizontalScale = GetProperty("HorizontalScale") as string;
            VerticalScale = GetProperty("VerticalScale") as string;
            Alignment = GetProperty("Alignment") as string;
        }
        public override string ToString()
        {
            // Only tiled fills print their settings; for example Type "그림" with offsets "0", "0",
            // scales "100%", "100%" and alignment "가운데" gives "그림 (오프셋 X: 0, 오프셋 Y: 0, 배율 X: 100%,
            // 배율 Y: 100%, 맞춤: 가운데)".
            if (!IsTile) return Type;
            return string.Format("{0} (오프셋 X: {1}, 오프셋 Y: {2}, 배율 X: {3}, 배율 Y: {4}, 맞춤: {5})",
                Type, OffsetX, OffsetY, HorizontalScale, VerticalScale, Alignment);
        }
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList r = new CheckList();

            var other = _value as TextureInfo;
            switch (_op)
            {
                // As in the other fill types, Equal reports a missing value or a wrong type and
                // returns without comparing any other field.
                case CheckOperation.Equal:
                    if (_value == null)
                        return r.Add("그림/질감", "있음", "없음", "비교 대상이 없습니다.");
                    else if (other == null)
                        return r.Add("그림/질감", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    // Once the type matches, no field is compared, so any two TextureInfo values
                    // pass Equal with an empty list.
                    break;
                // NotEqual adds no results, so a texture never counts as matching the answer too
                // closely.
                case CheckOperation.NotEqual:
                    break;
                default:
                    // Any operation other than Equal and NotEqual is rejected with
                    // CheckErrorException.
                    throw new CheckErrorException(_op);
            }

            return r;
        }
    }
}
