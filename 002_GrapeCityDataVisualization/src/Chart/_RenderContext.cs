/*
 * Carries state through one layout or render pass. It holds a stack of pushed query-interface
 * contexts plus settable flags, rectangles, sizes and z-levels that views read and write along the
 * way. It identifies itself only as IRenderContext.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The state handed down through one layout or render pass. Pushed contexts form a stack, so
    /// each _pushContext is undone by a _popContext.
    /// </summary>
    public class _RenderContext : IRenderContext
    {
        /// <summary>
        /// This is used as a stack whose top is the last element of the list.
        /// </summary>
        private readonly List<IQueryInterface> _contexts = new List<IQueryInterface>();

        public _RenderContext()
        {
            // _zLevels starts as an empty list rather than null, and _currentZLevel starts at 0.
            this._zLevels = new List<int>();
        }

        public void _pushContext(IQueryInterface context)
        {
            this._contexts.Add(context);
        }

        public IQueryInterface _popContext()
        {
            if (this._contexts.Count == 0)
            {
                // Popping an empty stack returns null instead of throwing.
                return null;
            }
            // The last context pushed comes off first. Pushing A and then B gives pops of B, then
            // A, then null.
            var context = this._contexts[this._contexts.Count - 1];
            this._contexts.RemoveAt(this._contexts.Count - 1);
            return context;
        }

        public IRectangle _dataLabelClipRectangle { get; set; }
        public bool _renderLabel { get; set; }
        public IRectangle _innerPlotAreaRect { get; set; }
        public IRectangle _plotsMarginRectangle { get; set; }
        public IRectangle _textAnnotationSymbolRect { get; set; }
        public ISize _originalLegendSize { get; set; }
        public ISize _legendSymbolSize { get; set; }
        public IRectangle _lineCartesianCoordinateSystemContent { get; set; }
        public bool _checkOverlap { get; set; }
        public IRectangle _otherSideRect { get; set; }
        public bool _hovered { get; set; }
        public bool _altStyle { get; set; }
        public bool _fTextOverlay { get; set; }
        public double? _radialAngle { get; set; }
        public double _scrollableViewZIndex { get; set; }
        public bool _ignoreWrap { get; set; }
        public bool _ignored { get; set; }
        public ISelectionStyleOption apiSelectedStyle { get; set; }
        public bool hasSelectionInPlotArea { get; set; }
        public bool selected { get; set; }
        public int _currentZLevel { get; set; }
        public List<int> _zLevels { get; set; }
        public IQuadrangleStyleOption _quadrangleStyle { get; set; }
        public bool _isLowerSame { get; set; }

        public IQueryInterface queryInterface(string name)
        {
            // Any other name, including other interface names, yields null.
            return name == "IRenderContext" ? this : null;
        }
    }
}
