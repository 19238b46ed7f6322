/*
 * Mutable state shared through layout and rendering. It keeps a stack of query-interface contexts
 * handled by _pushContext and _popContext, plus rectangles and flags read by views: the data label
 * clip rectangle, inner plot area, plot margins, legend sizes, overlap checking, hover, alternate
 * style, selection and z-levels.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRenderContext : IQueryInterface
    {
        void _pushContext(IQueryInterface context);
        IQueryInterface _popContext();

        //[dV-config::LabelContainment] Cartesian: data label rectangle.
        IRectangle _dataLabelClipRectangle { get; set; }

        bool _renderLabel { get; set; }

        IRectangle _innerPlotAreaRect { get; set; }

        /*
         * plots区域相对于plotArea的外边距.
         */
        IRectangle _plotsMarginRectangle { get; set; }
        IRectangle _textAnnotationSymbolRect { get; set; }

        ISize _originalLegendSize { get; set; }
        ISize _legendSymbolSize { get; set; }

        IRectangle _lineCartesianCoordinateSystemContent { get; set; }

        bool _checkOverlap { get; set; }


        IRectangle _otherSideRect { get; set; }


        bool _hovered { get; set; }

        bool _altStyle { get; set; }

        bool _fTextOverlay { get; set; }
        /// <summary>
        /// Nullable, so a missing radial angle stays distinct from an angle of zero.
        /// </summary>
        double? _radialAngle { get; set; }

        double _scrollableViewZIndex { get; set; }

        bool _ignoreWrap { get; set; }

        bool _ignored { get; set; }

        Options.ISelectionStyleOption apiSelectedStyle { get; set; }

        bool hasSelectionInPlotArea { get; set; }

        bool selected { get; set; }

        int _currentZLevel { get; set; }

        /// <summary>
        /// A list of z-levels held next to the single current level in _currentZLevel.
        /// </summary>
        System.Collections.Generic.List<int> _zLevels { get; set; }

        Options.IQuadrangleStyleOption _quadrangleStyle { get; set; }

        bool _isLowerSame { get; set; }
    }
}
