/*
 * Contract for a Cartesian coordinate system view. It exposes its horizontal and vertical axis
 * views and axes, reports whether each direction can scroll, and attaches axis views for axis
 * options. It also renders the Cartesian system.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianCoordinateSystemView : ICoordinateSystemView, IWithAxisViewTraversal
    {
        List<IAxisView> _getHorizontalAxisViews();
        List<IAxisView> _getVerticalAxisViews();
        ISizeOption _innerMinSize();
        bool _horizontalCanScroll();
        bool _verticalCanScroll();
        bool _canScroll();
        _BarExtension _barExtension { get; set; }
        void _renderCartesianSystem(IRender render, IRenderContext context);
        /// <summary>
        /// isForwardDirection is nullable and optional; when omitted it is null rather than true or
        /// false.
        /// </summary>
        IAxisView _attachAxisView(IAxisOption axisOption, IPlotDefinition plotDefinition, bool? isForwardDirection = default);
        IAxesView _horizontalAxesView();
        IAxesView _verticalAxesView();
    }
}
