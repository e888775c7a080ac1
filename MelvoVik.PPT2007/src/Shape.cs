/*
 * Wraps one PowerPoint interop shape, or after deserialization a stored property bag, and reports
 * its attributes as Korean-labelled strings, nullable numbers and format wrapper objects. Most
 * getters first test Reference. When it is null they read the stored value through GetProperty;
 * otherwise they read the live COM object inside Common.GetCOMProperty. Create chooses the Table,
 * Chart, MediaClip or plain Shape subclass. A group's constructor recursively builds its children
 * and links each one back through Parent, and Deserialized rebuilds the same tree from a stored
 * GroupItems array. Dispose or the finalizer releases the COM reference, and CreateShapeNodes
 * turns a node collection into ShapeNode entries relative to a base point.
 */
namespace MelvoVik.PPT2007
{
  using MelvoVik.OfficeInterop;

  using Microsoft.Office.Interop.PowerPoint;
  using Microsoft.Office.Core;

  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Ppt = Microsoft.Office.Interop.PowerPoint;
  using ShapeNode = MelvoVik.OfficeInterop.ShapeNode;

  /// <summary>
  /// 도형 클래스입니다.
  /// </summary>
  public class Shape : Jsonable, IDisposable, IShape, CheckModel.IPropertyProvider
  {
    /// <summary>
    /// 슬라이드를 나타냅니다.
    /// </summary>
    protected IShapeFinder Slide = null;

    /// <summary>
    /// 도형(모양)을 나타냅니다.
    /// </summary>
    protected Ppt.Shape Reference = null;

    /// <summary>
    /// 상위 그룹을 나타냅니다.
    /// </summary>
    private IShape Parent = null;

    /// <summary>
    /// 하위 도형을 나타냅니다.
    /// </summary>
    private List<IShape> Children = null;

    /// <summary>
    /// 도형을 만듭니다.
    /// </summary>
    public Shape() { }

    /// <summary>
    /// 슬라이드와 도형을 가지고 도형을 만듭니다.
    /// </summary>
    /// <param name="_slide">슬라이드</param>
    /// <param name="_shape">도형(모양)</param>
    /// <exception cref="ArgumentNullException">_slide가 null이면 발생한다.<br/>_shape가 null이면 발생한다.</exception>
    internal Shape(IShapeFinder _slide, Ppt.Shape _shape)
    {
      // Both arguments are required because the live getters dereference Reference, and Animation
      // asks Slide for the animation.
      if (_slide == null) throw new ArgumentNullException("_slide");
      if (_shape == null) throw new ArgumentNullException("_shape");

      this.Slide = _slide;
      this.Reference = _shape;

      // ShapeType is read from the COM object here, so Slide and Reference must already be
      // assigned. Only a shape reported as a group gets a Children list, and IsGroup tests exactly
      // that list.
      if (this.ShapeType == "그룹")
      {
        this.Children = new List<IShape>();
        // Each group item goes through Create, so a table, chart or media item inside a group
        // still gets its specialised subclass. That child's own constructor recurses into any
        // nested group.
        foreach (Ppt.Shape shape in this.Reference.GroupItems)
        {
          Shape child = Create(this.Slide, shape);
          // Parent backs ParentGroup; it is set after the child's constructor returns, so it is
          // not yet available while that child builds its own children.
          child.Parent = this;
          this.Children.Add(child);
        }
      }
    }

    /// <summary>
    /// 소멸자입니다.
    /// </summary>
    ~Shape()
    {
      // This finalizer path releases the COM reference when Dispose was never called.
      this.Disposing();
    }

    /// <summary>
    /// 객체를 폐기합니다.
    /// </summary>
    public void Dispose()
    {
      this.Disposing();
      // After an explicit Dispose the finalizer has nothing left to do, because Disposing has
      // already released and cleared Reference.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// 개체를 폐기합니다.
    /// </summary>
    private void Disposing()
    {
      // 참조를 해제합니다.
      //
      if (this.Reference != null)
      {
        // Only this shape's own COM reference is released here; each child holds its own and
        // releases it through its own Dispose or finalizer.
        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.Reference);
        // Clearing the field makes a second Disposing call a no-op, and it switches every
        // Reference-checking getter to its stored-property branch.
        this.Reference = null;
      }
    }

