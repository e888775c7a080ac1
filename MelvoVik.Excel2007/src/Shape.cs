/*
 * Wraps an Excel shape for reading and JSON output in two modes: while a live COM shape is held,
 * each property getter reads it and turns enum values into Korean display text; once there is no
 * COM reference (after deserializing or disposing), the same getters return the stored JSON values
 * instead. Group shapes build a tree of child wrappers, each pointing back to its parent, either
 * from the COM GroupItems or in Deserialized. CreateShapeNodes turns a freeform's COM node list
 * into anchor points with optional left and right control points, offset by a base point.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using MelvoVik.CheckModel;
using Newtonsoft.Json;
using _Excel = Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    public partial class Shape : Jsonable, IDisposable, OfficeInterop.IShape, IPropertyProvider
    {
        /// <summary>
        /// The live COM shape. Every getter checks it for null first and, when it is null, reads
        /// the serialized property of the same name instead.
        /// </summary>
        new private _Excel.Shape Reference = null;

        private OfficeInterop.IShape Parent = null;

        /// <summary>
        /// Stays null for a non-group shape; IsGroup and GroupItems depend on that.
        /// </summary>
        private List<OfficeInterop.IShape> Children = null;


        public Shape()
        { }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_shape"></param>
        internal Shape(_Excel.Shape _shape)
        {
            if (_shape == null)
                throw new ArgumentNullException("_shape");

            // Must be assigned before ShapeType is read below, because ShapeType queries this
            // reference to detect a group.
            Reference = _shape;

            // 그룹인 경우 자식객체 생성
            if (ShapeType == "그룹")
            {
                Children = new List<OfficeInterop.IShape>();
                // Each child wrapper runs this same constructor, so nested groups are wrapped
                // recursively, and each child records this shape as its parent.
                foreach (_Excel.Shape shp in Reference.GroupItems)
                {
                    Shape shape = new Shape(shp);
                    shape.Parent = this;
                    Children.Add(shape);
                }
            }
        }

        /// <summary>
        /// 소멸자
        /// </summary>
        ~Shape()
        {
            // Releases the COM reference if Dispose was never called.
            Disposing();
        }

        /// <summary>
        /// 메모리를 해제합니다.
        /// </summary>
        public void Dispose()
        {
            Disposing();

            // Dispose has already released the reference, so the finalizer would have nothing left
            // to do.
            GC.SuppressFinalize(this);
        }

        private void Disposing()
        {
            // COM 개체 참조가 있는 경우 해제
            if (Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                // Clearing the field makes later Disposing calls do nothing, and from then on
                // every getter falls back to the stored JSON values.
                Reference = null;
            }
        }

        public override void Deserialized()
        {
            // Rebuilds the group tree from the stored "GroupItems" value. A shape with no array
            // stored there keeps Children null and is not a group.
            System.Array groupItems = GetProperty("GroupItems") as System.Array;

            if (groupItems == null)
                return;

            Children = new List<OfficeInterop.IShape>();

            foreach (object item in groupItems)
            {
                // Entries that did not come back as Shape objects are skipped, so Children can
                // hold fewer items than the stored array.
                Shape shape = item as Shape;

                if (shape == null)
                    continue;

                shape.Parent = this;

                Children.Add(shape);
            }
        }

        public virtual string GetPropertyName(string _property)
        {
            // Maps a property key to its Korean display name from PropertyNames. For example,
            // "Left" gives "가로 좌표"; an unknown key is returned unchanged.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            return _property;
        }

        /// <summary>
        /// 이름을 가져옵니다.
        /// </summary>
        public string Name
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Name") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return Reference.Name;
                }, null);
            }
        }

        /// <summary>
        /// 도형종류를 가져옵니다.
        /// </summary>
        public string ShapeType
        {
            get
            {
                if (Reference == null)
                    return GetProperty("ShapeType") as string;

                // Connectors are checked first, so a straight, elbow or curved connector is named
                // by its connector type. Any other connector type falls through to the general
                // mapping below.
                if (Reference.Connector == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    switch (Reference.ConnectorFormat.Type)
                    {
                        case Microsoft.Office.Core.MsoConnectorType.msoConnectorStraight:
                            return "직선 연결선";
                        case Microsoft.Office.Core.MsoConnectorType.msoConnectorElbow:
                            return "꺾인 연결선";
                        case Microsoft.Office.Core.MsoConnectorType.msoConnectorCurve:
                            return "구부러진 연결선";
                    }
                }

                // The general type name decides whether a more specific lookup follows; names that
                // are not auto shape, form control or OLE object are returned as they are.
                string type = OfficeInterop.Shape.GetShapeType(Reference.Type);

                switch (type)
                {
                    case "자동 도형":
                        return OfficeInterop.Shape.GetAutoShapeType(Reference.AutoShapeType);
                    case "폼 컨트롤":
                        // Known form controls get a Korean label from FormControlTypes; any other
                        // value is returned as its enum name.
                        if (FormControlTypes.ContainsKey(Reference.FormControlType))
                            return FormControlTypes[Reference.FormControlType];

                        return Reference.FormControlType.ToString();
                    case "OLE 객체":
                        // OLE objects are named from their ProgID rather than from the shape type.
                        return OfficeInterop.Shape.GetOLEType(Reference.OLEFormat.progID);
                    default:
                        return type;
                }
            }
        }

        public string ShapeStyle
        {
            get
            {
                if (Reference == null)
                    return GetProperty("ShapeStyle") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return OfficeInterop.Shape.GetShapeStyle(Reference.ShapeStyle);
                }, null);
            }
        }

        public string BackgroundStyle
        {
            get
            {
                if (Reference == null)
                    return GetProperty("BackgroundStyle") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return OfficeInterop.Shape.GetBackgroundStyle(Reference.BackgroundStyle);
                }, null);
            }
        }

        public string SmartArtStyle
        {
            get
            {
                if (Reference == null)
                    return GetProperty("SmartArtStyle") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Core.SmartArt s = Reference.SmartArt;

                    // A shape without SmartArt yields null here, and a SmartArt without a quick
                    // style also yields null through the null-conditional access.
                    if (s == null)
                        return null;

                    return s.QuickStyle?.Name;
                }, null);
            }
        }

        /// <summary>
        /// Left out of JSON; on load, Deserialized sets Parent again from the parent's GroupItems.
        /// </summary>
        [JsonIgnore]
        public OfficeInterop.IShape ParentGroup
        {
            get
            {
                return Parent;
            }
        }

        public bool IsGroup
        {
            get
            {
                // True when Children exists, even if it is empty.
                return Children != null;
            }
        }

        public OfficeInterop.IShape[] GroupItems
        {
            get
            {
                // Returns an empty array for a non-group shape, never null. For a group, it
                // returns a new array, so callers cannot change Children through it.
                if (Children == null)
                    return new OfficeInterop.IShape[] { };

                return Children.ToArray();
            }
        }

        public Single? Left
        {
            get
            {
                if (Reference == null)
                    return (Single?)(GetProperty("Left") as double?);

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return (object)Reference.Left;
                }, null);
            }
        }

        public Single? Top
        {
            get
            {
                if (Reference == null)
                    return (Single?)(GetProperty("Top") as double?);

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return (object)Reference.Top;
                }, null);
            }
        }

        public Single? Width
        {
            get
            {
                if (Reference == null)
                    return (Single?)(GetProperty("Width") as double?);

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return (object)Reference.Width;
                }, null);
            }
        }

        public Single? Height
        {
            get
            {
                if (Reference == null)
                    return (Single?)(GetProperty("Height") as double?);

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return (object)Reference.Height;
                }, null);
            }
        }

        public Int32? Rotation
        {
            get
            {
                if (Reference == null)
                    return GetPropertyAsIntWithNull("Rotation");

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    // Convert.ToInt32 rounds the float rotation to the nearest integer, with
                    // halves going to the even value, so 44.5 gives 44 and 45.5 gives 46.
                    return (object)Convert.ToInt32(Reference.Rotation);
                }, null);
            }
        }

        public bool? HorizontalFlip
        {
            get
            {
                if (Reference == null)
                    return GetProperty("HorizontalFlip") as bool?;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return (object)(Reference.HorizontalFlip == Microsoft.Office.Core.MsoTriState.msoTrue);
                }, null);
            }
        }

        public bool? VerticalFlip
        {
            get
            {
                if (Reference == null)
                    return GetProperty("VerticalFlip") as bool?;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return (object)(Reference.VerticalFlip == Microsoft.Office.Core.MsoTriState.msoTrue);
                }, null);
            }
        }

        public Int32? ZOrderPosition
        {
            get
            {
                if (Reference == null)
                    return GetPropertyAsIntWithNull("ZOrderPosition");

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return (object)Reference.ZOrderPosition;
                }, null);
            }
        }

        public string TopLeftCell
        {
            get
            {
                if (Reference == null)
                    return GetProperty("TopLeftCell") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    // Asks for an A1-style address and strips the absolute markers, so "$B$3"
                    // becomes "B3".
                    return Reference.TopLeftCell.Address[Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing]
                    .Replace("$", string.Empty);
                }, null);
            }
        }

        public string BottomRightCell
        {
            get
            {
                if (Reference == null)
                    return GetProperty("BottomRightCell") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return Reference.BottomRightCell.Address[Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing]
                    .Replace("$", string.Empty);
                }, null);
            }
        }

        /// <summary>
        /// 셀에 대한 위치
        /// </summary>
        public ShapePosition PositionOnCell
        {
            get
            {
                if (Reference == null)
                    return GetProperty("PositionOnCell") as ShapePosition;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    // Row and column numbers come from the two corner cells. Address joins the
                    // TopLeftCell and BottomRightCell strings, for example "B3:D7".
                    // ShapePosition.Check compares these numbers with a one-cell tolerance.
                    return new ShapePosition()
                    {
                        TopLeftColumn = Reference.TopLeftCell.Column,
                        TopLeftRow = Reference.TopLeftCell.Row,
                        BottomRightColumn = Reference.BottomRightCell.Column,
                        BottomRightRow = Reference.BottomRightCell.Row,
                        Address = string.Format("{0}:{1}", TopLeftCell, BottomRightCell),
                    };
                }, null);
            }
        }

        public bool? LockAspectRatio
        {
            get
            {
                if (Reference == null)
                    return GetProperty("LockAspectRatio") as bool?;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return (object)(Reference.LockAspectRatio == Microsoft.Office.Core.MsoTriState.msoTrue);
                }, null);
            }
        }

        public string Placement
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Placement") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    // The three known placements get Korean labels; any other value is returned as
                    // its enum name.
                    switch (Reference.Placement)
                    {
                        case XlPlacement.xlFreeFloating:
                            return "변하지 않음";
                        case XlPlacement.xlMove:
                            return "위치만 변함";
                        case XlPlacement.xlMoveAndSize:
                            return "위치와 크기 변함";
                        default:
                            return Reference.Placement.ToString();
                    }
                }, null);
            }
        }

        public bool? Locked
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Locked") as bool?;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return (object)Reference.Locked;
                }, null);
            }
        }

        public bool? Visible
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Visible") as bool?;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return (object)(Reference.Visible == Microsoft.Office.Core.MsoTriState.msoTrue);
                }, null);
            }
        }

        public string AlternativeText
        {
            get
            {
                if (Reference == null)
                    return GetProperty("AlternativeText") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return Reference.AlternativeText;
                }, null);
            }
        }

        public OfficeInterop.IFillFormat FillFormat
        {
            get
            {
                if (Reference == null)
                    return GetProperty("FillFormat") as OfficeInterop.IFillFormat;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    // A new wrapper is created on each access, so two reads give two separate
                    // objects over the same COM fill.
                    return new FillFormat(Reference.Fill);
                }, null);
            }
        }

        public OfficeInterop.ILineFormat LineFormat
        {
            get
            {
                if (Reference == null)
                    return GetProperty("LineFormat") as OfficeInterop.ILineFormat;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return new LineFormat(Reference.Line);
                }, null);
            }
        }

        public OfficeInterop.IShadowFormat ShadowFormat
        {
            get
            {
                if (Reference == null)
                    return GetProperty("ShadowFormat") as OfficeInterop.IShadowFormat;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return new ShadowFormat(Reference.Shadow);
                }, null);
            }
        }

        public OfficeInterop.IGlowFormat GlowFormat
        {
            get
            {
                if (Reference == null)
                    return GetProperty("GlowFormat") as OfficeInterop.IGlowFormat;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return new OfficeInterop.GlowFormat(Reference.Glow);
                }, null);
            }
        }

        public OfficeInterop.IReflectionFormat Reflection
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Reflection") as OfficeInterop.IReflectionFormat;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return new OfficeInterop.ReflectionFormat(Reference.Reflection);
                }, null);
            }
        }

        public OfficeInterop.ISoftEdgeFormat SoftEdge
        {
            get
            {
                if (Reference == null)
                    return GetProperty("SoftEdge") as OfficeInterop.ISoftEdgeFormat;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return new OfficeInterop.SoftEdgeFormat(Reference.SoftEdge);
                }, null);
            }
        }

        public OfficeInterop.IThreeDFormat ThreeD
        {
            get
            {
                if (Reference == null)
                    return GetProperty("ThreeD") as OfficeInterop.IThreeDFormat;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return new ThreeDFormat(Reference.ThreeD);
                }, null);
            }
        }

        public string Text
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Text") as string;

                // Taken from TextFrame, so it follows the same fallback between the newer and
                // older text frame.
                return TextFrame?.Text;
            }
        }

        public ITextFrame TextFrame
        {
            get
            {
                //2023.12.08 매개변수 문제로 definetextframe2함수를 항상 불러오고 예외시 defaulttextframe을 불러옴

                if (Reference == null)
                    return GetProperty("TextFrame") as ITextFrame;

                // The TextFrame2-based wrapper is tried first. Only NotImplementedException
                // switches to the older TextFrame wrapper; any other exception reaches the caller.
                try
                {
                    return new TextFrame(Reference.TextFrame2, Reference.TextEffect);
                }
                catch (NotImplementedException _ne)
                {
                    return new DefaultTextFrame(Reference.TextFrame);
                }
            }
        }

        public Hyperlink Hyperlink
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Hyperlink") as Hyperlink;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return new Hyperlink(Reference.Hyperlink);
                }, null);
            }
        }

        public string OnAction
        {
            get
            {
                if (Reference == null)
                    return GetProperty("OnAction") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    return Reference.OnAction;
                }, null);
            }
        }

        /// <summary>
        /// 2024-02-20 shape node list getter
        /// </summary>
        [JsonIgnore]
        public List<OfficeInterop.ShapeNode> List
        {
            get
            {
                // Reads the nodes from the live COM shape and uses a newly constructed Point as
                // the base offset. It is left out of JSON.
                return CreateShapeNodes(Reference.Nodes, new OfficeInterop.ShapeNode.Point());
            }
        }

        /// <summary>
        /// Korean labels for form controls, used by ShapeType; a type not listed here falls back to
        /// its enum name.
        /// </summary>
        private static System.Collections.Generic.Dictionary<XlFormControl, string>
            FormControlTypes = new System.Collections.Generic.Dictionary<XlFormControl, string>
        {
            { XlFormControl.xlButtonControl, "단추(양식 컨트롤)" },
            { XlFormControl.xlCheckBox, "확인란(양식 컨트롤)" },
            { XlFormControl.xlDropDown, "콤보 상자(양식 컨트롤)" },
            { XlFormControl.xlEditBox, "텍스트 상자(양식 컨트롤)" },
            { XlFormControl.xlGroupBox, "그룹 상자(양식 컨트롤)" },
            { XlFormControl.xlLabel, "레이블(양식 컨트롤)" },
            { XlFormControl.xlListBox, "목록 상자(양식 컨트롤)" },
            { XlFormControl.xlOptionButton, "옵션 단추(양식 컨트롤)" },
            { XlFormControl.xlScrollBar, "스크롤 막대(양식 컨트롤)" },
            { XlFormControl.xlSpinner, "스핀 단추(양식 컨트롤)" },
        };

        /// <summary>
        /// Display names returned by GetPropertyName, keyed by the property names of this class.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string>
            PropertyNames = new System.Collections.Generic.Dictionary<string, string>
        {
            { "Name","이름" },
            { "ShapeType","도형 종류" },
            { "ShapeStyle","스타일" },
            { "BackgroundStyle","배경 스타일" },
            { "SmartArtStyle","스마트아트 스타일" },

            { "Left","가로 좌표" },
            { "Top","세로 좌표" },
            { "Width","너비" },
            { "Height","높이" },
            { "Rotation","회전" },
            { "HorizontalFlip","가로 반전" },
            { "VerticalFlip","세로 반전" },
            { "ZOrderPosition","순서" },

            { "TopLeftCell","왼쪽 위 셀" },
            { "BottomRightCell","오른쪽 아래 셀" },
            { "PositionOnCell","위치" },

            { "LockAspectRatio","가로 세로 비율 고정" },
            { "Placement","개체 위치 지정" },
            { "Locked","개체 잠금" },
            { "Visible","표시" },
            { "AlternativeText","대체 텍스트" },
            
            { "FillFormat","채우기" },
            { "LineFormat","선" },
            { "ShadowFormat","그림자" },
            { "GlowFormat","네온" },
            { "Reflection","반사" },
            { "SoftEdge","부드러운 가장자리" },
            { "ThreeD","3차원" },

            { "Text","텍스트" },
            { "TextFrame","글상자" },
            { "Hyperlink","하이퍼링크" },
            { "OnAction","매크로" },
        };

        /// <summary>
        /// 2024.02.21 shape node까지 출력
        /// </summary>
        /// <param name="_nodes"></param>
        /// <returns></returns>
        public static List<OfficeInterop.ShapeNode> CreateShapeNodes(ShapeNodes _nodes, OfficeInterop.ShapeNode.Point _base)
        {
            List<OfficeInterop.ShapeNode> list = new List<OfficeInterop.ShapeNode>();

            // Writes each node's segment type, its editing type (or "END!" when reading it throws)
            // and its first point to the console. The list is not changed by this loop.
            foreach (_Excel.ShapeNode _node in _nodes)
            {
                Console.Write(_node.SegmentType.ToString());
                try
                {
                    Console.Write(", " + _node.EditingType.ToString());
                }
                catch (Exception _e)
                {
                    Console.Write(", END!");
                }
                dynamic parent = _node.Parent;
                Array arr = (_node.Points as Array);
                Console.WriteLine(string.Format(", ({0}, {1})", arr.GetValue(1, 1), arr.GetValue(1, 2)));
            }

            // With no nodes, the empty list is returned before the first and last nodes are read.
            if (_nodes.Count == 0)
                return list;

            var start = GetShapeNodePosition(_nodes.Item(1));
            var end = GetShapeNodePosition(_nodes.Item(_nodes.Count));

            // The path counts as closed when the first and last points compare equal. In that case
            // the last node, which repeats the first point, is not visited by the loop.
            var isRound = start == end;
            var isMid = true;
            var noEditCurrent = false;

            // 라운드 닫기
            int i = 1, next = _nodes.Count - (isRound ? 1 : 0);
            // COM node indexes start at 1. Each case moves i forward by itself: a line step moves
            // one or two nodes, and a curve step moves four. isMid means that the next node starts
            // a new anchor.
            while (i <= next)
            {
                _Excel.ShapeNode current = _nodes.Item(i);
                try
                {
                    // The value is not used; the read only checks whether EditingType throws for
                    // this node, and the catch updates the flags.
                    object editingType = current.EditingType;
                }
                catch (Exception _e)
                {
                    // When a node has no editing type: if the previous one also had none, the next
                    // node is treated as a new anchor again; otherwise, once past the start, this
                    // node is flagged as having none.
                    if (noEditCurrent == true)    // 이전 요소는 NonEdit 이다
                        isMid = true;               // Mid다.

                    if (isMid == false)
                        noEditCurrent = true;
                }

                switch (current.SegmentType)
                {
                    case Microsoft.Office.Core.MsoSegmentType.msoSegmentLine:
                        // A line node becomes a plain anchor with no control points.
                        list.Add(new OfficeInterop.ShapeNode(
                            GetShapeNodePosition(_nodes.Item(i++), _base),
                            null,
                            null));

                        // While isMid is set, the following node is also added as a plain anchor,
                        // unless i has reached the last index.
                        if (isMid && i < _nodes.Count)
                        {
                            list.Add(new OfficeInterop.ShapeNode(
                                GetShapeNodePosition(_nodes.Item(i++), _base),
                                null,
                                null));

                            isMid = false;
                        }
                        break;

                    case Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve:

                        // A curve step covers four nodes: anchor i, control i+1, control i+2 and
                        // the next anchor i+3. For an open path with nodes 1–7 where nodes 1 and 5
                        // are curves: i=1 adds anchor 1 with Right=2 and anchor 4 with Left=3, and
                        // moves to i=5.
                        if (isMid == true)
                        {
                            list.Add(new OfficeInterop.ShapeNode(
                                GetShapeNodePosition(_nodes.Item(i), _base),
                                null,
                                GetShapeNodePosition(_nodes.Item(i + 1), _base)));

                            isMid = false;
                        }
                        else
                        {
                            // When not at a new anchor, node i is the previous anchor's right
                            // control. The post-decrement then shifts i back by one, so with i=5
                            // the next anchor is node 7 with Left=6, and i ends at 8.
                            list[list.Count - 1].Right = GetShapeNodePosition(_nodes.Item(i--), _base);
                        }

                        // For a closed path, the final curve does not add an anchor; its last
                        // control point becomes the Left control of the first anchor, since that
                        // anchor and the last node share a point.
                        if ((i + 3) < _nodes.Count || isRound == false)
                        {
                            list.Add(new OfficeInterop.ShapeNode(
                                GetShapeNodePosition(_nodes.Item(i + 3), _base),
                                GetShapeNodePosition(_nodes.Item(i + 2), _base),
                                null));
                        }
                        else
                        {
                            list[0].Left = GetShapeNodePosition(_nodes.Item(i + 2), _base);
                        }
                        // Moves past the four nodes of this curve.
                        i += 4;
                        break;
                }
            }

            return list;
        }
        /// <summary>
        /// ShapeNode를 Point로 만들어 반환
        /// </summary>
        /// <param name="_node"></param>
        /// <returns></returns>
        public static OfficeInterop.ShapeNode.Point GetShapeNodePosition(_Excel.ShapeNode _node)
        {
            if (_node == null)
                return null;

            // The point array is read at row 1, column 1 for x and column 2 for y. A null node
            // gives null rather than a point.
            Array array = _node.Points as Array;

            return new OfficeInterop.ShapeNode.Point(
                (float)array.GetValue(1, 1),
                (float)array.GetValue(1, 2));
        }

        /// <summary>
        /// ShapeNode에 _base(*Point)를 배제하여 Point로 만들어 반환
        /// 그룹의 경우 구간의 시작을 0으로 만들기 위해 노드 시작점을 0으로 만드는 기준을 배재한 것
        /// </summary>
        /// <param name="_node"></param>
        /// <returns></returns>
        public static OfficeInterop.ShapeNode.Point GetShapeNodePosition(_Excel.ShapeNode _node, OfficeInterop.ShapeNode.Point _base)
        {
            if (_node == null)
                return null;

            Array array = _node.Points as Array;

            // Same as the overload above, but the base point is subtracted, so coordinates are
            // relative to it. For example, a node at (120, 80) with base (100, 50) gives (20, 30).
            return new OfficeInterop.ShapeNode.Point(
                (float)array.GetValue(1, 1) - _base.x,
                (float)array.GetValue(1, 2) - _base.y);
        }
    }
}
