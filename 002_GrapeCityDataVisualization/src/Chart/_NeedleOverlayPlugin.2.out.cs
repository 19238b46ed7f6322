// Copies kept out of the build, moved unchanged from _NeedleOverlayPlugin.2.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plugin that builds needle annotation overlay definitions, but only for bar, line, scatter
    /// and area cartesian plots. It answers queryInterface for two names. Its name, type and
    /// priority are fixed in the constructor, and since the setters are private they never change
    /// afterwards.
    /// </summary>
    public class _NeedleOverlayPlugin : GrapeCity.DataVisualization.Chart.IOverlayDefinitionBuilder, GrapeCity.DataVisualization.Chart.IQueryInterface, GrapeCity.DataVisualization.Chart.IPlugin
    {
        public _NeedleOverlayPlugin()
        {
            // name and type come from identical dt.j calls, so the two properties hold the same
            // string. Priority is stored as a double.
            name = (dt.j("", 63530));
            type = (dt.j("", 63530));
            priority = 1;
            return;
        }
        /// <summary>
        /// Shared instance. It holds no state beyond the values set in the constructor, so one
        /// instance can serve every caller.
        /// </summary>
        public static readonly GrapeCity.DataVisualization.Chart._NeedleOverlayPlugin _defaultPlugin = new GrapeCity.DataVisualization.Chart._NeedleOverlayPlugin();
        public GrapeCity.DataVisualization.Chart.IOverlayDefinition _buildOverlayDefinition(GrapeCity.DataVisualization.Chart.IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IOption option, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption)
        {
            // Any other kind of plot definition returns null at once, without looking at the
            // option.
            if (((plotDefinition) is (GrapeCity.DataVisualization.Chart.IBarCartesianPlotDefinition)) || ((plotDefinition) is (GrapeCity.DataVisualization.Chart.ILineCartesianPlotDefinition)) || ((plotDefinition) is (GrapeCity.DataVisualization.Chart.IScatterCartesianPlotDefinition)) || ((plotDefinition) is (GrapeCity.DataVisualization.Chart.IAreaCartesianPlotDefinition)))
            {
                // An option that already is an INeedleOverlayOption is used exactly as given.
                if (((option) is (GrapeCity.DataVisualization.Options.INeedleOverlayOption)))
                {
                    /*var*/ var _overlayOption = ((option) as GrapeCity.DataVisualization.Options.INeedleOverlayOption);
                    return new GrapeCity.DataVisualization.Chart._NeedleAnnotationOverlayDefinition(plotDefinition, _overlayOption);
                }
                else
                    if (((option) is (GrapeCity.DataVisualization.Options.IOverlayOption)))
                    {
                        /*var*/ var _overlayOption2 = ((option) as GrapeCity.DataVisualization.Options.IOverlayOption);
                        // A generic overlay option is accepted only when its type equals the dt.j
                        // string. It is then rewrapped as a _NeedleOverlayOption built from its
                        // raw option(). Strict mode is carried over when the option implements
                        // IOptionStrictMode; otherwise it is null.
                        if (_overlayOption2.type == (dt.j("", 59366)))
                        {
                            /*var*/ var strictMode = ((_overlayOption2) is (IOptionStrictMode)) ? ((IOptionStrictMode)(_overlayOption2))._strictMode : null;
                            return new GrapeCity.DataVisualization.Chart._NeedleAnnotationOverlayDefinition(plotDefinition, new GrapeCity.DataVisualization.Options._NeedleOverlayOption(option.option(), strictMode));
                        }
                    }
            }
            // Null tells the caller that this plugin builds nothing for this plot and option,
            // including an accepted plot whose option matches neither case.
            return null;
        }
    /*public*/ public GrapeCity.DataVisualization.Chart.IQueryInterface queryInterface(string name)
        {
            // Returns itself for either of the two dt.j names and null for any other name.
            if (name == (dt.j("", 60720)) || name == (dt.j("", 57892)))
                return this;
            return null;
        }
        public string name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;
            }
        }
        private string _name;
        private string _type;
        public string type
        {
            get
            {
                return _type;
            }
            private set
            {
                _type = value;
            }
        }
        private double _priority;
        public double priority
        {
            get
            {
                return _priority;
            }
            private set
            {
                _priority = value;
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Annotation that draws a list of paths fitted into its width and height. _initTransform
    /// scales the matrix so the union of the path bounds fills the box. _renderAnnotation draws
    /// every path under that matrix. _containStroke tests a point against the strokes in path
    /// coordinates, and _junction picks the point other items attach to.
    /// </summary>
    public class _PathsAnnotation : GrapeCity.DataVisualization.Chart._PositionRectangleAnnotation
    {
        public _PathsAnnotation()
        {
            // The three drawing properties start at their enum defaults until callers set them.
            this.fillType = default(GrapeCity.DataVisualization.Options.PathFillType);
            this.lineCap = default(GrapeCity.DataVisualization.Options.LineCap);
            this.lineJoin = default(GrapeCity.DataVisualization.Options.LineJoin);
            return;
        }
        private System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IPath> __paths;
    /// <summary>
    /// The property can only be written. A value is stored, through ArrayExtension.slice, only when
    /// Array.isArray accepts it. Any other value leaves the stored paths as they were.
    /// </summary>
    public System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IPath> paths
        {
            set
            {
                if ((GrapeCity.DataVisualization.TypeScript.Array.isArray(value)))
                {
                    this.__paths = GrapeCity.DataVisualization.TypeScript.ArrayExtension.slice(value);
                }
            }
        }
        private GrapeCity.DataVisualization.Chart.IPoint _join;
    /// <summary>
    /// Setting null is ignored, so once join is set it cannot be cleared. A non-null value is
    /// stored as a new point built from its x and y.
    /// </summary>
    public GrapeCity.DataVisualization.Chart.IPoint join
        {
            get
            {
                return this._join;
            }
            set
            {
                if (value != null)
                    this._join = GrapeCity.DataVisualization.Chart.DrawingFactory.buildPoint(value.x, value.y);
            }
        }
        private GrapeCity.DataVisualization.Options.LineCap _lineCap;
    /*@property*/
    public GrapeCity.DataVisualization.Options.LineCap lineCap
        {
            get
            {
                return this._lineCap;
            }
            set
            {
                if (this._lineCap != value)
                    this._lineCap = value;
            }
        }
        private GrapeCity.DataVisualization.Options.LineJoin _lineJoin;
    /*@property*/
    public GrapeCity.DataVisualization.Options.LineJoin lineJoin
        {
            get
            {
                return this._lineJoin;
            }
            set
            {
                if (this._lineJoin != value)
                    this._lineJoin = value;
            }
        }
        private GrapeCity.DataVisualization.Options.PathFillType _fillType;
    /*@property*/
    public GrapeCity.DataVisualization.Options.PathFillType fillType
        {
            get
            {
                return this._fillType;
            }
            set
            {
                if (this._fillType != value)
                    this._fillType = value;
            }
        }
        /// <summary>
        /// The test point is mapped back through the inverse of _matrix into path coordinates. It
        /// is then checked against each path's stroke using the annotation's stroke width. Without
        /// a matrix, or with a null or non-positive width, the test always returns false.
        /// </summary>
        public override bool _containStroke(GrapeCity.DataVisualization.Chart.IPoint p)
        {
            if (this._matrix != null)
            {
                {
                    /*var*/
                    var pt = _MatrixUtility._transformPoint(this._matrix.invert(), p, null);
                    /*var*/
                    var strokeWidth = this._annotationStyle().strokeWidth;
                    foreach (/*var*/ var path in this.__paths)
                    {
                        if (strokeWidth != null && strokeWidth > 0 && _PathUtil._containStroke(path, strokeWidth.Value, pt.x, pt.y))
                            return true;
                    }
                }
            }
            return false;
        }
        private GrapeCity.DataVisualization.Chart.IStyle _style;
        /// <summary>
        /// The style is built on the first call and cached in _style, and later calls return the
        /// same object. It starts from the default style, or a freshly built one when there is
        /// none. The custom style is applied on top, then scalingStroke is switched off and stroke
        /// is cleared.
        /// </summary>
        public override GrapeCity.DataVisualization.Chart.IStyle _annotationStyle()
        {
            if (this._style == null)
            {
                {
                    /*var*/
                    var style = (this._defaultStyle() != null) ? this._defaultStyle() : _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                    _StyleUtility._applyAllStyle(style, this._customStyle());
                    style.scalingStroke = false;
                    style.stroke = null;
                    this._style = style;
                }
            }
            return this._style;
        }
        /*@override*/
        protected override void _initTransform(GrapeCity.DataVisualization.Chart.IRender render)
        {
            {
                /*var*/
                var pathBoundRectangle = this._pathBoundRectangle(this.__paths);
                /*var*/
                var matrixTransformInfo = ((this._getMatrixTransformInfo()) as GrapeCity.DataVisualization.Chart.IAnchoredTransformInfo);
                // Width and height are handed to the transform info first. Each scale is then
                // multiplied by the ratio of the box size to the path bounds. For example, paths
                // spanning 50 units in a 200-wide annotation multiply scaleX by 4. A zero bound
                // width or height leaves that scale alone, which avoids dividing by zero.
                matrixTransformInfo._setWidth(this.width);
                matrixTransformInfo._setHeight(this.height);
                if (pathBoundRectangle != null)
                {
                    if (pathBoundRectangle.width > 0)
                        matrixTransformInfo._setScaleX(matrixTransformInfo._getScaleX() * this.width / pathBoundRectangle.width);
                    if (pathBoundRectangle.height > 0)
                        matrixTransformInfo._setScaleY(matrixTransformInfo._getScaleY() * this.height / pathBoundRectangle.height);
                }
            }
        }
        /// <summary>
        /// Returns the union of the bounds of all paths. It returns null when the list is empty.
        /// </summary>
        private GrapeCity.DataVisualization.Chart.IRectangle _pathBoundRectangle(System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IPath> paths)
        {
            GrapeCity.DataVisualization.Chart.IRectangle rect = null;
            foreach (/*var*/ var path in paths)
            {
                {
                    /*var*/
                    var rectTemp = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(path);
                    if (rect == null)
                    {
                        rect = rectTemp;
                    }
                    else
                    {
                        rect = _RectangleUtility._unionOfRectangles(new GrapeCity.DataVisualization.Chart.IRectangle[] {
                            rect,
                            rectTemp
                        });
                    }
                }
            }
            return rect;
        }
        /*@override*/
        protected override GrapeCity.DataVisualization.Chart.IPoint _junction(GrapeCity.DataVisualization.Chart.PointAttachInfo info, GrapeCity.DataVisualization.Chart.IMatrix matrix)
        {
            // The attach point is chosen in order: the explicit join point, then the center of the
            // path bounds, then the origin. Whichever is chosen is mapped through the given
            // matrix. The join point is cloned before the transform.
            if (this.join != null)
            {
                return _MatrixUtility._transformPoint(matrix, this.join.clone(), null);
            }
            /*var*/ var rect = this._pathBoundRectangle(this.__paths);
            if (rect != null)
            {
                return _MatrixUtility._transformPoint(matrix, rect.center, null);
            }
            return _MatrixUtility._transformPoint(matrix, GrapeCity.DataVisualization.Chart.DrawingFactory.buildPoint(0.0f, 0.0f), null);
        }
        /// <summary>
        /// The base receives zero as the stroke width. This matches _annotationStyle, which clears
        /// the stroke.
        /// </summary>
        protected override double _strokeWidth()
        {
            return 0.0;
        }
        /*@override*/
        protected override void _renderAnnotation(GrapeCity.DataVisualization.Chart.IRender render, GrapeCity.DataVisualization.Chart.IRenderContext context)
        {
            // Drawing happens only when paths are set and both width and height are positive. The
            // paths are drawn as one group under _matrix, placed between beginTransform and
            // restoreTransform, with _drawGroupContent as the content callback.
            if (this.__paths != null && this.width > 0 && this.height > 0)
            {
                render.beginTransform();
                render.drawGroup(null, null, this._matrix, new CallbackGroupContentDraw(this._drawGroupContent));
                render.restoreTransform();
            }
        }
        private void _drawGroupContent(GrapeCity.DataVisualization.Chart.IRender render)
        {
            foreach (/*var*/ var path in this.__paths)
            {
                // Every path uses the annotation's shared fill type, line cap and line join. The
                // last two arguments are passed as null.
                render.drawPath(path, this.fillType, this.lineCap, this.lineJoin, null, null);
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Overlay definition for path annotation options. It uses
    /// _PathAnnotationLegendSymbolViewBuilder for legend symbols. Each call to
    /// _getLegendItemsBuilder returns a new _PathOverlayLegendItemsBuilder.
    /// </summary>
    public class _PathAnnotationDefinition : GrapeCity.DataVisualization.Chart._BaseAnnotationOverlayDefinition<GrapeCity.DataVisualization.Options.IPathAnnotationOption>
    {
        public _PathAnnotationDefinition(GrapeCity.DataVisualization.Chart.IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IPathAnnotationOption option) : base(plotDefinition, option, new _PathAnnotationLegendSymbolViewBuilder())
        {
        }
        public override GrapeCity.DataVisualization.Chart.IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new GrapeCity.DataVisualization.Chart._PathOverlayLegendItemsBuilder();
        }
    }
}