    /// <summary>
    /// 하나의 JSON 문자열로 직렬화합니다.
    /// </summary>
    /// <param name="_properties">반환할 프로퍼티</param>
    /// <returns>JSON 문자열</returns>
    public override string Serialize(params string[] _properties)
    {
      // The caller's names are followed by RequiredProperties and duplicates are dropped in
      // first-seen order. For example, ("Text", "Width") becomes Text, Width, Name, ShapeType,
      // ShapePosition, and a call with no arguments serializes just the four required names.
      return base.Serialize(_properties.Concat(RequiredProperties).Distinct().ToArray());
    }

    /// <summary>
    /// 역직렬화 후 하위 도형 리스트를 복구합니다.
    /// </summary>
    public override void Deserialized()
    {
      // A stored GroupItems array exists only for a serialized group; if it is absent, Children
      // stays null and IsGroup stays false.
      Array items = this.GetProperty("GroupItems") as Array;
      if (items == null) return;

      this.Children = new List<IShape>();
      foreach (object obj in items)
      {
        Shape shape = obj as Shape;
        // Entries that are not Shape instances are skipped, so they appear neither in Children nor
        // in GroupItems.
        if (shape == null) continue;

        shape.Parent = this; // 상위 도형을 설정합니다.
        this.Children.Add(shape);
      }
    }

    /// <summary>
    /// 속성의 이름을 한글로 반환합니다.
    /// </summary>
    /// <param name="_property">영문 속성명</param>
    /// <returns>한글 속성명</returns>
    public virtual string GetPropertyName(string _property)
    {
      // Any name missing from PropertyNames is returned unchanged; for example "Foo" comes back as
      // "Foo". The method is virtual so that subclasses can map extra names.
      if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
      return _property;
    }

    /// <summary>
    /// 이 도형 이름을 나타냅니다.
    /// </summary>
    public string Name
    {
      get
      {
        // Reference is null for a deserialized shape and after disposal; in both cases the value
        // comes from the stored properties.
        if (this.Reference == null) return this.GetProperty("Name") as string;
        return Common.GetCOMProperty(() =>
        {
          return this.Reference.Name;
        }, null);
      }
    }

    /// <summary>
    /// 이 도형 종류를 나타냅니다.
    /// </summary>
    public string ShapeType
    {
      get
      {
        // The live branch classifies in priority order: connector kind, then WordArt, then table,
        // then chart, and finally the generic type name refined for placeholders, media,
        // autoshapes and OLE objects.
        if (this.Reference == null) return this.GetProperty("ShapeType") as string;
        return Common.GetCOMProperty(() =>
        {
          // 연결선 검사
          //
          try
          {
            // Any exception while reading connector data is swallowed, and classification
            // continues. A connector whose type matches none of the three cases also falls through
            // to the later checks.
            if (this.Reference.Connector == MsoTriState.msoTrue)
            {
              switch (this.Reference.ConnectorFormat.Type)
              {
                case MsoConnectorType.msoConnectorStraight: return "직선 연결선";
                case MsoConnectorType.msoConnectorElbow: return "꺾인 연결선";
                case MsoConnectorType.msoConnectorCurve: return "구부러진 연결선";
              }
            }
          }
          catch { /* Ignore Error */ }

          // 도형 이름 얻기
          //
          string shape_type = OfficeInterop.Shape.GetShapeType(this.Reference.Type);

          // 워드아트 확인
          //
          if (this.TextFrame != null) if (this.TextFrame.WordArtFormat != "없음" || this.TextFrame.WordArtFormat == null || this.TextFrame.ShapePreset != null) return "워드아트";

          // 표, 차트 검사.
          //
          if (this.Reference.HasTable == MsoTriState.msoTrue) return "표";
          if (this.Reference.HasChart == MsoTriState.msoTrue) return "차트";

          // 도형 이름 확인
          //
          switch (shape_type)
          {
            // The placeholder's own ToString text is placed inside the parentheses.
            case "개체 틀": return string.Format("개체 틀({0})", this.PlaceholderFormat.ToString());
            // GetMediaType maps a mixed media type to null, so such a shape reports a null type.
            case "미디어": return GetMediaType(this.Reference.MediaType);
            case "자동 도형": return OfficeInterop.Shape.GetAutoShapeType(this.Reference.AutoShapeType);
            case "OLE 객체": return OfficeInterop.Shape.GetOLEType(this.Reference.OLEFormat.ProgID);
          }

          // 반환
          //
          return shape_type;
        }, null);
      }
    }

