/*
 * Mutable state shared through a render and layout pass: a push and pop stack of IQueryInterface
 * context objects, plus settable rectangles, sizes, flags, a radial angle, a z-index, z-level
 * data, a selection style and a quadrangle style. Every property has a setter, so any code holding
 * the context can change what other code reads from it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Shapes;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRenderContext : IQueryInterface
    {
        /// <summary>
        /// Pushes a context object that _popContext later returns, so pushes and pops are paired.
        /// </summary>
        void _pushContext(IQueryInterface context);

        IQueryInterface _popContext();

        IRectangle _dataLabelClipRectangle { get; set; }

        bool _renderLabel { get; set; }

        IRectangle _innerPlotAreaRect { get; set; }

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
        /// Nullable, so an unset radial angle is distinct from an angle of zero.
        /// </summary>
        double? _radialAngle { get; set; }

        double _scrollableViewZIndex { get; set; }

        bool _ignoreWrap { get; set; }

        bool _ignored { get; set; }

        ISelectionStyleOption apiSelectedStyle { get; set; }

        /// <summary>
        /// Holds the current z level as an int, kept separately from the _zLevels list, which can
        /// also be replaced as a whole.
        /// </summary>
        int _currentZLevel { get; set; }

        List<int> _zLevels { get; set; }

        IQuadrangleStyleOption _quadrangleStyle { get; set; }

        bool _isLowerSame { get; set; }
    }
}
