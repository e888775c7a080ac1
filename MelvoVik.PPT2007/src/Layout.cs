/*
 * Wraps a PowerPoint custom layout COM object and exposes its name, headers and footers and
 * whether background graphics are hidden. When no COM object is held, as after the parameterless
 * constructor, each property reads a stored value through GetProperty instead. Shapes walks the
 * layout's shapes and puts group children right after their group. FindShapes filters that
 * sequence by one Shape property, matched as text through reflection, and can sort by X, Y or Z.
 * GetAnimation scans the timeline for an effect on a shape with the same name. Dispose or the
 * finalizer releases the COM object once.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;

namespace MelvoVik.PPT2007
{
    public class Layout : Jsonable, IDisposable, IPropertyProvider, IShapeFinder
    {
        /// <summary>
        /// Null after the parameterless constructor and after disposal; every property below checks
        /// it to pick the COM path or the stored-value path.
        /// </summary>
        CustomLayout Reference = null;
        public Layout() { }
        internal Layout( CustomLayout _layout ) {
            if ( _layout == null )throw new ArgumentNullException( "_layout" );
            Reference = _layout;
        }
        ~Layout() {
            Disposing();
        }

        public void Dispose() {
            Disposing();
            GC.SuppressFinalize( this );
        }
        private void Disposing() {
            // Nulling Reference after release makes a repeated call release nothing.
            if ( Reference != null ) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject( Reference );
                Reference = null;
            }
        }

        /// <summary>
        /// Index is added to every serialized property list.
        /// </summary>
        static string[] RequiredProperties = new string[] { "Index" };

        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>() {
			{ "Name", "이름" },
			{ "Index", "슬라이드 순서" },
			{ "Layout", "레이아웃" },
			{ "IsHiddenBackground", "배경 그래픽 숨기기" }
		};
        public override string Serialize( params string[] _properties ) {
            // For Serialize("Name", "Index") the concatenation gives Name, Index, Index, and
            // Distinct leaves Name, Index; Serialize("Name") also gives Name, Index.
            return base.Serialize( _properties.Concat( RequiredProperties ).Distinct().ToArray() );
        }
        public override void Deserialized() {
        }
        public string GetPropertyName( string _property ) {
            // A key with no display name is returned unchanged.
            if ( PropertyNames.ContainsKey( _property ) )return PropertyNames[ _property ];
            else return _property;
        }
        public string Name {
            get {
                if ( Reference == null )return GetProperty( "Name" ) as string;
                return Common.GetCOMProperty( () => Reference.Name );
            }
        }
        public HeadersFooters HeadersFooters {
            get {
                if ( Reference == null )return GetProperty( "HeadersFooters" ) as HeadersFooters;
                return Common.GetCOMProperty( () => new HeadersFooters( Reference.HeadersFooters ) );
            }
        }
        public bool? IsHiddenBackground {
            get {
                if ( Reference == null )return GetProperty( "IsHiddenBackground" ) as bool?;
                return Common.GetCOMProperty( () => {
                    // Mixed gives null, msoFalse gives true because master shapes are not shown,
                    // and any other state gives false.
                    if ( Reference.DisplayMasterShapes == Microsoft.Office.Core.MsoTriState.msoTriStateMixed )return null;
                    else return Reference.DisplayMasterShapes == MsoTriState.msoFalse;
                } );
            }
        }
        [JsonIgnore]
        public IEnumerable<Shape> Shapes {
            get {
                // Without a COM object the sequence is empty.
                if ( Reference == null )yield break;
                foreach ( Microsoft.Office.Interop.PowerPoint.Shape _shape in Reference.Shapes ) {
                    Shape _each = Shape.Create( this, _shape );
                    yield return _each;
                    // Children are yielded right after their group, in the order that _each.Shapes
                    // gives them.
                    if ( _each.IsGroup )
                        foreach ( Shape _childShape in _each.Shapes )
                            yield return _childShape;
                }
            }
        }
        public List<Shape> FindShapes( string _method, string _value, string _orderBy ) {
            List<Shape> _result;
            // Returns null without a COM object, but an empty list when the property name is
            // unknown.
            if ( Reference == null )return null;
            List<Shape> _shapes = new List<Shape>();
            // The filter runs only when both _method and _value are given; otherwise every shape
            // from Shapes is kept.
            if ( _method != null && _value != null ) {
                Type _shapeClass = typeof( Shape );
                // _method must match a public Shape property name exactly, since GetProperty is
                // case-sensitive by default.
                System.Reflection.PropertyInfo _method_reflection = _shapeClass.GetProperty( _method );
                if ( _method_reflection == null )return _shapes;
                FindCondition[] _findCondition = FindCondition.CreateFrom( _value );
                foreach ( Shape _shape in Shapes ) {
                    // Values are compared as text; a property that is null for a shape makes that
                    // shape drop out of the filter.
                    object _object = _method_reflection.GetValue( _shape, null );
                    // Invariant culture makes a value such as 1.5 become the text "1.5" whatever
                    // the machine's locale is.
                    string _get_value = _object == null ? null : Convert.ToString( _object, System.Globalization.CultureInfo.InvariantCulture );
                    if ( _get_value == null )continue;
                    if ( FindCondition.IsCorrect( _get_value, _findCondition ) )
                        _shapes.Add( _shape );
                }
            } else {
                _shapes.AddRange( Shapes );
            }

            if ( _orderBy != null ) {
                // Any other key leaves the shapes in enumeration order. List.Sort is not stable,
                // so shapes with an equal Left, Top or ZOrderPosition may change their relative
                // order.
                switch ( _orderBy.ToUpper() ) {
                    case "X":
                        _shapes.Sort( ( _lhs, _rhs ) => {
                            if ( _lhs.Left < _rhs.Left )return -1;
                            else if ( _lhs.Left > _rhs.Left )return 1;
                            return 0;
                        } );
                        break;
                    case "Y":
                        _shapes.Sort( ( _lhs, _rhs ) => {
                            if ( _lhs.Top < _rhs.Top )return -1;
                            else if ( _lhs.Top > _rhs.Top )return 1;
                            return 0;
                        } );
                        break;
                    case "Z":
                        _shapes.Sort( ( _lhs, _rhs ) => {
                            if ( _lhs.ZOrderPosition < _rhs.ZOrderPosition )return -1;
                            else if ( _lhs.ZOrderPosition > _rhs.ZOrderPosition )return 1;
                            return 0;
                        } );
                        break;
                }
            }
            _result = _shapes;

            return _result;
        }
        public Animation GetAnimation( Shape _shape ) {
            List<Animation> _animations = new List<Animation>();
            // Reference is used here without the null check that the other members make.
            TimeLine _timeLine = Reference.TimeLine;
            for ( int _iSequence = 1; _iSequence <= _timeLine.MainSequence.Count; _iSequence++ ) {
                Effect _animation = _timeLine.MainSequence[ _iSequence ];
                if ( _animation.Shape == null )continue;
                // Effects are matched by shape name only, so shapes that share a name all match.
                if ( _animation.Shape.Name == _shape.Name )
                    _animations.Add( new Animation( _iSequence, _animation ) );
            }
            foreach ( Sequence _interactiveSequence in _timeLine.InteractiveSequences )
                for ( int _iSequence = 1; _iSequence <= _interactiveSequence.Count; _iSequence++ ) {
                    Effect _animation = _interactiveSequence[ _iSequence ];
                    if ( _animation.Shape == null )continue;
                    if ( _animation.Shape.Name == _shape.Name )
                        _animations.Add( new Animation( _iSequence, _animation ) );
                }
            // Main-sequence effects were added first, so they win over interactive ones; null when
            // no effect matched.
            return _animations.Count == 0 ? null : _animations.First();
        }
    }
}