    /// <summary>
    /// 이 도형 스타일을 나타냅니다.
    /// </summary>
    public string ShapeStyle
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("ShapeStyle") as string;
        return Common.GetCOMProperty(() =>
        {
          return OfficeInterop.Shape.GetShapeStyle(this.Reference.ShapeStyle);
        }, null);
      }
    }

    /// <summary>
    /// 이 도형 배경 스타일을 나타냅니다.
    /// </summary>
    public string BackgroundStyle
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("BackgroundStyle") as string;
        return Common.GetCOMProperty(() =>
        {
          return OfficeInterop.Shape.GetBackgroundStyle(this.Reference.BackgroundStyle);
        }, null);
      }
    }

    /// <summary>
    /// 이 도형 스마트아트 스타일을 나타냅니다.
    /// </summary>
    public string SmartArtStyle
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("SmartArtStyle") as string;
        return Common.GetCOMProperty(() =>
        {
          SmartArt smartArt = this.Reference.SmartArt;
          // A shape without SmartArt yields null, and a missing QuickStyle also yields null
          // through the null-conditional access.
          if (smartArt == null) return null;

          return smartArt.QuickStyle?.Name;
        }, null);
      }
    }

    /// <summary>
    /// 도형이 속하는 그룹을 나타냅니다.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public IShape ParentGroup
    {
      get { return this.Parent; }
    }

    /// <summary>
    /// 도형의 그룹 여부를 나타냅니다.
    /// </summary>
    public bool IsGroup
    {
      // A shape is a group exactly when Children was built, either by the constructor or by
      // Deserialized.
      get { return (this.Children != null); }
    }

    /// <summary>
    /// 그룹에 포함된 도형(모양) 목록을 나타냅니다.
    /// </summary>
    public IShape[] GroupItems
    {
      get
      {
        // A non-group gets an empty array rather than null. ToArray returns a new array, so
        // callers cannot add to or remove from Children.
        if (this.Children == null) return new IShape[0];
        return this.Children.ToArray();
      }
    }

    /// <summary>
    /// 개체 좌표를 나타냅니다.
    /// </summary>
    public float? Left
    {
      get
      {
        // Stored numbers come back as double and are narrowed to float. A missing value, or a
        // value of any other type, yields null.
        if (this.Reference == null) return (float?)(this.GetProperty("Left") as double?);
        return Common.GetCOMProperty(() =>
        {
          return this.Reference.Left;
        }, null);
      }
    }

    /// <summary>
    /// 개체 좌표를 나타냅니다.
    /// </summary>
    public float? Top
    {
      get
      {
        if (this.Reference == null) return (float?)(this.GetProperty("Top") as double?);
        return Common.GetCOMProperty(() =>
        {
          return this.Reference.Top;
        }, null);
      }
    }

    /// <summary>
    /// 개체 너비를 나타냅니다.
    /// </summary>
    public float? Width
    {
      get
      {
        if (this.Reference == null) return (float?)(this.GetProperty("Width") as double?);
        return Common.GetCOMProperty(() =>
        {
          return this.Reference.Width;
        }, null);
      }
    }

    /// <summary>
    /// 개체 높이를 나타냅니다.
    /// </summary>
    public float? Height
    {
      get
      {
        if (this.Reference == null) return (float?)(this.GetProperty("Height") as double?);
        return Common.GetCOMProperty(() =>
        {
          return this.Reference.Height;
        }, null);
      }
    }

    /// <summary>
    /// 도형의 위치를 나타냅니다.
    /// </summary>
    public ShapePosition ShapePosition
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("ShapePosition") as ShapePosition;
        return Common.GetCOMProperty(() =>
        {
          return new ShapePosition(this.Reference);
        }, null);
      }
    }

    /// <summary>
    /// 회전값을 도(degree)로 나타냅니다. 0~359
    /// </summary>
    public int? Rotation
    {
      get
      {
        // Stored integers are read through GetPropertyAsIntWithNull rather than through an
        // as-cast.
        if (this.Reference == null) return this.GetPropertyAsIntWithNull("Rotation");
        return Common.GetCOMProperty(() =>
        {
          // Convert.ToInt32 rounds to the nearest integer, with ties going to the even one. For
          // example, 44.5 becomes 44, 45.5 becomes 46, and 359.7 becomes 360.
          return Convert.ToInt32(this.Reference.Rotation);
        }, null);
      }
    }

    /// <summary>
    /// 수평 반전 여부를 나타냅니다.
    /// </summary>
    public bool? HorizontalFlip
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("HorizontalFlip") as bool?;
        return Common.GetCOMProperty(() =>
        {
          // The tri-state value is true only for msoTrue; msoMixed and every other value read as
          // false.
          return this.Reference.HorizontalFlip == MsoTriState.msoTrue;
        }, null);
      }
    }

    /// <summary>
    /// 수직 반전 여부를 나타냅니다.
    /// </summary>
    public bool? VerticalFlip
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("VerticalFlip") as bool?;
        return Common.GetCOMProperty(() =>
        {
          return this.Reference.VerticalFlip == MsoTriState.msoTrue;
        }, null);
      }
    }

    /// <summary>
    /// 이 도형의 Z-순서 위치를 나타냅니다.
    /// </summary>
    public int? ZOrderPosition
    {
      get
      {
        if (this.Reference == null) return this.GetPropertyAsIntWithNull("ZOrderPosition");
        return Common.GetCOMProperty(() =>
        {
          return this.Reference.ZOrderPosition;
        }, null);
      }
    }

    /// <summary>
    /// 가로 세로 비율 고정 여부를 나타냅니다.
    /// </summary>
    public bool? LockAspectRatio
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("LockAspectRatio") as bool?;
        return Common.GetCOMProperty(() =>
        {
          return this.Reference.LockAspectRatio == MsoTriState.msoTrue;
        }, null);
      }
    }

    /// <summary>
    /// 개체의 위치를 지정을 나타냅니다.
    /// </summary>
    public string Placement
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// 개체의 잠금 여부를 나타냅니다.
    /// </summary>
    public bool? Locked
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// 이 도형이 표시되는지 나타냅니다.
    /// </summary>
    public bool? Visible
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("Visible") as bool?;
        return Common.GetCOMProperty(() =>
        {
          return this.Reference.Visible == MsoTriState.msoTrue;
        }, null);
      }
    }

    /// <summary>
    /// 이미지, 자동 도형 또는 OLE 개체에 대한 대체 텍스트를 설정 또는 반환합니다.
    /// </summary>
    public string AlternativeText
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("AlternativeText") as string;
        return Common.GetCOMProperty(() =>
        {
          return this.Reference.AlternativeText;
        }, null);
      }
    }

    /// <summary>
    /// 그림의 경로를 나타냅니다.
    /// </summary>
    public string PictureFilename
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("PictureFilename") as string;
        // ShapeType is evaluated first. Any non-picture shape returns the "none" marker even when
        // live, and a picture returns the "present" marker rather than a file path.
        if (this.ShapeType != "그림") return "없음";

        return Common.GetCOMProperty(() =>
        {
          return "있음";
        }, null);
      }
    }

    /// <summary>
    /// 지정된 도형, 배경 또는 글꼴에 대한 채우기 서식을 나타냅니다.
    /// </summary>
    public IFillFormat FillFormat
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("FillFormat") as IFillFormat;
        return Common.GetCOMProperty(() =>
        {
          // Each read builds a new wrapper around the COM fill object, so two reads give two
          // separate FillFormat instances.
          return new FillFormat(this.Reference.Fill);
        }, null);
      }
    }

    /// <summary>
    /// 선 서식을 나타냅니다.
    /// </summary>
    public ILineFormat LineFormat
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("LineFormat") as ILineFormat;
        return Common.GetCOMProperty(() =>
        {
          return new LineFormat(this.Reference.Line);
        }, null);
      }
    }

    /// <summary>
    /// 그림자 서식을 나타냅니다.
    /// </summary>
    public IShadowFormat ShadowFormat
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("ShadowFormat") as IShadowFormat;
        return Common.GetCOMProperty(() =>
        {
          return new ShadowFormat(this.Reference.Shadow);
        }, null);
      }
    }

    /// <summary>
    /// 네온 효과를 나타냅니다.
    /// </summary>
    public IGlowFormat GlowFormat
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("GlowFormat") as IGlowFormat;
        return Common.GetCOMProperty(() =>
        {
          return new OfficeInterop.GlowFormat(this.Reference.Glow);
        }, null);
      }
    }

    /// <summary>
    /// 반사 효과를 나타냅니다.
    /// </summary>
    public IReflectionFormat Reflection
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("Reflection") as IReflectionFormat;
        return Common.GetCOMProperty(() =>
        {
          return new OfficeInterop.ReflectionFormat(this.Reference.Reflection);
        }, null);
      }
    }

    /// <summary>
    /// 부드러운 가장자리 효과를 나타냅니다.
    /// </summary>
    public ISoftEdgeFormat SoftEdge
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("SoftEdge") as ISoftEdgeFormat;
        return Common.GetCOMProperty(() =>
        {
          return new OfficeInterop.SoftEdgeFormat(this.Reference.SoftEdge);
        }, null);
      }
    }

    /// <summary>
    /// 지정된 도형의 3차원 서식을 나타냅니다.
    /// </summary>
    public IThreeDFormat ThreeD
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("ThreeD") as IThreeDFormat;
        return Common.GetCOMProperty(() =>
        {
          return new ThreeDFormat(this.Reference.ThreeD);
        }, null);
      }
    }

    /// <summary>
    /// 모양이 개체 틀일 때 개체 틀의 속성을 나타냅니다.
    /// </summary>
    public PlaceholderFormat PlaceholderFormat
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("PlaceholderFormat") as PlaceholderFormat;
        return Common.GetCOMProperty(() =>
        {
          return new PlaceholderFormat(this.Reference.PlaceholderFormat);
        }, null);
      }
    }

    /// <summary>
    /// 지정된 그림의 서식을 나타냅니다.
    /// </summary>
    public PictureFormat PictureFormat
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("PictureFormat") as PictureFormat;
        return Common.GetCOMProperty(() =>
        {
          var test = this.Reference.PictureFormat.Brightness;
          return new PictureFormat(this.Reference.PictureFormat);
        }, null);
      }
    }

    /// <summary>
    /// 지정된 도형에 텍스트를 나타냅니다.
    /// </summary>
    [MelvoVik.CheckModel.Attributes.InputAttirbute]
    public virtual string Text
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("Text") as string;
        // Vertical-tab characters, which PowerPoint uses for line breaks inside a paragraph, are
        // removed. This path reads through TextFrame rather than GetCOMProperty, and a null
        // TextFrame or Text yields null.
        return this.TextFrame?.Text?.Replace("\x0B", string.Empty);
      }
    }

    /// <summary>
    /// 지정된 도형에 대한 텍스트 프레임을 나타냅니다.
    /// </summary>
    public ITextFrame TextFrame
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("TextFrame") as ITextFrame;

        // Here false is passed where the other getters pass null. When HasTextFrame is not
        // msoTrue, the getter returns null before any wrapper is built.
        bool has_text_frame = Common.GetCOMProperty(() =>
        {
          return this.Reference.HasTextFrame == MsoTriState.msoTrue;
        }, false);

        if (!has_text_frame) return null;

        try
        {
          // The TextFrame2-based wrapper is tried first. Only a NotImplementedException falls back
          // to DefaultTextFrame over the legacy TextFrame, and any other exception propagates to
          // the caller.
          return new TextFrame(this.Reference.TextFrame2, this.Reference.TextEffect);
        }
        catch (NotImplementedException)
        {
          return new DefaultTextFrame(this.Reference.TextFrame);
        }
      }
    }

    /// <summary>
    /// 하이퍼링크를 나타냅니다.
    /// </summary>
    public Hyperlink Hyperlink
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("Hyperlink") as Hyperlink;
        return Common.GetCOMProperty(() =>
        {
          // Only the mouse-click action is examined, so a hyperlink set for mouse-over is not
          // reported, and a click action other than a hyperlink yields null.
          ActionSetting action = this.Reference.ActionSettings[PpMouseActivation.ppMouseClick];
          if (action.Action != PpActionType.ppActionHyperlink) return null;

          return new Hyperlink(action.Hyperlink);
        }, null);
      }
    }

    /// <summary>
    /// 애니메이션을 나타냅니다.
    /// </summary>
    public Animation Animation
    {
      get
      {
        if (this.Reference == null) return this.GetProperty("Animation") as Animation;
        return Common.GetCOMProperty(() =>
        {
          // The animation lookup is delegated to the slide given at construction, with this
          // wrapper as the key.
          return Slide.GetAnimation(this);
        }, null);
      }
    }

    /// <summary>
    /// 도형을 나타냅니다.
    /// </summary>
    public IEnumerable<Shape> Shapes
    {
      get
      {
        // The walk is depth-first pre-order, with each child followed by all of its descendants.
        // For example, children [A, G[B, C]] yield A, G, B, C, and a non-group yields nothing.
        if (this.Children != null) foreach (Shape shape in this.Children)
          {
            yield return shape;
            if (shape.IsGroup) foreach (Shape subshape in shape.Shapes)
              {
                yield return subshape;
              }
          }
      }
    }

    /// <summary>
    /// 노드 목록을 나타냅니다.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<ShapeNode> List
    {
      get
      {
        // This getter reads Reference directly with no null branch, so it needs a live shape. The
        // default Point is passed as the base that CreateShapeNodes subtracts from every position.
        return CreateShapeNodes(this.Reference.Nodes, new ShapeNode.Point()); 
      }
    }

    /// <summary>
    /// 단락을 반환합니다.
    /// </summary>
    /// <returns>단락 목록</returns>
    public List<Paragraph> GetParagraphs()
    {
      // A shape without a text frame gets an empty list rather than null.
      if (this.TextFrame == null) return new List<Paragraph>();
      return this.TextFrame.GetParagraphs();
    }


    /// <summary>
    /// 주어진 슬라이드, 도형으로 도형을 만듭니다.
    /// </summary>
    /// <param name="_slide">슬라이드</param>
    /// <param name="_shape">도형(모양)</param>
    /// <returns>생성된 도형</returns>
    internal static Shape Create(IShapeFinder _slide, Ppt.Shape _shape)
    {
      // Table and chart tests come before the Type switch, so a shape that holds a table or chart
      // gets the Table or Chart subclass whatever its Type says.
      if (_shape.HasTable == MsoTriState.msoTrue) return new Table(_slide, _shape);
      if (_shape.HasChart == MsoTriState.msoTrue) return new Chart(_slide, _shape);

      switch (_shape.Type)
      {
        // SmartArt gets the plain Shape class, the same as the default case.
        case MsoShapeType.msoSmartArt: return new Shape(_slide, _shape);
        case MsoShapeType.msoMedia: return new MediaClip(_slide, _shape);
        case MsoShapeType.msoChart: return new Chart(_slide, _shape);
        case MsoShapeType.msoTable: return new Table(_slide, _shape);
        default: return new Shape(_slide, _shape);
      }
    }

    /// <summary>
    /// 주어진 미디어 종류의 이름을 한글로 반환합니다.
    /// </summary>
    /// <param name="_type">미디어 종류</param>
    /// <returns>미디어 종류 이름</returns>
    internal static string GetMediaType(PpMediaType _type)
    {
      switch (_type)
      {
        case PpMediaType.ppMediaTypeMovie: return "동영상";
        case PpMediaType.ppMediaTypeSound: return "소리";
        case PpMediaType.ppMediaTypeOther: return "기타";
        // A mixed media type yields null, and any value not listed falls back to the enum member's
        // name.
        case PpMediaType.ppMediaTypeMixed: return null;
        default: return _type.ToString();
      }
    }

    internal static List<ShapeNode> CreateShapeNodes(Ppt.ShapeNodes _nodes, ShapeNode.Point _base)
    {
      List<ShapeNode> nodes = new List<ShapeNode>();

      foreach (Ppt.ShapeNode n in _nodes)
      {
        try
        {
          Console.Write(", " + n.EditingType.ToString());
        }
        catch (Exception)
        {
          Console.Write(", END!");
        }

        object x = n.Parent;
        System.Array p = n.Points as System.Array;
      }

      // An empty collection returns before any indexing. The collection is indexed from 1, so
      // _nodes[1] is the first node and _nodes[Count] is the last.
      if (_nodes.Count == 0) return nodes;

      ShapeNode.Point begin = GetShapeNodePosition(_nodes[1]);
      ShapeNode.Point end = GetShapeNodePosition(_nodes[_nodes.Count]);
      // When begin == end holds, the path is treated as closed and the loop bound m drops the last
      // node; for example, 7 nodes give m = 6.
      bool circle = (begin == end);

      bool first = true;
      bool bypass = false;
      // The index is advanced inside the switch, not in the for header. The first line segment
      // takes two nodes, each later line one, the first curve four, and each later curve three.
      for (int i = 1, m = _nodes.Count - (circle ? 1 : 0); i <= m;)
      {
        Ppt.ShapeNode n = _nodes[i];

        try
        {
          object editing_type = n.EditingType;
        }
        catch (Exception)
        {
          // A failed EditingType read after the first segment sets bypass. A second failed read,
          // while bypass is set, resets first, so the next segment starts a fresh node as if it
          // were the first.
          if (bypass) first = true;
          if (!first) bypass = true;
        }

        switch (n.SegmentType)
        {
          case MsoSegmentType.msoSegmentLine:
            // The first line segment adds both its start and end points, while each later line
            // adds only its end point.
            nodes.Add(new ShapeNode(GetShapeNodePosition(_nodes[i++], _base), null, null));

            if (first && i < _nodes.Count)
            {
            nodes.Add(new ShapeNode(GetShapeNodePosition(_nodes[i++], _base), null, null));
            first = false;
            }

            break;

          case MsoSegmentType.msoSegmentCurve:
            if (first)
            {
              // The first curve node keeps its following control point as Right, and it has no
              // Left.
              nodes.Add(new ShapeNode(GetShapeNodePosition(_nodes[i], _base), null, GetShapeNodePosition(_nodes[i + 1], _base)));
              first = false;
            }
            else
            {
              // For a later curve, node i is the outgoing control of the previous anchor. The
              // post-decrement then shifts i back one, so the offsets +2 and +3 below land on the
              // incoming control and the next anchor.
              nodes[nodes.Count - 1].Right = GetShapeNodePosition(_nodes[i--], _base);
            }

            // For a closed path the last curve ends on the first node, so instead of adding a
            // duplicate anchor, its incoming control becomes nodes[0].Left.
            if (i + 3 < _nodes.Count || !circle)
              nodes.Add(new ShapeNode(GetShapeNodePosition(_nodes[i + 3], _base),
                                      GetShapeNodePosition(_nodes[i + 2], _base),
                                      null));
            else {
              nodes[0].Left = GetShapeNodePosition(_nodes[i + 2], _base);
            }

            // Worked case for an open curve with 7 nodes: the first curve adds anchor 1 (Right 2)
            // and anchor 4 (Left 3), leaving i = 5. Node 5 then becomes anchor 4's Right, i drops
            // to 4, anchor 7 is added with Left 6, and i reaches 8, which ends the loop.
            i += 4;
            break;
        }
      }

      return nodes;
    }

    internal static ShapeNode.Point GetShapeNodePosition(Ppt.ShapeNode _node)
    {
      // A null node yields a null point; the code reads Points at (1,1) and (1,2) as x and y.
      if (_node == null) return null;

      Array points = _node.Points as Array;
      return new ShapeNode.Point((float)points.GetValue(1, 1), (float)points.GetValue(1, 2));
    }

    internal static ShapeNode.Point GetShapeNodePosition(Ppt.ShapeNode _node, ShapeNode.Point _base)
    {
      if (_node == null) return null;

      Array points = _node.Points as Array;
      // The base is subtracted from each coordinate, so _base must not be null. For example, a
      // node at (120, 80) with base (100, 50) gives (20, 30).
      return new ShapeNode.Point((float)points.GetValue(1, 1) - _base.x, (float)points.GetValue(1, 2) - _base.y);
    }


    /// <summary>
    /// 하나의 JSON 문자열로 직렬화할 때 추가로 직렬화할 속성 목록을 나타냅니다.
    /// </summary>
    private static string[] RequiredProperties = new string[]
    {
      "Name", "ShapeType", "ShapePosition", "Text"
    };

    /// <summary>
    /// 속성 이름 목록을 나타냅니다.
    /// </summary>
    private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
    {
      { "Name", "이름" },
      { "ShapeType", "도형 종류" },
      { "ShapeStyle", "스타일" },
      { "BackgroundStyle", "배경 스타일" },
      { "SmartArtStyle", "스마트아트 스타일" },
      { "Left", "가로 좌표" },
      { "Top", "세로 좌표" },
      { "Width", "너비" },
      { "Height", "높이" },
      { "Rotation", "회전" },
      { "HorizontalFlip", "가로 반전" },
      { "VerticalFlip", "세로 반전" },
      { "ZOrderPosition", "순서" },
      { "TopLeftCell", "왼쪽 위 셀" },
      { "BottomRightCell", "오른쪽 아래 셀" },
      { "PositionOnCell", "위치" },
      { "LockAspectRatio", "가로 세로 비율 고정" },
      { "Placement", "개체 위치 지정" },
      { "Locked", "개체 잠금" },
      { "Visible", "표시" },
      { "AlternativeText", "대체 텍스트" },
      { "PictureFilename", "그림 파일" },
      { "FillFormat", "채우기" },
      { "LineFormat", "선" },
      { "ShadowFormat", "그림자" },
      { "GlowFormat", "네온" },
      { "Reflection", "반사" },
      { "SoftEdge", "부드러운 가장자리" },
      { "ThreeD", "3차원" },
      { "PlaceholderFormat", "개체 틀" },
      { "PictureFormat", "그림 서식" },
      { "Text", "텍스트" },
      { "TextFrame", "글상자" },
      { "Hyperlink", "하이퍼링크" },
      { "OnAction", "매크로" },
    };
  }
}
