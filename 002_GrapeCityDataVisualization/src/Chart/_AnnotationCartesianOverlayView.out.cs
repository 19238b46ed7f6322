// Copies kept out of the build, moved unchanged from _AnnotationCartesianOverlayView.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Turns path and rectangle overlay options into shape annotations on a cartesian plot. The
    /// path view holds three built-in path expressions keyed by name, each with a default join
    /// point. In its constructor it copies angle, width and height from the option, builds the path
    /// list from option.path, and sets the join point from option.join or the first built-in key
    /// used. It then hands paths, join, fill and line settings to a _PathsAnnotation. The rectangle
    /// view reads width, height and angle through _innerProperty with defaults each time they are
    /// asked for. The data-point subclass builds its identity from the point id and the owner id.
    /// </summary>
    public abstract class _BasePathAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>,
            IShapeAnnotationCartesianOverlayItemView where TOption : class, Options.IPathAnnotationOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, Options.IWithOption<TOption>
    {
        public _BasePathAnnotationCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
            _pathList = new List<IPath>();
            // The pointer shape's default join point is (0,0), while the other two use (0,30).
            this._pathExpressionTable = new Dictionary<string, _PathExpressionTableItem>
            {
                {
                    _Constants._PathClosedExpressionKey,
                    new _PathExpressionTableItem(_Constants._PathClosedExpressionKey, "M{x},{y}l{endx},{endy}",
                        DrawingFactory.buildPoint(0, 30))
                },
                {
                    _Constants._PathOpenedExpressionKey,
                    new _PathExpressionTableItem(_Constants._PathOpenedExpressionKey, "M{x},{y}l6,-10l-12,0",
                        DrawingFactory.buildPoint(0, 30))
                },
                {
                    _Constants._PathPointerExpressionKey,
                    new _PathExpressionTableItem(_Constants._PathPointerExpressionKey,
                        "M{x},{y}l20,-30l0,8l-14,34l-8,4l4,-8l14,-34l8,-4z", DrawingFactory.buildPoint(0, 0))
                }
            };
            // Runs after the table is filled because _initPath reads it, and _initPath runs before
            // _initAnnotationProperties, which hands the resulting paths and join point to the
            // annotation.
            var option = this._getOption();
            this.angle = option.angle;
            this.width = option.width;
            this.height = option.height;
            this._initPath();
            this._initAnnotationProperties();
        }

        private IPoint _joinPoint;

        private readonly List<IPath> _pathList;

        /// <summary>
        /// The setters only store the value; it reaches the annotation in _customizeAnnotation.
        /// </summary>
        public double height
        {
            get => _height;
            set
            {
                if (_height != value)
                {
                    _height = value;
                }
            }
        }

        private double _height;

        public double width
        {
            get => _width;
            set
            {
                if (_width != value)
                {
                    _width = value;
                }
            }
        }

        private double _width;

        public double? angle
        {
            get => _angle;
            set
            {
                if (_angle != value)
                {
                    _angle = value;
                }
            }
        }

        /// <summary>
        /// Nullable, so an option with no angle passes null on to the annotation's rotate.
        /// </summary>
        private double? _angle;

        public List<IPath> _path()
        {
            return this._pathList;
        }

        public IPoint _join()
        {
            return this._joinPoint;
        }

        public _PathsAnnotation _pathsAnnotation()
        {
            return this._annotation as _PathsAnnotation;
        }

        protected override IAnnotation _createAnnotation()
        {
            return new _PathsAnnotation()
            {
                position = this._getOption().position,
                placement = this._getOption().placement
            };
        }

        private void _initAnnotationProperties()
        {
            // Fill type, line cap and line join are copied once here; paths and join are passed as
            // the list and point this view holds.
            var option = this._getOption();
            var annotation = this._pathsAnnotation();
            annotation.join = this._join();
            annotation.paths = this._path();
            annotation.fillType = option.fillType;
            annotation.lineCap = option.lineCap;
            annotation.lineJoin = option.lineJoin;
        }

        private readonly Dictionary<string, _PathExpressionTableItem> _pathExpressionTable;

        private void _initPath()
        {
            var option = this._getOption();
            var path = option.path;
            // With no path in the option the list stays empty and no join point is set, even if
            // join is given.
            if (path != null)
            {
                var pathExpressionTable = _pathExpressionTable;
                var join = option.join;
                // An empty or unparsable join leaves the join point null here, so a built-in key
                // below can supply its default.
                if (join != null && join != "")
                {
                    var joinValue = _AnnotationLib._parseCoordinateValue(join);
                    if (joinValue != null)
                    {
                        this._joinPoint = DrawingFactory.buildPoint(joinValue.x, joinValue.y);
                    }
                }

                foreach (var pathExpr in path)
                {
                    // A built-in key is replaced by its stored expression, and its default join
                    // point is used only while none is set, so an explicit join wins and otherwise
                    // the first built-in key in the list decides.
                    if (pathExpressionTable.ContainsKey(pathExpr))
                    {
                        var row = pathExpressionTable.get(pathExpr);
                        var pathObj = this._pathList;
                        var p = _PathBuilder._defaultPathBuilder._buildPathFromExpression(row.expr);
                        pathObj.push(p);
                        if (this._joinPoint == null)
                        {
                            this._joinPoint = row.defaultPoint.clone();
                        }
                    }
                    else
                    {
                        // Any entry that is not a built-in key is parsed as a path expression
                        // itself.
                        var p = _PathBuilder._defaultPathBuilder._buildPathFromExpression(pathExpr);
                        this._pathList.push(p);
                    }
                }
            }
        }

        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            var pathsAnnotation = annotation as _PathsAnnotation;
            pathsAnnotation.rotate = this.angle;
            pathsAnnotation.width = this.width;
            pathsAnnotation.height = this.height;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public abstract class _BaseRectangleAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>,
            IShapeAnnotationCartesianOverlayItemView where TOption : class, Options.IRectangleOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, Options.IWithOption<TOption>
    {
        public _BaseRectangleAnnotationCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }

        /// <summary>
        /// Each value passes through _innerProperty with the option value and a default from
        /// _Constants; height and width are turned into numbers, angle into a number or null.
        /// </summary>
        public double height => _Utility._anyObjectToNumber(this._innerProperty("height", this._getOption().height, _Constants._RectAnnotationHeightDefaultValue));

        public double width => _Utility._anyObjectToNumber(this._innerProperty("width", this._getOption().width, _Constants._RectAnnotationWidthDefaultValue));

        public double? angle => _AnyTypeUtility._toNumberOrNull(this._innerProperty("angle", this._getOption().angle, _Constants._RectAnnotationAngleDefaultValue));

        protected override IAnnotation _createAnnotation()
        {
            return new _PositionRectangleAnnotation()
            {
                position = this._getOption().position,
                placement = this._getOption().placement
            };
        }

        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            (annotation as _PositionRectangleAnnotation).width = this.width;
            (annotation as _PositionRectangleAnnotation).height = this.height;
            (annotation as _PositionRectangleAnnotation).rotate = this.angle;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _PathAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BasePathAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, Options.IPathAnnotationOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, Options.IWithOption<TOption>
    {
        /// <summary>
        /// Data point the item belongs to; its id goes into the identity.
        /// </summary>
        protected readonly ICartesianPointView _pointView;

        public _PathAnnotationDataPointCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView,
            ICartesianPointView pointView) : base(overlayView, overlayGroupView)
        {
            this._pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            // The prefix, point id and owner id are joined in that order and then hashed.
            return _Utility._hashCode("path-annotation-data-point" + this._pointView._id() + this._owner._id());
        }
    }
}
