/*
 * Builds path annotations for a Cartesian overlay item from its path option. The constructor fills
 * a per-instance table of named symbols and copies height, width and angle from the option. It
 * then runs _buildPaths and _applyPathOptions in that order, because the second reads the path
 * list and join point that the first fills. Each path entry is either a symbol name, replaced by
 * its stored expression, or a raw expression that is parsed as given. _customizeAnnotation later
 * writes the copied size and angle onto the _PathsAnnotation, and the two concrete subclasses
 * differ only in how they hash their identity.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    public abstract class _CartesianCoordinatePointPathAnnotationOverlayItemView : _XyCoordinateValueCartesianAnnotationOverlayItemView, IRectangleOverlayItemModel
    {
        private IPoint _joinPoint;
        private readonly List<IPath> _pathList;
        private double _widthValue;
        private double _heightValue;
        private double? _angleValue;
        /// <summary>
        /// Keys are matched with the dictionary's default case-sensitive string comparison, so an
        /// entry must equal a key exactly, "tringle" included, to be used as a symbol. Each
        /// built-in symbol joins at (0, 0).
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, PathSymbol> _symbols;

        public _CartesianCoordinatePointPathAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
            this._pathList = new List<IPath>();
            this._symbols = new System.Collections.Generic.Dictionary<string, PathSymbol>
            {
                {
                    "circle",
                    new PathSymbol("circle", "m -0.5 0 a 0.5 0.5 0 1 0 1 0 a 0.5 0.5 0 1 0 -1 0", DrawingFactory.buildPoint(0, 0))
                },
                {
                    "ellipse",
                    new PathSymbol("ellipse", "m -0.5 0 a 0.5 0.433 0 1 0 1 0 a 0.5 0.433 0 1 0 -1 0", DrawingFactory.buildPoint(0, 0))
                },
                {
                    "tringle",
                    new PathSymbol("tringle", "m -0.5 0 l 0 -0.866 l 0.5 0.866 z", DrawingFactory.buildPoint(0, 0))
                }
            };

            // The option is read with an as-cast, so it must be an IPathAnnotationOption. Size and
            // angle are copied once here and are not read from the option again.
            var option = this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IPathAnnotationOption;
            this.height = option.height;
            this.width = option.width;
            this.angle = option.angle;

            // Order matters: _applyPathOptions hands _pathList and _joinPoint to the annotation,
            // so both must be filled first.
            this._buildPaths();
            this._applyPathOptions();
        }

        public double height { get { return _heightValue; } set { if (_heightValue != value) { _heightValue = value; } } }

        public double width { get { return _widthValue; } set { if (_widthValue != value) { _widthValue = value; } } }

        public double? angle
        {
            get
            {
                return this._angleValue;
            }
            set
            {
                if (this._angleValue != value)
                {
                    this._angleValue = value;
                }
            }
        }

        public List<IPath> _path()
        {
            return this._pathList;
        }

        /// <summary>
        /// Stays null until _buildPaths either parses a join string or meets a symbol name.
        /// </summary>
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
            return new _PathsAnnotation
            {
                position = this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().position,
                placement = this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().placement
            };
        }

        /// <summary>
        /// Expects _annotation to be the _PathsAnnotation built by _createAnnotation, because
        /// _pathsAnnotation casts with as. Copies the join and the path list, plus fill and line
        /// styling taken from the option.
        /// </summary>
        private void _applyPathOptions()
        {
            IPathAnnotationOption options = this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IPathAnnotationOption;

            var path = this._pathsAnnotation();
            path.join = this._join();
            path.paths = this._path();
            path.fillType = options.fillType;
            path.lineCap = options.lineCap;
            path.lineJoin = options.lineJoin;
        }
        /// <summary>
        /// Turns the option's path entries into IPath objects in list order and settles the join
        /// point. A null path leaves the list empty and the join null.
        /// </summary>
        private void _buildPaths()
        {
            var options = this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as IPathAnnotationOption;
            var path = options.path;
            if (path != null)
            {
                var symbols = this._symbols;
                var join = options.join;
                // An explicit join string wins, and once it parses, symbols below no longer set
                // the join. An empty or unparsable string leaves _joinPoint null for now.
                if (join != null && join != "")
                {
                    var v = AnnotationLib._parseCoordinateValue(join);
                    if (v != null)
                    {
                        this._joinPoint = DrawingFactory.buildPoint(v.x, v.y);
                    }
                }

                // Example: path ["circle", "m 0 0 l 1 1"] with no join adds the circle
                // expression's path and sets the join to (0, 0), then adds a path parsed from the
                // raw string. A name that repeats adds one path for each occurrence.
                foreach (var t in path)
                {
                    if (symbols.ContainsKey(t))
                    {
                        var s = symbols.get(t);
                        IPath p = _PathBuilder._defaultPathBuilder._buildPathFromExpression(s.Expression);
                        this._pathList.push(p);
                        // Only the first matching symbol supplies the join, and only when no
                        // explicit join was parsed.
                        if (this._joinPoint == null)
                        {
                            this._joinPoint = s.Join.clone();
                        }
                    }
                    else
                    {
                        var p = _PathBuilder._defaultPathBuilder._buildPathFromExpression(t);
                        this._pathList.push(p);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the height, width and angle captured in the constructor, so setting those
        /// properties afterwards changes what is written here.
        /// </summary>
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            (annotation as _PathsAnnotation).rotate = angle;
            (annotation as _PathsAnnotation).width = width;
            (annotation as _PathsAnnotation).height = height;
        }
    }

    public class _CartesianCoordinateValuePathAnnotationOverlayItemView : _CartesianCoordinatePointPathAnnotationOverlayItemView
    {
        public _CartesianCoordinateValuePathAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        protected override string _createIdentityContent()
        {
            // Mixes in the owner's item-view count at the moment this runs, so value views created
            // at different counts get different hash input.
            return _Utility._hashCode("CartesianCoordinateValuePathAnnotationOverlayItemView" + this._owner._id() + this._owner._getAnnotationOverlayItemViews().Count);
        }
    }

    public class _CartesianPointPathAnnotationOverlayItemView : _CartesianCoordinatePointPathAnnotationOverlayItemView
    {
        protected readonly ICartesianPointView _pointView;

        public _CartesianPointPathAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView)
            : base(overlayView, overlayGroupView)
        {
            this._pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            // Keyed by both the point view and the owner, so each point gets its own identity
            // within one owner.
            return _Utility._hashCode("CartesianPointPathAnnotationOverlayItemView" + this._pointView._id() + this._owner._id());
        }
    }
}
