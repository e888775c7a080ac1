/*
 * Turns Office shape metadata into display labels, mostly Korean text. A shape-kind enum goes
 * through a switch onto the public TYPE_ constants, while auto-shape kinds, OLE program
 * identifiers, shape styles and background styles are looked up in four private static
 * dictionaries. Every method is static and reads only those tables, which no shown code changes
 * after the type initializer fills them, so calls can come in any order. For a key missing from
 * its table, each method returns a fallback instead of throwing: enum inputs come back as their
 * enum member name, and the OLE string comes back unchanged. So the same method can return either
 * a Korean label or an untranslated identifier.
 */
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace MelvoVik.OfficeInterop
{
    /// <summary>
    /// 図形を操作するためのクラス
    /// </summary>
    public class Shape
    {
        /// <summary>
        /// 図形の種類：自動図形
        /// </summary>
        public const string TYPE_AUTOSHAPE = "자동 도형";
        /// <summary>
        /// 図形の種類：線
        /// </summary>
        public const string TYPE_LINE = "선";
        /// <summary>
        /// 図形の種類：フリーハンド
        /// </summary>
        public const string TYPE_FREEFORM = "자유형";
        /// <summary>
        /// 図形の種類：グループ
        /// </summary>
        public const string TYPE_GROUP = "그룹";
        /// <summary>
        /// 図形の種類：フォームコントロール
        /// </summary>
        public const string TYPE_FORM_CONTROL = "폼 컨트롤";
        /// <summary>
        /// 図形の種類：OLEオブジェクト
        /// </summary>
        public const string TYPE_OLE_OBJECT = "OLE 객체";
        /// <summary>
        /// 図形の種類：テキストボックス
        /// </summary>
        public const string TYPE_TEXTBOX = "텍스트 상자";
        /// <summary>
        /// 図形の種類：コメント
        /// </summary>
        public const string TYPE_COMMENT = "메모";
        /// <summary>
        /// 図形の種類：グラフ
        /// </summary>
        public const string TYPE_CHART = "차트";
        /// <summary>
        /// 図形の種類：画像
        /// </summary>
        public const string TYPE_PICTURE = "그림";
        /// <summary>
        /// 図形の種類：ビデオ・音声
        /// </summary>
        public const string TYPE_MEDIA = "미디어";
        /// <summary>
        /// 図形の種類：プレースホルダー
        /// </summary>
        public const string TYPE_PLACEHOLDER = "개체 틀";
        /// <summary>
        /// 図形の種類：テーブル
        /// </summary>
        public const string TYPE_TABLE = "표";
        /// <summary>
        /// 図形の種類：SmartArt
        /// </summary>
        public const string TYPE_SMARTART = "SmartArt";

        /// <summary>
        /// Microsoft.Office.Core.MsoShapeType enum から図形の種類文字列を取得する
        /// </summary>
        /// <param name="_type">図形の種類 enum</param>
        /// <returns>図形の種類文字列</returns>
        public static string GetShapeType(MsoShapeType _type)
        {
            // The result is one of the TYPE_ constants returned directly, so a caller can compare
            // it against Shape.TYPE_PICTURE and the others. No dictionary is consulted here,
            // unlike the other four methods, so a new shape kind needs a new case label rather
            // than a table entry.
            switch(_type)
            {
                // msoAutoShape and msoCallout share one label through case fall-through.
                // GetShapeType(msoCallout) and GetShapeType(msoAutoShape) both return
                // TYPE_AUTOSHAPE, so the string alone cannot tell the two apart; the enum value
                // has to be checked for that.
                case MsoShapeType.msoAutoShape:
                case MsoShapeType.msoCallout:
                    return TYPE_AUTOSHAPE;
                // Each single-line case maps one enum member to one constant. Case order has no
                // effect on the result, because C# rejects two case labels with the same constant
                // value, so no input can match more than one label.
                case MsoShapeType.msoPicture: return TYPE_PICTURE;
                // Media shapes get their own TYPE_MEDIA label rather than sharing TYPE_PICTURE, so
                // pictures and media stay distinguishable in the output.
                case MsoShapeType.msoMedia: return TYPE_MEDIA;
                case MsoShapeType.msoChart: return TYPE_CHART;
                case MsoShapeType.msoFreeform: return TYPE_FREEFORM;
                // msoComment maps to TYPE_COMMENT. A comment shape is therefore reported by this
                // label rather than as a text box, even though both hold text.
                case MsoShapeType.msoComment: return TYPE_COMMENT;
                // Only the msoTextBox enum value yields TYPE_TEXTBOX. An auto shape that happens
                // to contain text is still reported as TYPE_AUTOSHAPE, because the method reads
                // nothing but the enum.
                case MsoShapeType.msoTextBox: return TYPE_TEXTBOX;
                case MsoShapeType.msoFormControl: return TYPE_FORM_CONTROL;
                case MsoShapeType.msoPlaceholder: return TYPE_PLACEHOLDER;
                case MsoShapeType.msoTable: return TYPE_TABLE;
                // TYPE_SMARTART is the one label made only of ASCII letters. Its output looks like
                // the untranslated fallback strings of the default branch but is still a constant
                // that callers can compare against.
                case MsoShapeType.msoSmartArt: return TYPE_SMARTART;
                // A group is reported only as TYPE_GROUP. The label says nothing about the shapes
                // it contains, because only the enum value reaches this method.
                case MsoShapeType.msoGroup: return TYPE_GROUP;
                case MsoShapeType.msoLine: return TYPE_LINE;
                // Embedded OLE objects and OLE control objects both collapse to TYPE_OLE_OBJECT.
                // This enum carries no program identity, and GetOLEType takes the object's program
                // identifier string as a separate input to name the control behind one.
                case MsoShapeType.msoEmbeddedOLEObject:
                case MsoShapeType.msoOLEControlObject: return TYPE_OLE_OBJECT;
                // Every other member goes to Enum.ToString, which yields the member's name, so
                // msoCanvas comes back as the text "msoCanvas". An integer cast to the enum with
                // no named member would come back as its decimal digits. This way the method
                // returns a value for every input instead of throwing, but its results mix English
                // identifiers with the Korean labels.
                default: return _type.ToString();
            }
        }
        /// <summary>
        /// Microsoft.Office.Core.MsoAutoShapeType enum から自動図形の種類文字列を取得する
        /// </summary>
        /// <param name="_type">自動図形の種類 enum</param>
        /// <returns>自動図形の種類文字列</returns>
        public static string GetAutoShapeType(MsoAutoShapeType _type)
        {
            // ContainsKey and the indexer each look the key up, and since no shown code writes to
            // the table, both see the same entry; for example msoShapeRectangle yields "직사각형". The
            // table is declared further down the file but is filled during type initialization,
            // before this line runs. A duplicate key in its initializer would make Dictionary.Add
            // throw during that initialization, and every static member of Shape would then fail
            // with TypeInitializationException.
            if (AutoShapeTypes.ContainsKey(_type))
                return AutoShapeTypes[_type];
            // Members without an entry, such as msoShapeMixed or msoShapeNotPrimitive, return
            // their enum name through ToString. Since the table is a fixed list, any auto-shape
            // kind not written into it reaches this line.
            return _type.ToString();
        }
        /// <summary>
        /// OLEオブジェクトの種類を取得する
        /// </summary>
        /// <param name="_type">OLEオブジェクトの種類文字列</param>
        /// <returns>OLEオブジェクトの種類文字列</returns>
        public static string GetOLEType(string _type)
        {
            // Keys are Forms ActiveX program identifiers, compared with the default string
            // comparer, which is ordinal and case-sensitive. "Forms.CheckBox.1" yields
            // "확인란(ActiveX 컨트롤)", but "forms.checkbox.1" or "Forms.CheckBox.2" misses and is
            // returned as given. A null argument makes ContainsKey throw ArgumentNullException
            // before the fallback is reached.
            if (OLETypes.ContainsKey(_type))
                return OLETypes[_type];
            // Unlike the enum lookups, this fallback returns the input string itself. An
            // identifier from any OLE server outside the eleven listed Forms controls passes
            // through untouched.
            return _type;
        }
        /// <summary>
        /// Microsoft.Office.Core.MsoShapeStyleIndex enum から図形のスタイル文字列を取得する
        /// </summary>
        /// <param name="_style">図形のスタイル Microsoft.Office.Core.MsoShapeStyleIndex</param>
        /// <returns>図形のスタイル文字列</returns>
        public static string GetShapeStyle(MsoShapeStyleIndex _style)
        {
            // ShapeStyles has 64 entries: the not-a-preset value, line presets 1 through 21 and
            // shape presets 1 through 42. For example msoLineStylePreset9 yields "보통 선 - 강조 1" and
            // msoShapeStylePreset8 yields "색 채우기 - 어둡게 1". The lookup uses the enum value as the
            // key, so the exact member passed in picks the label.
            if (ShapeStyles.ContainsKey(_style))
                return ShapeStyles[_style];
            // Any index the table lacks returns its enum name through ToString, or its decimal
            // digits if the value has no named member in MsoShapeStyleIndex.
            return _style.ToString();
        }
        /// <summary>
        /// Microsoft.Office.Core.MsoBackgroundStyleIndex enum から図形の背景スタイル文字列を取得する
        /// </summary>
        /// <param name="_style">図形のスタイル Microsoft.Office.Core.MsoBackgroundStyleIndex</param>
        /// <returns>図形の背景スタイル文字列</returns>
        public static string GetBackgroundStyle(MsoBackgroundStyleIndex _style)
        {
            // BackgroundStyles holds thirteen entries: the not-a-preset value labelled "없음", and
            // presets 1 through 12 whose labels carry the same number. So
            // msoBackgroundStylePreset7 yields "배경 스타일 7".
            if (BackgroundStyles.ContainsKey(_style))
                return BackgroundStyles[_style];
            // Values without an entry reach ToString like the other enum lookups. They give an
            // English member name or a number in place of a Korean label, so callers cannot count
            // on Korean output here.
            return _style.ToString();
        }

        /// <summary>
        /// 図形の種類とその韓国語訳
        /// </summary>
        private static Dictionary<MsoAutoShapeType, string> AutoShapeTypes = new Dictionary<MsoAutoShapeType, string>()
            {
                { MsoAutoShapeType.msoShapeRectangle, "직사각형" },
                { MsoAutoShapeType.msoShapeRoundedRectangle, "모서리가 둥근 직사각형" },
                { MsoAutoShapeType.msoShapeSnip1Rectangle, "한쪽 모서리가 잘린 사각형" },
                { MsoAutoShapeType.msoShapeSnip2SameRectangle, "양쪽 모서리가 잘린 사각형" },
                { MsoAutoShapeType.msoShapeSnip2DiagRectangle, "대각선 방향의 모서리가 잘린 사각형" },
                { MsoAutoShapeType.msoShapeSnipRoundRectangle, "한쪽 모서리는 잘리고 다른 쪽 모서리는 둥근 사각형" },
                { MsoAutoShapeType.msoShapeRound1Rectangle, "한쪽 모서리가 둥근 사각형" },
                { MsoAutoShapeType.msoShapeRound2SameRectangle, "양쪽 모서리가 둥근 사각형" },
                { MsoAutoShapeType.msoShapeRound2DiagRectangle, "대각선 방향의 모서리가 둥근 사각형" },
                { MsoAutoShapeType.msoShapeOval, "타원" },
                { MsoAutoShapeType.msoShapeIsoscelesTriangle, "이등변 삼각형" },
                { MsoAutoShapeType.msoShapeRightTriangle, "직각 삼각형" },
                { MsoAutoShapeType.msoShapeParallelogram, "평행 사변형" },
                { MsoAutoShapeType.msoShapeTrapezoid, "사다리꼴" },
                { MsoAutoShapeType.msoShapeDiamond, "다이아몬드" },
                { MsoAutoShapeType.msoShapeRegularPentagon, "정오각형" },
                { MsoAutoShapeType.msoShapeHexagon, "육각형" },
                { MsoAutoShapeType.msoShapeHeptagon, "칠각형" },
                { MsoAutoShapeType.msoShapeOctagon, "팔각형" },
                { MsoAutoShapeType.msoShapeDecagon, "십각형" },
                { MsoAutoShapeType.msoShapeDodecagon, "십이각형" },
                { MsoAutoShapeType.msoShapePie, "원형" },
                { MsoAutoShapeType.msoShapeChord, "현" },
                { MsoAutoShapeType.msoShapeTear, "눈물 방울" },
                { MsoAutoShapeType.msoShapeFrame, "액자" },
                { MsoAutoShapeType.msoShapeHalfFrame, "1/2 액자" },
                { MsoAutoShapeType.msoShapeCorner, "L 도형" },
                { MsoAutoShapeType.msoShapeDiagonalStripe, "대각선 줄무늬" },
                { MsoAutoShapeType.msoShapeCross, "십자형" },
                { MsoAutoShapeType.msoShapePlaque, "배지" },
                { MsoAutoShapeType.msoShapeCan, "원통" },
                { MsoAutoShapeType.msoShapeCube, "정육면체" },
                { MsoAutoShapeType.msoShapeBevel, "빗면" },
                { MsoAutoShapeType.msoShapeDonut, "도넛" }, 
                { MsoAutoShapeType.msoShapeNoSymbol, "\"없음\" 기호" },
                { MsoAutoShapeType.msoShapeBlockArc, "막힌 원호" },
                { MsoAutoShapeType.msoShapeFoldedCorner, "모서리가 접힌 도형" },
                { MsoAutoShapeType.msoShapeSmileyFace, "웃는 얼굴" }, 
                { MsoAutoShapeType.msoShapeHeart, "하트" },
                { MsoAutoShapeType.msoShapeLightningBolt, "번개" },
                { MsoAutoShapeType.msoShapeSun, "해" },
                { MsoAutoShapeType.msoShapeMoon, "달" },
                { MsoAutoShapeType.msoShapeCloud, "구름" }, 
                { MsoAutoShapeType.msoShapeArc, "원호" },
                { MsoAutoShapeType.msoShapeDoubleBracket, "양쪽 대괄호" },
                { MsoAutoShapeType.msoShapeDoubleBrace, "양쪽 중괄호" },
                { MsoAutoShapeType.msoShapeLeftBracket, "왼쪽 대괄호" },
                { MsoAutoShapeType.msoShapeRightBracket, "오른쪽 대괄호" },
                { MsoAutoShapeType.msoShapeLeftBrace, "왼쪽 중괄호" },
                { MsoAutoShapeType.msoShapeRightBrace, "오른쪽 중괄호" }, 
                { MsoAutoShapeType.msoShapeRightArrow, "오른쪽 화살표" },
                { MsoAutoShapeType.msoShapeLeftArrow, "왼쪽 화살표" },
                { MsoAutoShapeType.msoShapeUpArrow, "위쪽 화살표" },
                { MsoAutoShapeType.msoShapeDownArrow, "아래쪽 화살표" }, 
                { MsoAutoShapeType.msoShapeLeftRightArrow, "왼쪽/오른쪽 화살표" },
                { MsoAutoShapeType.msoShapeUpDownArrow, "위쪽/아래쪽 화살표" },
                { MsoAutoShapeType.msoShapeQuadArrow, "왼쪽/오른쪽/위쪽/아래쪽 화살표" }, 
                { MsoAutoShapeType.msoShapeLeftRightUpArrow, "왼쪽/오른쪽/위쪽 화살표" },
                { MsoAutoShapeType.msoShapeBentArrow, "굽은 화살표" },
                { MsoAutoShapeType.msoShapeUTurnArrow, "U자 화살표" }, 
                { MsoAutoShapeType.msoShapeLeftUpArrow, "왼쪽/위쪽 화살표" },
                { MsoAutoShapeType.msoShapeBentUpArrow, "위로 굽은 화살표" }, 
                { MsoAutoShapeType.msoShapeCurvedRightArrow, "오른쪽으로 구부러진 화살표" }, 
                { MsoAutoShapeType.msoShapeCurvedLeftArrow, "왼쪽으로 구부러진 화살표" },
                { MsoAutoShapeType.msoShapeCurvedUpArrow, "위로 구부러진 화살표" },
                { MsoAutoShapeType.msoShapeCurvedDownArrow, "아래로 구부러진 화살표" }, 
                { MsoAutoShapeType.msoShapeStripedRightArrow, "줄무늬가 있는 오른쪽 화살표" },
                { MsoAutoShapeType.msoShapeNotchedRightArrow, "톱니 모양의 오른쪽 화살표" }, 
                { MsoAutoShapeType.msoShapePentagon, "오각형" },
                { MsoAutoShapeType.msoShapeChevron, "갈매기형 수장" },
                { MsoAutoShapeType.msoShapeRightArrowCallout, "오른쪽 화살표 설명선" },
                { MsoAutoShapeType.msoShapeLeftArrowCallout, "왼쪽 화살표 설명선" },
                { MsoAutoShapeType.msoShapeUpArrowCallout, "위쪽 화살표 설명선" },
                { MsoAutoShapeType.msoShapeDownArrowCallout, "아래쪽 화살표 설명선" },
                { MsoAutoShapeType.msoShapeLeftRightArrowCallout, "왼쪽/오른쪽 화살표 설명선" },
                { MsoAutoShapeType.msoShapeQuadArrowCallout, "왼쪽/오른쪽/위쪽/아래쪽 설명선" },
                { MsoAutoShapeType.msoShapeCircularArrow, "원형 화살표" }, 
                { MsoAutoShapeType.msoShapeMathPlus, "덧셈 기호" }, 
                { MsoAutoShapeType.msoShapeMathMinus, "뺄셈 기호" },
                { MsoAutoShapeType.msoShapeMathMultiply, "곱셈 기호" },
                { MsoAutoShapeType.msoShapeMathDivide, "나눗셈 기호" },
                { MsoAutoShapeType.msoShapeMathEqual, "등호" },
                { MsoAutoShapeType.msoShapeMathNotEqual, "부등호" }, 
                { MsoAutoShapeType.msoShapeFlowchartProcess, "순서도: 처리" }, 
                { MsoAutoShapeType.msoShapeFlowchartAlternateProcess, "순서도: 대체 처리" },
                { MsoAutoShapeType.msoShapeFlowchartDecision, "순서도: 판단" },
                { MsoAutoShapeType.msoShapeFlowchartData, "순서도: 데이터" }, 
                { MsoAutoShapeType.msoShapeFlowchartPredefinedProcess, "순서도: 종속 처리" }, 
                { MsoAutoShapeType.msoShapeFlowchartInternalStorage, "순서도: 내부 저장소" },
                { MsoAutoShapeType.msoShapeFlowchartDocument, "순서도: 문서" },
                { MsoAutoShapeType.msoShapeFlowchartMultidocument, "순서도: 다중 문서" }, 
                { MsoAutoShapeType.msoShapeFlowchartTerminator, "순서도: 수행의 시작/종료" }, 
                { MsoAutoShapeType.msoShapeFlowchartPreparation, "순서도: 준비" },
                { MsoAutoShapeType.msoShapeFlowchartManualInput, "순서도: 수동 입력" }, 
                { MsoAutoShapeType.msoShapeFlowchartManualOperation, "순서도: 수동 연산" }, 
                { MsoAutoShapeType.msoShapeFlowchartConnector, "순서도: 연결자" },
                { MsoAutoShapeType.msoShapeFlowchartOffpageConnector, "순서도: 페이지 연결자" }, 
                { MsoAutoShapeType.msoShapeFlowchartCard, "순서도: 카드" },
                { MsoAutoShapeType.msoShapeFlowchartPunchedTape, "순서도: 천공 테이프" },
                { MsoAutoShapeType.msoShapeFlowchartSummingJunction, "순서도: 가상 접합" },
                { MsoAutoShapeType.msoShapeFlowchartOr, "순서도: 논리합" }, 
                { MsoAutoShapeType.msoShapeFlowchartCollate, "순서도: 대조" },
                { MsoAutoShapeType.msoShapeFlowchartSort, "순서도: 정렬/분류" },
                { MsoAutoShapeType.msoShapeFlowchartExtract, "순서도: 추출" },
                { MsoAutoShapeType.msoShapeFlowchartMerge, "순서도: 병합" },
                { MsoAutoShapeType.msoShapeFlowchartStoredData, "순서도: 저장 데이터" }, 
                { MsoAutoShapeType.msoShapeFlowchartDelay, "순서도: 지연" }, 
                { MsoAutoShapeType.msoShapeFlowchartSequentialAccessStorage, "순서도: 순차적 액세스 저장소" },
                { MsoAutoShapeType.msoShapeFlowchartMagneticDisk, "순서도: 자기 디스크" },
                { MsoAutoShapeType.msoShapeFlowchartDirectAccessStorage, "순서도: 직접 액세스 저장소" },
                { MsoAutoShapeType.msoShapeFlowchartDisplay, "순서도: 화면 표시" }, 
                { MsoAutoShapeType.msoShapeExplosion1, "폭발 1" },
                { MsoAutoShapeType.msoShapeExplosion2, "폭발 2" }, 
                { MsoAutoShapeType.msoShape4pointStar, "포인트가 4개인 별" },
                { MsoAutoShapeType.msoShape5pointStar, "포인트가 5개인 별" },
                { MsoAutoShapeType.msoShape6pointStar, "포인트가 6개인 별" }, 
                { MsoAutoShapeType.msoShape7pointStar, "포인트가 7개인 별" },
                { MsoAutoShapeType.msoShape8pointStar, "포인트가 8개인 별" }, 
                { MsoAutoShapeType.msoShape10pointStar, "포인트가 10개인 별" },
                { MsoAutoShapeType.msoShape12pointStar, "포인트가 12개인 별" }, 
                { MsoAutoShapeType.msoShape16pointStar, "포인트가 16개인 별" }, 
                { MsoAutoShapeType.msoShape24pointStar, "포인트가 24개인 별" },
                { MsoAutoShapeType.msoShape32pointStar, "포인트가 32개인 별" }, 
                { MsoAutoShapeType.msoShapeUpRibbon, "위쪽 리본" },
                { MsoAutoShapeType.msoShapeDownRibbon, "아래쪽 리본" },
                { MsoAutoShapeType.msoShapeCurvedUpRibbon, "위로 구부러진 리본" }, 
                { MsoAutoShapeType.msoShapeCurvedDownRibbon, "아래로 구부러진 리본" }, 
                { MsoAutoShapeType.msoShapeVerticalScroll, "세로로 말린 두루마리 모양" },
                { MsoAutoShapeType.msoShapeHorizontalScroll, "가로로 말린 두루마리 모양" }, 
                { MsoAutoShapeType.msoShapeWave, "물결" }, 
                { MsoAutoShapeType.msoShapeDoubleWave, "이중 물결" },
                { MsoAutoShapeType.msoShapeRectangularCallout, "사각형 설명선" },
                { MsoAutoShapeType.msoShapeRoundedRectangularCallout, "모서리가 둥근 사각형 설명선" }, 
                { MsoAutoShapeType.msoShapeOvalCallout, "타원형 설명선" }, 
                { MsoAutoShapeType.msoShapeCloudCallout, "구름 설명선" }, 
                { MsoAutoShapeType.msoShapeLineCallout1, "설명선 1" },
                { MsoAutoShapeType.msoShapeLineCallout3, "설명선 2" }, 
                { MsoAutoShapeType.msoShapeLineCallout4, "설명선 3" },
                { MsoAutoShapeType.msoShapeLineCallout1AccentBar, "설명선 1(강조선)" },
                { MsoAutoShapeType.msoShapeLineCallout3AccentBar, "설명선 2(강조선)" },
                { MsoAutoShapeType.msoShapeLineCallout4AccentBar, "설명선 3(강조선)" }, 
                { MsoAutoShapeType.msoShapeLineCallout1NoBorder, "설명선 1(테두리 없음)" }, 
                { MsoAutoShapeType.msoShapeLineCallout3NoBorder, "설명선 2(테두리 없음)" },
                { MsoAutoShapeType.msoShapeLineCallout4NoBorder, "설명선 3(테두리 없음)" }, 
                { MsoAutoShapeType.msoShapeLineCallout1BorderandAccentBar, "설명선 1(테두리 및 강조선)" },
                { MsoAutoShapeType.msoShapeLineCallout3BorderandAccentBar, "설명선 2(테두리 및 강조선)" }, 
                { MsoAutoShapeType.msoShapeLineCallout4BorderandAccentBar, "설명선 3(테두리 및 강조선)" }
            };
        /// <summary>
        /// OLEアプリケーションとその韓国語訳
        /// </summary>
        private static Dictionary<string, string> OLETypes = new Dictionary<string, string>()
        {
            { "Forms.CommandButton.1", "명령 단추(ActiveX 컨트롤)"},
            { "Forms.ComboBox.1", "콤보 상자(ActiveX 컨트롤)"},
            { "Forms.CheckBox.1", "확인란(ActiveX 컨트롤)"},
            { "Forms.ListBox.1", "목록 상자(ActiveX 컨트롤)"},
            { "Forms.TextBox.1", "텍스트 상자(ActiveX 컨트롤)"},
            { "Forms.ScrollBar.1", "스크롤 막대(ActiveX 컨트롤)"},
            { "Forms.SpinButton.1", "스핀 단추(ActiveX 컨트롤)"},
            { "Forms.OptionButton.1", "옵션 단추(ActiveX 컨트롤)"},
            { "Forms.Label.1", "레이블(ActiveX 컨트롤)"},
            { "Forms.Image.1", "이미지(ActiveX 컨트롤)"},
            { "Forms.ToggleButton.1", "토글 단추(ActiveX 컨트롤)"},
        };
        /// <summary>
        /// 図形のスタイルとその韓国語訳
        /// </summary>
        private static Dictionary<MsoShapeStyleIndex, string> ShapeStyles = new Dictionary<MsoShapeStyleIndex, string>()
        {
            { MsoShapeStyleIndex.msoShapeStyleNotAPreset, "스타일 없음" }, 
            { MsoShapeStyleIndex.msoLineStylePreset1, "미세 선 - 어둡게 1" }, 
            { MsoShapeStyleIndex.msoLineStylePreset2, "미세 선 - 강조 1" }, 
            { MsoShapeStyleIndex.msoLineStylePreset3, "미세 선 - 강조 2" }, 
            { MsoShapeStyleIndex.msoLineStylePreset4, "미세 선 - 강조 3" }, 
            { MsoShapeStyleIndex.msoLineStylePreset5, "미세 선 - 강조 4" }, 
            { MsoShapeStyleIndex.msoLineStylePreset6, "미세 선 - 강조 5" }, 
            { MsoShapeStyleIndex.msoLineStylePreset7, "미세 선 - 강조 6" }, 
            { MsoShapeStyleIndex.msoLineStylePreset8, "보통 선 - 어둡게 1" }, 
            { MsoShapeStyleIndex.msoLineStylePreset9, "보통 선 - 강조 1" }, 
            { MsoShapeStyleIndex.msoLineStylePreset10, "보통 선 - 강조 2" },
            { MsoShapeStyleIndex.msoLineStylePreset11, "보통 선 - 강조 3" }, 
            { MsoShapeStyleIndex.msoLineStylePreset12, "보통 선 - 강조 4" }, 
            { MsoShapeStyleIndex.msoLineStylePreset13, "보통 선 - 강조 5" }, 
            { MsoShapeStyleIndex.msoLineStylePreset14, "보통 선 - 강조 6" },
            { MsoShapeStyleIndex.msoLineStylePreset15, "강한 선 - 어둡게 1" }, 
            { MsoShapeStyleIndex.msoLineStylePreset16, "강한 선 - 강조 1" }, 
            { MsoShapeStyleIndex.msoLineStylePreset17, "강한 선 - 강조 2" }, 
            { MsoShapeStyleIndex.msoLineStylePreset18, "강한 선 - 강조 3" }, 
            { MsoShapeStyleIndex.msoLineStylePreset19, "강한 선 - 강조 4" }, 
            { MsoShapeStyleIndex.msoLineStylePreset20, "강한 선 - 강조 5" }, 
            { MsoShapeStyleIndex.msoLineStylePreset21, "강한 선 - 강조 6" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset1, "색 윤곽선 - 어둡게 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset2, "색 윤곽선 - 강조 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset3, "색 윤곽선 - 강조 2" },
            { MsoShapeStyleIndex.msoShapeStylePreset4, "색 윤곽선 - 강조 3" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset5, "색 윤곽선 - 강조 4" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset6, "색 윤곽선 - 강조 5" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset7, "색 윤곽선 - 강조 6" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset8, "색 채우기 - 어둡게 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset9, "색 채우기 - 강조 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset10, "색 채우기 - 강조 2" },
            { MsoShapeStyleIndex.msoShapeStylePreset11, "색 채우기 - 강조 3" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset12, "색 채우기 - 강조 4" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset13, "색 채우기 - 강조 5" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset14, "색 채우기 - 강조 6" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset15, "밝은 색 1 윤곽선, 색 채우기 - 어둡게 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset16, "밝은 색 1 윤곽선, 색 채우기 - 강조 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset17, "밝은 색 1 윤곽선, 색 채우기 - 강조 2" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset18, "밝은 색 1 윤곽선, 색 채우기 - 강조 3" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset19, "밝은 색 1 윤곽선, 색 채우기 - 강조 4" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset20, "밝은 색 1 윤곽선, 색 채우기 - 강조 5" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset21, "밝은 색 1 윤곽선, 색 채우기 - 강조 6" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset22, "미세 효과 - 어둡게 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset23, "미세 효과 - 강조 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset24, "미세 효과 - 강조 2" },
            { MsoShapeStyleIndex.msoShapeStylePreset25, "미세 효과 - 강조 3" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset26, "미세 효과 - 강조 4" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset27, "미세 효과 - 강조 5" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset28, "미세 효과 - 강조 6" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset29, "보통 효과 - 어둡게 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset30, "보통 효과 - 강조 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset31, "보통 효과 - 강조 2" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset32, "보통 효과 - 강조 3" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset33, "보통 효과 - 강조 4" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset34, "보통 효과 - 강조 5" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset35, "보통 효과 - 강조 6" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset36, "강한 효과 - 어둡게 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset37, "강한 효과 - 강조 1" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset38, "강한 효과 - 강조 2" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset39, "강한 효과 - 강조 3" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset40, "강한 효과 - 강조 4" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset41, "강한 효과 - 강조 5" }, 
            { MsoShapeStyleIndex.msoShapeStylePreset42, "강한 효과 - 강조 6" }
        };
        /// <summary>
        /// 背景スタイルとその韓国語訳
        /// </summary>
        private static Dictionary<MsoBackgroundStyleIndex, string> BackgroundStyles = new Dictionary<MsoBackgroundStyleIndex, string>()
        {
            { MsoBackgroundStyleIndex.msoBackgroundStyleNotAPreset, "없음" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset1, "배경 스타일 1" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset2, "배경 스타일 2" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset3, "배경 스타일 3" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset4, "배경 스타일 4" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset5, "배경 스타일 5" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset6, "배경 스타일 6" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset7, "배경 스타일 7" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset8, "배경 스타일 8" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset9, "배경 스타일 9" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset10, "배경 스타일 10" },
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset11, "배경 스타일 11" }, 
            { MsoBackgroundStyleIndex.msoBackgroundStylePreset12, "배경 스타일 12" }
        };
    }
}
