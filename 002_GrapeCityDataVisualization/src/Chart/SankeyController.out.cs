// Copies kept out of the build, moved unchanged from SankeyController.cs: the built copies stand in other files.
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Class of SJS Waterfall Connect Line Definition
    /// </summary>
    public class _ExcelWaterfallConnectLineDefinition :
        _WaterfallConnectLineDefinition
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="plotDefinition">The plot definition of waterfall chart.</param>
        /// <param name="option">Overlay option.</param>
        public _ExcelWaterfallConnectLineDefinition(IPlotDefinition plotDefinition, IWaterfallConnectLineOverlayOption option)
            : base(plotDefinition, option)
        {
        }

        /// <summary>
        /// Build overlay view.
        /// </summary>
        /// <param name="plotView">The plot view of waterfall chart.</param>
        /// <returns></returns>
        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            if (plotView is IBarCartesianPlotView barCartesianPlotView)
            {
                return new _ExcelConnectLineWaterfallOverlayView<IBarCartesianPlotView, IWaterfallConnectLineOverlayOption, _ExcelWaterfallConnectLineDefinition>(barCartesianPlotView, this);
            }

            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{


    /// <summary>
    /// Connect line for excel waterfall overlay item view
    /// </summary>
    /// <typeparam name="TOption"></typeparam>
    /// <typeparam name="TDefinition"></typeparam>
    /// <typeparam name="TOwnerView"></typeparam>
    public class _ExcelConnectLineWaterfallOverlayItemView<TOption, TDefinition, TOwnerView>
        : _ConnectLineWaterfallOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IWaterfallConnectLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IConnectLineWaterfallOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="overlayView">The parent overlay view of this view.</param>
        /// <param name="overlayGroupView">The parent overlay group view.</param>
        public _ExcelConnectLineWaterfallOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        double GetYValue(IBarXyCartesianPointView view, bool isVerticalReverse)
        {
            if (!_xor(isVerticalReverse, _isNegative(view)))
            {
                return view._getBarRectangle().bottom;
            }

            return view._getBarRectangle().top;
        }

        double GetXValue(IBarXyCartesianPointView view, bool isHorizontalReverse)
        {
            if (!_xor(isHorizontalReverse, _isNegative(view)))
            {
                return view._getBarRectangle().left;
            }

            return view._getBarRectangle().right;
        }

        /// <summary>
        /// _buildGraphicsShape. Returns the graphics shape to draw underlying line for the specified data index.
        /// </summary>
        /// <param name="pointView">The point view.</param>
        /// <param name="nextPointView">The next point view.</param>
        /// <param name="style">The style for graphics shape.</param>
        /// <returns></returns>
        protected override ILineGraphicsShape _buildGraphicsShape(ICartesianPointView pointView, ICartesianPointView nextPointView, IStyle style)
        {
            var cartesianGroupView = this._getCartesianGroupView();
            bool isHorizontalReverse = cartesianGroupView._horizontalAxisView()._scaleModel._getReversed();
            bool isVerticalReverse = cartesianGroupView._verticalAxisView()._scaleModel._getReversed();

            if (pointView is IBarXyCartesianPointView currBarPointView
                && nextPointView is IBarXyCartesianPointView nextBarPointView
                && nextPointView is IWaterfallPointModel nextWaterfallPointModel)
            {
                var isSwaped = this._isSwapedAxes();
                var isNegativeTotal = nextWaterfallPointModel.waterfallType == "negativeTotal";
                var startX = isSwaped ?
                    this.GetXValue(currBarPointView, isHorizontalReverse) :
                    (isHorizontalReverse ? currBarPointView._getBarRectangle().left : currBarPointView._getBarRectangle().right);
                var startY = isSwaped ?
                    (isVerticalReverse ? currBarPointView._getBarRectangle().bottom : currBarPointView._getBarRectangle().top) : 
                    this.GetYValue(currBarPointView, isVerticalReverse);
                var endX = isSwaped ?
                    (isNegativeTotal ? this.GetXValue(nextBarPointView, isHorizontalReverse) : startX) :
                    (isHorizontalReverse ? nextBarPointView._getBarRectangle().right : nextBarPointView._getBarRectangle().left);
                var endY = isSwaped ? 
                    (isVerticalReverse ? nextBarPointView._getBarRectangle().top : nextBarPointView._getBarRectangle().bottom) : 
                    (isNegativeTotal ? this.GetYValue(nextBarPointView, isVerticalReverse) : startY);

                return new _LineGraphicsShape(startX, startY, endX, endY, style);
            }

            return null;
        }
    }
}
