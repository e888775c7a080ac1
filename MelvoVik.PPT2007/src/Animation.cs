/*
 * Turns a PowerPoint animation Effect into labelled values and compares two of them. The
 * constructor sorts the effect into a kind label and a style label by looking its effect code up
 * in the exit, entry, emphasis and path tables. It then appends a direction or amount suffix from
 * GetEffectParameter and stores kind, style and order in the property bag. When Reference holds
 * the live Effect, the timing, sound and after-effect getters read PowerPoint on each call;
 * otherwise they read stored properties. Check compares trigger, order, kind and style against
 * another Animation, and GetEffect repeats the constructor's classification for static callers.
 */
using Microsoft.Office.Interop.PowerPoint;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoVik.PPT2007
{
	/// <summary>
	/// 애니메이션 정보를 가진 클래스입니다.
	/// </summary>
	public class Animation : Jsonable, ICheckElement, IPropertyProvider
	{
		/// <summary>
		/// The live COM effect, set only by the two-argument constructor and null for instances
		/// made with the parameterless one. In each getter that checks it, this null test decides
		/// whether the value comes from PowerPoint or from the stored property bag.
		/// </summary>
		private Effect Reference = null;

		/// <summary>
		/// Leaves Reference null, so TriggerType, Duration, Delay, Repeat, RewindAtEnd, SoundEffect
		/// and AfterEffect all read from stored properties instead of PowerPoint.
		/// </summary>
		public Animation()
		{
		}

		/// <summary>
		/// 클래스 생성자입니다.
		/// </summary>
		/// <param name="_order">애니메이션 순서</param>
		/// <param name="_effect">COM 애니메이션 객체</param>
		public Animation(int _order, Effect _effect)
		{
			if (_effect == null)
				throw new ArgumentNullException("_anim");

			this.Reference = _effect;

			String type, style;
			try
			{
				// The exit flag is tested first because the same effect codes appear in both the
				// entry and exit tables with different labels; for example, Fly is "날아오기" when
				// entering but "날아가기" when exiting. An exit code missing from ExitEffects keeps
				// its enum name as the style.
				var blnIsExit = _effect.Exit == Microsoft.Office.Core.MsoTriState.msoTrue;
				if (blnIsExit)
				{
					type = "끝내기";
					style = ExitEffects.ContainsKey(_effect.EffectType) ?
						ExitEffects[_effect.EffectType] : _effect.EffectType.ToString();
				}
				else if (EntryEffects.ContainsKey(_effect.EffectType))
				{
					type = "나타내기";
					style = EntryEffects[_effect.EffectType];
				}
				else if (EmphasisEffects.ContainsKey(_effect.EffectType))
				{
					type = "강조";
					style = EmphasisEffects[_effect.EffectType];
				}
				else if (PathEffects.ContainsKey(_effect.EffectType))
				{
					type = "이동 경로";
					style = PathEffects[_effect.EffectType];
				}
				else
				{
					// Reached only when the code is in none of the entry, emphasis or path tables;
					// the enum name becomes the style so something is still shown.
					type = "알 수 없음";
					style = _effect.EffectType.ToString();
				}

				//스타일 뒤에 필요한 경우에 한해서 값을 추가합니다.
				var strParameter = Animation.GetEffectParameter(_effect, blnIsExit);
				// The suffix is wrapped in parentheses only when present. When GetEffectParameter
				// returns null, concatenating null leaves the style unchanged, so Appear with no
				// direction stays "나타내기", while Fly entering with direction Left becomes
				// "날아오기(왼쪽으로)".
				if (strParameter != null)
					strParameter = String.Format("({0})", strParameter);

				style = style + strParameter;
			}
			catch
			{
				// Any exception while reading the effect lands here, including one from reading
				// EffectType or EffectParameters inside GetEffectParameter. Both labels are then
				// replaced with the emphasis kind and the "깜빡이기" style, and any partial result is
				// discarded.
				type = "강조";
				style = "깜빡이기";
			}

			// These three stored values are the only ones the constructor writes; the EffectType
			// and AnimationStyle getters always read them back, even when Reference is set.
			this.SetProperty("EffectType", type);
			this.SetProperty("AnimationStyle", style);
			this.SetProperty("Order", _order);
		}

		/// <summary>
		/// Nothing is rebuilt here; with Reference null, the getters read the stored properties
		/// directly.
		/// </summary>
		override public void Deserialized()
		{
		}

		/// <summary>
		/// 프로퍼티 값을 검사합니다.
		/// </summary>
		/// <param name="_op">검사 연산자</param>
		/// <param name="_value">정답 값</param>
		/// <returns>검사 내용</returns>
		public CheckList Check(CheckOperation _op, object _value)
		{
			// The list collects one entry per differing field; when every compared field matches,
			// it is returned with no entries added here.
			var lst = new CheckList("애니메이션");
			var right = _value as Animation;

			switch (_op)
			{
				case CheckOperation.Equal:
					// A null answer is reported as a single present-versus-absent mismatch and
					// ends the check at once.
					if (_value == null)
						return lst.Add("애니메이션", "있음", "없음", "정답과 다릅니다.", false);

					// A non-null answer of another type is reported as an error naming both
					// runtime types, and no fields are compared.
					if (right == null)
						return lst.AddError("애니메이션", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

					// TriggerType is compared as a string, so the live text from Reference is
					// matched against whatever the answer yields; both sides must produce
					// identical labels such as "클릭할 때".
					if (this.TriggerType != right.TriggerType)
						lst.Add("시작", this.TriggerType, right.TriggerType, "정답과 다릅니다.", false);

					if (this.Order != right.Order)
						lst.Add("순서", this.Order, right.Order, "정답과 다릅니다.", false);

					// A kind mismatch reports kind and style together in one entry, e.g. "나타내기
					// 날아오기(왼쪽으로)" against "끝내기 날아가기(왼쪽에서)". The style alone is compared only when
					// the kinds agree, so one difference is never reported twice.
					if (this.EffectType != right.EffectType)
						lst.Add("효과 종류", String.Format("{0} {1}", this.EffectType, this.AnimationStyle), String.Format("{0} {1}", right.EffectType, right.AnimationStyle), "정답과 다릅니다.", false);
					else if (this.AnimationStyle != right.AnimationStyle)
						lst.Add("애니메이션 스타일", this.AnimationStyle, right.AnimationStyle, "정답과 다릅니다.", false);

					return lst;

				default:
					// Only Equal is supported. Any other operator throws.
					throw new CheckErrorException(_op);
			}
		}

		/// <summary>
		/// 프로퍼티의 표시 이름을 받아옵니다.
		/// </summary>
		/// <param name="_property">프로퍼티 이름</param>
		/// <returns>표시 이름</returns>
		public string GetPropertyName(string _property)
		{
			// Names without a display label, meaning anything but Order, EffectType and
			// AnimationStyle, are returned unchanged.
			return PropertyNames.ContainsKey(_property) ? PropertyNames[_property] : _property;
		}

		#region 애니메이션 속성

		/// <summary>
		/// 애니메이션 순서를 받아옵니다.
		/// </summary>
		public int Order
		{
			get
			{
				// Convert.ToInt32 accepts the stored value whatever numeric type it was kept as,
				// and a missing (null) value gives 0.
				return Convert.ToInt32(this.GetProperty("Order"));
			}
		}

		/// <summary>
		/// 애니메이션 시작 조건을 받아옵니다.
		/// </summary>
		public string TriggerType
		{
			get
			{
				// Without a live effect, the value comes from the stored "TriggerType" property;
				// the constructor never writes that key.
				if (Reference == null) return this.GetProperty("TriggerType") as string;

				// Each call reads PowerPoint again through Common.GetCOMProperty; nothing is
				// cached.
				return OfficeInterop.Common.GetCOMProperty(() =>
				{
					switch (Reference.Timing.TriggerType)
					{
						case Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick:
							return "클릭할 때";

						case Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious:
							return "이전 효과와 함께";

						case Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious:
							return "이전 효과 다음에";

						case Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick:
							// The triggering shape's name is embedded in brackets, e.g. a shape
							// named "Button 1" gives "[Button 1] 도형을 클릭할 때".
							return String.Format("[{0}] 도형을 클릭할 때", Reference.Timing.TriggerShape.Name);

						case Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerMixed:
							return "자동";

						case Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerNone:
							return "없음";

						// Any trigger value not listed yields null.
						default:
							return null;
					}
				});
			}
		}

		/// <summary>
		/// 애니메이션 시간을 받아옵니다.
		/// </summary>
		public string Duration
		{
			get
			{
				if (Reference == null) return this.GetProperty("Duration") as string;

				// The value is rounded to two decimals before formatting, so a duration of 1.234
				// reads as "1.23" and 2.0 as "2". Convert.ToString uses the current culture, which
				// decides the decimal separator.
				return Common.GetCOMProperty(() => Convert.ToString(Math.Round(Reference.Timing.Duration, 2)));
			}
		}

		/// <summary>
		/// 애니메이션 지연 시간을 받아옵니다.
		/// </summary>
		public string Delay
		{
			get
			{
				if (Reference == null) return this.GetProperty("Delay") as string;

				// Uses the same two-decimal rounding as Duration, applied to the trigger delay.
				return Common.GetCOMProperty(() => Convert.ToString(Math.Round(Reference.Timing.TriggerDelayTime, 2)));
			}
		}

		/// <summary>
		/// 애니메이션 반복 횟수를 받아옵니다.
		/// </summary>
		public string Repeat
		{
			get
			{
				if (Reference == null) return this.GetProperty("Repeat") as string;

				// RepeatCount is formatted without rounding.
				return Common.GetCOMProperty(() => Convert.ToString(Reference.Timing.RepeatCount));
			}
		}

		/// <summary>
		/// 끝난 후 이전 상태로 감기를 받아옵니다.
		/// </summary>
		public Boolean RewindAtEnd
		{
			get
			{
				// A missing stored value reads as false; the live read passes false as its second
				// argument, matching that default.
				if (Reference == null) return this.GetPropertyAsBool("RewindAtEnd", false);

				return Common.GetCOMProperty(() => Reference.Timing.RewindAtEnd == Microsoft.Office.Core.MsoTriState.msoTrue, false);
			}
		}

		/// <summary>
		/// 사운드 효과를 받아옵니다.
		/// </summary>
		public string SoundEffect
		{
			get
			{
				if (Reference == null) return this.GetProperty("SoundEffect") as string;

				return Common.GetCOMProperty(() =>
				{
					// A ppSoundNone type gives null instead of a name, so "no sound" and a missing
					// stored value look the same to callers.
					if (Reference.EffectInformation.SoundEffect.Type == PpSoundEffectType.ppSoundNone)
						return null;

					return Reference.EffectInformation.SoundEffect.Name;
				});
			}
		}

		/// <summary>
		/// 애니메이션 후 효과를 받아옵니다.
		/// </summary>
		public string AfterEffect
		{
			get
			{
				if (Reference == null) return this.GetProperty("AfterEffect") as string;

				return Common.GetCOMProperty(() =>
				{
					// Only the Dim case reads a second property, placing the dim colour's name in
					// parentheses; any after-effect not listed gives null.
					switch (Reference.EffectInformation.AfterEffect)
					{
						case MsoAnimAfterEffect.msoAnimAfterEffectNone:
							return "흐리게 안 함";

						case MsoAnimAfterEffect.msoAnimAfterEffectDim:
							return String.Format("흐리게({0})", PowerPoint.ColorFromColorFormat(Reference.EffectInformation.Dim).Name);

						case MsoAnimAfterEffect.msoAnimAfterEffectHide:
							return "애니메이션 후 숨기기";

						case MsoAnimAfterEffect.msoAnimAfterEffectHideOnNextClick:
							return "다음 클릭 후 숨기기";

						default:
							return null;
					}
				});
			}
		}

		/// <summary>
		/// 애니메이션 유형을 받아옵니다.
		/// </summary>
		public string EffectType
		{
			get
			{
				// Never reads Reference: the label is the one computed and stored by the
				// constructor, so it stays fixed even if the slide's effect changes afterwards.
				return this.GetProperty("EffectType") as string;
			}
		}

		/// <summary>
		/// 애니메이션 스타일을 받아옵니다.
		/// </summary>
		public string AnimationStyle
		{
			get
			{
				// Like EffectType, read from the stored value; it includes any parenthesized
				// suffix added at construction.
				return this.GetProperty("AnimationStyle") as string;
			}
		}

		#endregion

		#region Internal properties

		#region EffectType Dictionary

		/// <summary>
		/// Entrance labels keyed by effect code, consulted only for non-exit effects and before the
		/// emphasis and path tables.
		/// </summary>
		private static Dictionary<MsoAnimEffect, String> EntryEffects = new Dictionary<MsoAnimEffect, string> {
					{ MsoAnimEffect.msoAnimEffectAppear, "나타내기" },
					{ MsoAnimEffect.msoAnimEffectFade, "밝기 변화" },
					{ MsoAnimEffect.msoAnimEffectFly, "날아오기" },
					{ MsoAnimEffect.msoAnimEffectAscend, "떠오르며 올라오기" },
					{ MsoAnimEffect.msoAnimEffectSplit, "나누기" },
					{ MsoAnimEffect.msoAnimEffectWipe, "닦아내기" },
					{ MsoAnimEffect.msoAnimEffectCircle, "도형-원형" },
					{ MsoAnimEffect.msoAnimEffectWheel, "시계방향" },
					{ MsoAnimEffect.msoAnimEffectRandomBars, "실선 무늬" },
					{ MsoAnimEffect.msoAnimEffectGrowAndTurn, "회전하며 밝기 변화" },
					{ MsoAnimEffect.msoAnimEffectFadedZoom, "확대/축소" },
					{ MsoAnimEffect.msoAnimEffectFadedSwivel, "회전" },
					{ MsoAnimEffect.msoAnimEffectBounce, "바운드" },
					{ MsoAnimEffect.msoAnimEffectWedge, "V자형" },
					{ MsoAnimEffect.msoAnimEffectStrips, "계단 모양" },
					{ MsoAnimEffect.msoAnimEffectPeek, "내밀기" },
					{ MsoAnimEffect.msoAnimEffectDiamond, "도형-다이아몬드" },
					{ MsoAnimEffect.msoAnimEffectCheckerboard, "바둑판 무늬" },
					{ MsoAnimEffect.msoAnimEffectBlinds, "블라인드" },
					{ MsoAnimEffect.msoAnimEffectBox, "도형-상자" },
					{ MsoAnimEffect.msoAnimEffectPlus, "도형-더하기 기호" },
					{ MsoAnimEffect.msoAnimEffectExpand, "확장" },
					{ MsoAnimEffect.msoAnimEffectZoom, "기본 확대/축소" },
					{ MsoAnimEffect.msoAnimEffectStretch, "늘이기" },
					{ MsoAnimEffect.msoAnimEffectSpinner, "돌기" },
					{ MsoAnimEffect.msoAnimEffectRiseUp, "떠오르기" },
					{ MsoAnimEffect.msoAnimEffectDescend, "떠오르며 내려가기" },
					{ MsoAnimEffect.msoAnimEffectStretchy, "압축" },
					{ MsoAnimEffect.msoAnimEffectCenterRevolve, "중심 회전" },
					{ MsoAnimEffect.msoAnimEffectSwivel, "기본 회전" },
					{ MsoAnimEffect.msoAnimEffectPinwheel, "바람개비" },
					{ MsoAnimEffect.msoAnimEffectBoomerang, "부메랑" },
					{ MsoAnimEffect.msoAnimEffectFloat, "선회 비행 2" },
					{ MsoAnimEffect.msoAnimEffectCredits, "영화 크레디트" },
					{ MsoAnimEffect.msoAnimEffectSpiral, "휘돌아 나타내기" },
					{ MsoAnimEffect.msoAnimEffectArcUp, "휘어 올라가기" },
					{ MsoAnimEffect.msoAnimEffectDissolve, "흩어 뿌리기" },
					{ MsoAnimEffect.msoAnimEffectSwish, "떨어지기" },
					{ MsoAnimEffect.msoAnimEffectFlip, "튀기기" },
					{ MsoAnimEffect.msoAnimEffectWhip, "휘리릭" }
				};

		/// <summary>
		/// Exit labels for the same keys as EntryEffects. Several differ from the entry label, e.g.
		/// Expand is "확장" entering but "수축" exiting, and Stretch is "늘이기" versus "붕괴".
		/// </summary>
		private static Dictionary<MsoAnimEffect, String> ExitEffects = new Dictionary<MsoAnimEffect, string> {
					{ MsoAnimEffect.msoAnimEffectAppear, "사라지기" },
					{ MsoAnimEffect.msoAnimEffectFade, "밝기 변화" },
					{ MsoAnimEffect.msoAnimEffectFly, "날아가기" },
					{ MsoAnimEffect.msoAnimEffectAscend, "떠오르며 내려가기" },
					{ MsoAnimEffect.msoAnimEffectSplit, "나누기" },
					{ MsoAnimEffect.msoAnimEffectWipe, "닦아내기" },
					{ MsoAnimEffect.msoAnimEffectCircle, "도형-원형" },
					{ MsoAnimEffect.msoAnimEffectWheel, "시계방향" },
					{ MsoAnimEffect.msoAnimEffectRandomBars, "실선 무늬" },
					{ MsoAnimEffect.msoAnimEffectGrowAndTurn, "축소하면서 회전" },
					{ MsoAnimEffect.msoAnimEffectFadedZoom, "확대/축소" },
					{ MsoAnimEffect.msoAnimEffectFadedSwivel, "회전" },
					{ MsoAnimEffect.msoAnimEffectBounce, "바운드" },
					{ MsoAnimEffect.msoAnimEffectWedge, "V자형" },
					{ MsoAnimEffect.msoAnimEffectStrips, "계단 모양" },
					{ MsoAnimEffect.msoAnimEffectPeek, "내밀기" },
					{ MsoAnimEffect.msoAnimEffectDiamond, "도형-다이아몬드" },
					{ MsoAnimEffect.msoAnimEffectCheckerboard, "바둑판 무늬" },
					{ MsoAnimEffect.msoAnimEffectBlinds, "블라인드" },
					{ MsoAnimEffect.msoAnimEffectBox, "도형-상자" },
					{ MsoAnimEffect.msoAnimEffectPlus, "도형-더하기 기호" },
					{ MsoAnimEffect.msoAnimEffectExpand, "수축" },
					{ MsoAnimEffect.msoAnimEffectZoom, "기본 확대/축소" },
					{ MsoAnimEffect.msoAnimEffectStretch, "붕괴" },
					{ MsoAnimEffect.msoAnimEffectSpinner, "돌기" },
					{ MsoAnimEffect.msoAnimEffectRiseUp, "하강" },
					{ MsoAnimEffect.msoAnimEffectDescend, "떠오르며 올라오기" },
					{ MsoAnimEffect.msoAnimEffectStretchy, "압축" },
					{ MsoAnimEffect.msoAnimEffectCenterRevolve, "중심 회전" },
					{ MsoAnimEffect.msoAnimEffectSwivel, "기본 회전" },
					{ MsoAnimEffect.msoAnimEffectPinwheel, "바람개비" },
					{ MsoAnimEffect.msoAnimEffectBoomerang, "부메랑" },
					{ MsoAnimEffect.msoAnimEffectFloat, "선회 비행 2" },
					{ MsoAnimEffect.msoAnimEffectCredits, "영화 크레디트" },
					{ MsoAnimEffect.msoAnimEffectSpiral, "휘돌아 사라지기" },
					{ MsoAnimEffect.msoAnimEffectArcUp, "휘어 내려가기" },
					{ MsoAnimEffect.msoAnimEffectDissolve, "흩뿌려 사라지기" },
					{ MsoAnimEffect.msoAnimEffectSwish, "떨어지기" },
					{ MsoAnimEffect.msoAnimEffectFlip, "튀기기" },
					{ MsoAnimEffect.msoAnimEffectWhip, "휘리릭" }
				};

		/// <summary>
		/// Emphasis labels, tried after EntryEffects for non-exit effects.
		/// </summary>
		private static Dictionary<MsoAnimEffect, String> EmphasisEffects = new Dictionary<MsoAnimEffect, string> {
					{ MsoAnimEffect.msoAnimEffectChangeFontColor, "글꼴 색" },
					{ MsoAnimEffect.msoAnimEffectBoldFlash, "굵게 번쩍이기" },
					{ MsoAnimEffect.msoAnimEffectBrushOnUnderline, "밑줄 긋기" },
					{ MsoAnimEffect.msoAnimEffectBoldReveal, "굵게 나타내기" },
					{ MsoAnimEffect.msoAnimEffectWave, "물결" },
					{ MsoAnimEffect.msoAnimEffectGrowWithColor, "변색 확대" },
					{ MsoAnimEffect.msoAnimEffectBrushOnColor, "색칠하기" },
					{ MsoAnimEffect.msoAnimEffectShimmer, "올록볼록" },
					{ MsoAnimEffect.msoAnimEffectFlashBulb, "펄스" },
					{ MsoAnimEffect.msoAnimEffectFlicker, "색 파동" },
					{ MsoAnimEffect.msoAnimEffectTeeter, "흔들기" },
					{ MsoAnimEffect.msoAnimEffectSpin, "회전" },
					{ MsoAnimEffect.msoAnimEffectGrowShrink, "크게/작게" },
					{ MsoAnimEffect.msoAnimEffectDesaturate, "흐리기" },
					{ MsoAnimEffect.msoAnimEffectDarken, "어둡게 만들기" },
					{ MsoAnimEffect.msoAnimEffectLighten, "연하게 만들기" },
					{ MsoAnimEffect.msoAnimEffectTransparency, "투명" },
					{ MsoAnimEffect.msoAnimEffectColorBlend, "개체 색" },
					{ MsoAnimEffect.msoAnimEffectComplementaryColor, "보색" },
					{ MsoAnimEffect.msoAnimEffectChangeLineColor, "선 색" },
					{ MsoAnimEffect.msoAnimEffectContrastingColor, "대비색" },
					{ MsoAnimEffect.msoAnimEffectComplementaryColor2, "보색2" }
				};

		/// <summary>
		/// Motion path labels, tried last; this table includes msoAnimEffectCustom, so a custom
		/// path gets a label rather than its enum name.
		/// </summary>
		private static Dictionary<MsoAnimEffect, String> PathEffects = new Dictionary<MsoAnimEffect, string> {
					{ MsoAnimEffect.msoAnimEffectPathDown, "선-아래쪽" },
					{ MsoAnimEffect.msoAnimEffectPathLeft, "선-왼쪽" },
					{ MsoAnimEffect.msoAnimEffectPathRight, "선-오른쪽" },
					{ MsoAnimEffect.msoAnimEffectPathUp, "선-위쪽" },
					{ MsoAnimEffect.msoAnimEffectPathArcDown, "타원-아래쪽" },
					{ MsoAnimEffect.msoAnimEffectPathArcLeft, "타원-왼쪽" },
					{ MsoAnimEffect.msoAnimEffectPathArcRight, "타원-오른쪽" },
					{ MsoAnimEffect.msoAnimEffectPathArcUp, "타원-위쪽" },
					{ MsoAnimEffect.msoAnimEffectPathTurnDown, "회전-아래쪽" },
					{ MsoAnimEffect.msoAnimEffectPathTurnRight, "회전-오른쪽 아래로" },
					{ MsoAnimEffect.msoAnimEffectPathTurnUp, "회전-위쪽" },
					{ MsoAnimEffect.msoAnimEffectPathTurnUpRight, "회전-오른쪽 위로" },
					{ MsoAnimEffect.msoAnimEffectPath4PointStar, "4 꼭지점 별" },
					{ MsoAnimEffect.msoAnimEffectPath5PointStar, "5 꼭지점 별" },
					{ MsoAnimEffect.msoAnimEffectPath6PointStar, "6 꼭지점 별" },
					{ MsoAnimEffect.msoAnimEffectPath8PointStar, "8 꼭지점 별" },
					{ MsoAnimEffect.msoAnimEffectPathDiamond, "다이아몬드" },
					{ MsoAnimEffect.msoAnimEffectPathTeardrop, "물방울" },
					{ MsoAnimEffect.msoAnimEffectPathFootball, "미식축구 공" },
					{ MsoAnimEffect.msoAnimEffectPathTrapezoid, "사다리꼴" },
					{ MsoAnimEffect.msoAnimEffectPathPentagon, "오각형" },
					{ MsoAnimEffect.msoAnimEffectPathCircle, "원형" },
					{ MsoAnimEffect.msoAnimEffectPathHexagon, "육각형" },
					{ MsoAnimEffect.msoAnimEffectPathSquare, "정사각형" },
					{ MsoAnimEffect.msoAnimEffectPathEqualTriangle, "정삼각형" },
					{ MsoAnimEffect.msoAnimEffectPathRightTriangle, "직각삼각형" },
					{ MsoAnimEffect.msoAnimEffectPathCrescentMoon, "초승달" },
					{ MsoAnimEffect.msoAnimEffectPathOctagon, "팔각형" },
					{ MsoAnimEffect.msoAnimEffectPathParallelogram, "평행 사변형" },
					{ MsoAnimEffect.msoAnimEffectPathHeart, "하트" },
					{ MsoAnimEffect.msoAnimEffectPathSCurve1, "S자 1" },
					{ MsoAnimEffect.msoAnimEffectPathSCurve2, "S자 2" },
					{ MsoAnimEffect.msoAnimEffectPathStairsDown, "계단 내려가기" },
					{ MsoAnimEffect.msoAnimEffectPathFunnel, "깔때기" },
					{ MsoAnimEffect.msoAnimEffectPathWave, "물결" },
					{ MsoAnimEffect.msoAnimEffectPathHeartbeat, "박동" },
					{ MsoAnimEffect.msoAnimEffectPathSineWave, "사인 곡선" },
					{ MsoAnimEffect.msoAnimEffectPathSpring, "스프링" },
					{ MsoAnimEffect.msoAnimEffectPathSpiralLeft, "왼쪽으로 감기" },
					{ MsoAnimEffect.msoAnimEffectPathBounceLeft, "왼쪽으로 바운드" },
					{ MsoAnimEffect.msoAnimEffectPathCurvyLeft, "왼쪽으로 휘기" },
					{ MsoAnimEffect.msoAnimEffectPathDiagonalDownRight, "오른쪽 아래로" },
					{ MsoAnimEffect.msoAnimEffectPathDiagonalUpRight, "오른쪽 위로" },
					{ MsoAnimEffect.msoAnimEffectPathSpiralRight, "오른쪽으로 감기" },
					{ MsoAnimEffect.msoAnimEffectPathBounceRight, "오른쪽으로 바운드" },
					{ MsoAnimEffect.msoAnimEffectPathCurvyRight, "오른쪽으로 휘기" },
					{ MsoAnimEffect.msoAnimEffectPathDecayingWave, "작아지는 물결" },
					{ MsoAnimEffect.msoAnimEffectPathZigzag, "지그재그" },
					{ MsoAnimEffect.msoAnimEffectPathVerticalFigure8, "8자" },
					{ MsoAnimEffect.msoAnimEffectPathHorizontalFigure8, "누운 8자" },
					{ MsoAnimEffect.msoAnimEffectPathCurvedX, "둥근 X" },
					{ MsoAnimEffect.msoAnimEffectPathCurvyStar, "둥근 별" },
					{ MsoAnimEffect.msoAnimEffectPathCurvedSquare, "둥근 사각형" },
					{ MsoAnimEffect.msoAnimEffectPathPeanut, "땅콩" },
					{ MsoAnimEffect.msoAnimEffectPathPointyStar, "뾰족한 별" },
					{ MsoAnimEffect.msoAnimEffectPathSwoosh, "쉬익" },
					{ MsoAnimEffect.msoAnimEffectPathPlus, "십자형" },
					{ MsoAnimEffect.msoAnimEffectPathLoopdeLoop, "여러 번 반복" },
					{ MsoAnimEffect.msoAnimEffectPathFigure8Four, "연속 8자" },
					{ MsoAnimEffect.msoAnimEffectPathInvertedSquare, "오목 사각형" },
					{ MsoAnimEffect.msoAnimEffectPathInvertedTriangle, "오목 삼각형" },
					{ MsoAnimEffect.msoAnimEffectPathNeutron, "중성자" },
					{ MsoAnimEffect.msoAnimEffectPathBean, "콩" },
					{ MsoAnimEffect.msoAnimEffectPathBuzzsaw, "둥근 톱" },
					{ MsoAnimEffect.msoAnimEffectCustom, "사용자 지정 경로" }
				};

		#endregion

		#region 속성 표시 이름

		/// <summary>
		/// Display names used by GetPropertyName for the three stored properties.
		/// </summary>
		private static Dictionary<String, String> PropertyNames = new Dictionary<string, string>
		{
			{ "Order", "순서" },
			{ "EffectType", "효과 종류" },
			{ "AnimationStyle", "애니메이션 효과" }
		};

		#endregion

		#region 효과 코드 → 문자열 해석

		/// <summary>
		/// 파워포인트 애니메이션 효과를 문자열로 해석합니다.
		/// </summary>
		/// <param name="_effect">애니메이션 효과 객체</param>
		/// <param name="_type">애니메이션 종류</param>
		/// <param name="_style">애니메이션 효과 종류</param>
		internal static void GetEffect(Effect _effect, out String _type, out String _style)
		{
			// 종류 & 일반 효과
			try
			{
				// Performs the same classification as the constructor but returns the labels
				// through out parameters instead of storing them; both copies must change together
				// to keep labels consistent.
				var blnIsExit = _effect.Exit == Microsoft.Office.Core.MsoTriState.msoTrue;
				if (blnIsExit)
				{
					_type = "끝내기";
					_style = ExitEffects.ContainsKey(_effect.EffectType) ?
						ExitEffects[_effect.EffectType] : _effect.EffectType.ToString();
				}
				else
				{
					if (EntryEffects.ContainsKey(_effect.EffectType))
					{
						_type = "나타내기";
						_style = EntryEffects[_effect.EffectType];
					}
					else if (EmphasisEffects.ContainsKey(_effect.EffectType))
					{
						_type = "강조";
						_style = EmphasisEffects[_effect.EffectType];
					}
					else if (PathEffects.ContainsKey(_effect.EffectType))
					{
						_type = "이동 경로";
						_style = PathEffects[_effect.EffectType];
					}
					else
					{
						_type = "알 수 없음";
						_style = _effect.EffectType.ToString();
					}
				}

				//스타일 뒤에 필요한 경우에 한해서 값을 추가합니다.
				var strParameter = Animation.GetEffectParameter(_effect, blnIsExit);
				if (strParameter != null)
					strParameter = String.Format("({0})", strParameter);

				_style = _style + strParameter;
			}
			catch
			{
				// On any exception, both out parameters still receive the fallback emphasis
				// labels, so callers always get assigned values.
				_type = "강조";
				_style = "깜빡이기";
			}
		}

		/// <summary>
		/// 파워포인트 애니메이션 효과의 세부 값을 문자열로 해석합니다.
		/// </summary>
		/// <param name="_effect">애니메이션 효과 객체</param>
		/// <param name="_isExit">끝내기 효과 여부</param>
		/// <returns>세부 값 문자열</returns>
		internal static String GetEffectParameter(Effect _effect, Boolean _isExit)
		{
			// These two reads sit outside both try blocks, so an exception from either propagates
			// to the caller; in GetEffect and the constructor, that triggers the fallback labels.
			var type = _effect.EffectType;
			var param = _effect.EffectParameters;

			// 방향 파라메터
			try
			{
				// Entry effects other than Wipe take a "toward" particle, while exits and every
				// Wipe take "에서". Two variables exist because Korean uses 으로 after a final
				// consonant (왼쪽, 오른쪽) and 로 after a vowel (위, 아래). For example, Fly entering with
				// direction Left gives "왼쪽으로", and exiting gives "왼쪽에서".
				var pat = (!_isExit && type != MsoAnimEffect.msoAnimEffectWipe) ? "로" : "에서";
				var l = (!_isExit && type != MsoAnimEffect.msoAnimEffectWipe) ? "으로" : "에서";

				// Every case returns, including the default, so once Direction is read without
				// error, the amount block below is never reached.
				switch (param.Direction)
				{
					case MsoAnimDirection.msoAnimDirectionLeft:
						return "왼쪽" + l;

					case MsoAnimDirection.msoAnimDirectionRight:
						return "오른쪽" + l;

					case MsoAnimDirection.msoAnimDirectionUp:
						return "위" + pat;

					case MsoAnimDirection.msoAnimDirectionDown:
						return "아래" + pat;

					case MsoAnimDirection.msoAnimDirectionUpLeft:
					case MsoAnimDirection.msoAnimDirectionCenter:
						// For Strips, diagonal directions always take the "toward" wording, even
						// when exiting.
						if (type == MsoAnimEffect.msoAnimEffectStrips)
							return "왼쪽 위로";
						else
							return "왼쪽 위" + pat;

					case MsoAnimDirection.msoAnimDirectionUpRight:
						if (type == MsoAnimEffect.msoAnimEffectStrips)
							return "오른쪽 위로";
						else
							return "오른쪽 위" + pat;

					case MsoAnimDirection.msoAnimDirectionDownLeft:
						if (type == MsoAnimEffect.msoAnimEffectStrips)
							return "왼쪽 아래로";
						else
							return "왼쪽 아래" + pat;

					case MsoAnimDirection.msoAnimDirectionDownRight:
						if (type == MsoAnimEffect.msoAnimEffectStrips)
							return "오른쪽 아래로";
						else
							return "오른쪽 아래" + pat;

					case MsoAnimDirection.msoAnimDirectionHorizontal:
						// Checkerboard and Stretch use a directional phrase; every other effect
						// uses the bare axis name.
						if (type == MsoAnimEffect.msoAnimEffectCheckerboard ||
							type == MsoAnimEffect.msoAnimEffectStretch)
							return "옆으로";
						else
							return "가로";

					case MsoAnimDirection.msoAnimDirectionVertical:
						if (type == MsoAnimEffect.msoAnimEffectCheckerboard)
							return "아래쪽으로";
						else
							return "세로";

					case MsoAnimDirection.msoAnimDirectionHorizontalIn:
						return "가로 안쪽으로";

					case MsoAnimDirection.msoAnimDirectionVerticalIn:
						return "세로 안쪽으로";

					case MsoAnimDirection.msoAnimDirectionHorizontalOut:
						return "가로 바깥쪽으로";

					case MsoAnimDirection.msoAnimDirectionVerticalOut:
						return "세로 바깥쪽으로";

					case MsoAnimDirection.msoAnimDirectionIn:
						// FadedZoom words In and InCenter as object centre and slide centre
						// instead of the general phrases.
						if (type == MsoAnimEffect.msoAnimEffectFadedZoom)
							return "개체 센터";
						else
							return "안쪽";

					case MsoAnimDirection.msoAnimDirectionOut:
						return "바깥쪽";

					case MsoAnimDirection.msoAnimDirectionInBottom:
						return "아래 화면 안으로";

					case MsoAnimDirection.msoAnimDirectionOutBottom:
						return "아래 화면 밖에";

					case MsoAnimDirection.msoAnimDirectionInCenter:
						if (type == MsoAnimEffect.msoAnimEffectFadedZoom)
							return "슬라이드 센터";
						else
							return "가운데 화면 안에";

					case MsoAnimDirection.msoAnimDirectionOutCenter:
						return "가운데 화면 밖으로";

					case MsoAnimDirection.msoAnimDirectionInSlightly:
						return "약간 안에";

					case MsoAnimDirection.msoAnimDirectionOutSlightly:
						return "약간 밖에";

					// These directions have no Korean label and are shown as their enum name.
					case MsoAnimDirection.msoAnimDirectionOrdinalMask:
					case MsoAnimDirection.msoAnimDirectionTop:
					case MsoAnimDirection.msoAnimDirectionBottom:
					case MsoAnimDirection.msoAnimDirectionTopLeft:
					case MsoAnimDirection.msoAnimDirectionTopRight:
					case MsoAnimDirection.msoAnimDirectionBottomRight:
					case MsoAnimDirection.msoAnimDirectionBottomLeft:
					case MsoAnimDirection.msoAnimDirectionAcross:
					case MsoAnimDirection.msoAnimDirectionClockwise:
					case MsoAnimDirection.msoAnimDirectionCounterclockwise:
					case MsoAnimDirection.msoAnimDirectionSlightly:
					case MsoAnimDirection.msoAnimDirectionFontBold:
					case MsoAnimDirection.msoAnimDirectionFontItalic:
					case MsoAnimDirection.msoAnimDirectionFontUnderline:
					case MsoAnimDirection.msoAnimDirectionFontStrikethrough:
					case MsoAnimDirection.msoAnimDirectionFontShadow:
					case MsoAnimDirection.msoAnimDirectionFontAllCaps:
					case MsoAnimDirection.msoAnimDirectionInstant:
					case MsoAnimDirection.msoAnimDirectionGradual:
					case MsoAnimDirection.msoAnimDirectionCycleClockwise:
					case MsoAnimDirection.msoAnimDirectionCycleCounterclockwise:
						return param.Direction.ToString();

					// No direction, or any unlisted value, gives null, which leaves the style
					// without a suffix.
					case MsoAnimDirection.msoAnimDirectionNone:
					default:
						return null;
				}
			}
			catch { }

			// 다른 파라메터
			try
			{
				// Reached only when reading the direction throws, because every case of the switch
				// above returns. Wheel shows its spoke count, e.g. Amount 4 gives "살 4개".
				if (type == MsoAnimEffect.msoAnimEffectWheel)
					return String.Format("살 {0}개", param.Amount);
				if (type == MsoAnimEffect.msoAnimEffectSpin)
				{
					// The sign selects the rotation sense, and the rounded magnitude gives the
					// angle; exactly 720 is worded as two turns. For example, -360 gives "시계 반대
					// 방향으로 360도 회전" and 720 gives "시계 방향으로 두 번 회전".
					var blnMinusAmount = param.Amount < 0;
					var blnAmountIsDoubleCircle = Convert.ToInt32(Math.Abs(param.Amount)) == 720;
					return String.Format("{0} {1}",
						blnMinusAmount ? "시계 반대 방향으로" : "시계 방향으로",
						blnAmountIsDoubleCircle ? "두 번 회전" : String.Format("{0}도 회전", Convert.ToInt32(Math.Abs(param.Amount))));
				}
			}
			catch { }

			// Null means no suffix; it is returned for any other effect and after an exception
			// while reading Amount.
			return null;
		}

		#endregion

		#endregion
	}
}
