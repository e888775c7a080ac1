/*
 * Wraps a PowerPoint media shape so that its playback settings can be compared against an answer
 * shape. Each setting property reads one of two sources. When a Reference is held, it reads the
 * live COM shape through Common.GetCOMProperty. When no Reference is held, it reads the stored
 * property set through GetProperty. Check compares these properties in a fixed order and collects
 * each mismatch into one CheckList. PropertyNames supplies the Korean display labels for the four
 * settings.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// 미디어 클립 도형
    /// </summary>
    public class MediaClip : Shape, ICheckElement
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public MediaClip()
            : base()
        {
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="_slide">슬라이드</param>
        /// <param name="_shape">도형</param>
        internal MediaClip(IShapeFinder _slide, Microsoft.Office.Interop.PowerPoint.Shape _shape)
            : base(_slide, _shape)
        {
            // After the base constructor has run, any shape whose Type is not msoMedia is
            // rejected, so every MediaClip built from a live shape is a media shape.
            if (_shape.Type != MsoShapeType.msoMedia) throw new ArgumentException("미디어 클립이 아닙니다.");
        }

        #region ICheckElement 멤버

        /// <summary>
        /// 처리 방식에 따라 다른 검사를 수행
        /// </summary>
        /// <param name="_op">실행할 작업</param>
        /// <param name="_value">정답 (확인은 NULL)</param>
        /// <returns>검사 결과</returns>
        public CheckList Check(CheckOperation _op, object _value)
        {
            // The list is labelled with this clip's ShapeType, and every entry added below goes
            // into this same list, which is then returned.
            CheckList s = new CheckList(ShapeType);
            // t is null both when _value is null and when it is of another type; the next two
            // checks tell these cases apart.
            MediaClip t = _value as MediaClip;
            switch (_op)
            {
                case CheckOperation.Equal:
                    // A missing answer yields a single failed entry, 있음 against 없음, and ends the
                    // check.
                    if (_value == null)
                        return s.Add(ShapeType, "있음", "없음", "정답과 다릅니다.", false);
                    // An answer of another type is reported as an error carrying both type names,
                    // and no property is compared.
                    if (t == null)
                        return s.AddError(ShapeType, this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    // A different ShapeType returns at once, so playback settings are only
                    // compared between clips of the same kind.
                    if (ShapeType != t.ShapeType) return s.Add("미디어 클립 종류", ShapeType, t.ShapeType, "정답과 다릅니다.", false);
                    // From here on each difference is added without returning, so one call can
                    // report up to four mismatches. The bool? comparisons below treat two nulls as
                    // equal but null against false as different.
                    if (PlayType != t.PlayType) s.Add("재생 방법", PlayType, t.PlayType, "정답과 다릅니다.", false);
                    if (LoopUntilStopped != t.LoopUntilStopped) s.Add("반복 재생", LoopUntilStopped, t.LoopUntilStopped, "정답과 다릅니다.", false);
                    if (RewindMovie != t.RewindMovie) s.Add("동영상 자동 되감기", RewindMovie, t.RewindMovie, "정답과 다릅니다.", false);
                    if (HideWhileNotPlaying != t.HideWhileNotPlaying) s.Add("쇼 동안 숨기기", HideWhileNotPlaying, t.HideWhileNotPlaying, "정답과 다릅니다.", false);
                    break;

                default:
                    // Equal is the only supported operation, and any other operation throws.
                    throw new CheckErrorException(_op);
            }
            return s;
        }

        #endregion

        /// <summary>
        /// 프로퍼티 이름 가져오기
        /// </summary>
        /// <param name="_property">프로퍼티</param>
        /// <returns>이름</returns>
        public override string GetPropertyName(string _property)
        {
            // Names found in PropertyNames get their Korean label; any other name is resolved by
            // the base Shape.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return base.GetPropertyName(_property);
        }

        /// <summary>
        /// 미디어 클립 재생 방법
        /// </summary>
        public string PlayType
        {
            get
            {
                // Without a live Reference the value comes from the stored property set, and it is
                // null when the stored value is not a string.
                if (Reference == null)
                    return GetProperty("PlayType") as string;
                else
                    return Common.GetCOMProperty(() =>
                    {
                        // Only ppAdvanceOnClick maps to 클릭하여 실행; every other advance mode is
                        // reported as 자동 실행. The null after the lambda is the fallback value given
                        // to Common.GetCOMProperty.
                        if (this.Reference.AnimationSettings.AdvanceMode == PpAdvanceMode.ppAdvanceOnClick)
                            return "클릭하여 실행";
                        else
                            return "자동 실행";
                    }, null);
            }
        }

        /// <summary>
        /// 반복 재생
        /// </summary>
        public bool? LoopUntilStopped
        {
            get
            {
                // The as bool? cast gives null when the stored value is not a boolean.
                if (Reference == null)
                    return GetProperty("LoopUntilStopped") as bool?;
                else
                    return Common.GetCOMProperty(() =>
                    {
                        // Missing PlaySettings or an msoTriStateMixed value gives null; otherwise
                        // only msoTrue maps to true, so msoFalse gives false.
                        if (this.Reference.AnimationSettings.PlaySettings == null ||
                            this.Reference.AnimationSettings.PlaySettings.LoopUntilStopped == MsoTriState.msoTriStateMixed)
                            return null;
                        else
                            return this.Reference.AnimationSettings.PlaySettings.LoopUntilStopped == MsoTriState.msoTrue;
                    }, null);
            }
        }

        /// <summary>
        /// 동영상 자동 되감기
        /// </summary>
        public bool? RewindMovie
        {
            get
            {
                if (Reference == null)
                    return GetProperty("RewindMovie") as bool?;
                else
                    return Common.GetCOMProperty(() =>
                    {
                        // Uses the same tri-state mapping as LoopUntilStopped: no PlaySettings or
                        // mixed gives null, msoTrue gives true, anything else false.
                        if (this.Reference.AnimationSettings.PlaySettings == null ||
                            this.Reference.AnimationSettings.PlaySettings.RewindMovie == MsoTriState.msoTriStateMixed)
                            return null;
                        else
                            return this.Reference.AnimationSettings.PlaySettings.RewindMovie == MsoTriState.msoTrue;
                    }, null);
            }
        }

        /// <summary>
        /// 쇼 동안 숨기기
        /// </summary>
        public bool? HideWhileNotPlaying
        {
            get
            {
                if (Reference == null)
                    return GetProperty("HideWhileNotPlaying") as bool?;
                else
                    return Common.GetCOMProperty(() =>
                    {
                        // Uses the same tri-state mapping again, so a clip with no PlaySettings
                        // reports null here rather than false.
                        if (this.Reference.AnimationSettings.PlaySettings == null ||
                            this.Reference.AnimationSettings.PlaySettings.HideWhileNotPlaying == MsoTriState.msoTriStateMixed)
                            return null;
                        else
                            return this.Reference.AnimationSettings.PlaySettings.HideWhileNotPlaying == MsoTriState.msoTrue;
                    }, null);
            }
        }

        /// <summary>
        /// 프로퍼티 이름
        /// </summary>
        private static Dictionary<string, string> PropertyNames =
            new Dictionary<string, string>()
            {
                { "PlayType", "재생 방법" },
                { "LoopUntilStopped", "반복 재생" },
                { "RewindMovie", "동영상 자동 되감기" },
                { "HideWhileNotPlaying", "쇼 동안 숨기기" },
            };
    }
}
