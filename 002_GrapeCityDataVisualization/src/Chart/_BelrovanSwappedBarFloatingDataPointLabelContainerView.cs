/*
 * Creates floating data labels for bar points and for funnel points drawn with swapped axes, and
 * lines them up in one column at an edge of the plot. Each label frame gets a text shape with a
 * junction layouter and background style. It is also bound to a manager holding one attachment
 * agent for its point. _preparePadding measures every label and stores the padding that
 * _yRangePadding reports, which is null until it has run. _layoutContent runs the base layout
 * first and then moves each label's connection point to the right edge, or to the left edge when
 * the y axis is reversed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanSwappedBarFloatingDataPointLabelContainerView<TOwnerView, TOption, TDefinition> :
        _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, _GeneralPointDataLabelFrame>,
        IAxialPaddingConsumer
        where TOwnerView : class, IBarCartesianPlotView
        where TOption : class, IGCESSwappedBarFloatingDataLabelOption
        where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Holds the y-range padding as [0, total] once _preparePadding has run.
        /// </summary>
        private List<double> ccf;
        public _BelrovanSwappedBarFloatingDataPointLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition)
        {
        }
        /// <summary>
        /// No padding is requested on the x range.
        /// </summary>
        public List<double> _xRangePadding()
        {
            return null;
        }
        public List<double> _yRangePadding() { return ccf; }
        /// <summary>
        /// Returns null, meaning no label, when the point has no label data, is not a cartesian
        /// point, or fails the bar/funnel test below.
        /// </summary>
        protected override _GeneralPointDataLabelFrame _createDataPointLabelView(IPointView pointView)
        {
            var option = default(IGCESSwappedBarFloatingDataLabelOption);
            var view = default(_GeneralPointDataLabelFrame);
            var dataLabelData = pointView._dataLabel();
            if (dataLabelData == null)
                return null;
            if (pointView is ICartesianPointView)
            {
                var view_ = pointView as ICartesianPointView;
                // A point that is not a bar point is accepted only when it is a funnel point whose
                // axes are swapped.
                if (!(view_ is IBarXyCartesianPointView))
                {
                    if (!(view_ is IFunnelPointView))
                        return null;
                    if (!view_._getSwapAxes())
                        return null;
                }
                option = view_._getTextOption() as IGCESSwappedBarFloatingDataLabelOption;
                view = _createPointDataLabelView(view_, option);
                if (view != null)
                {
                    var labelShape = _createLabelShape(dataLabelData, option);
                    var attachmentAgentManager = _createAttachmentAgentManager(view_);
                    // When either piece is missing, the whole frame is dropped rather than
                    // returned half set up.
                    if (labelShape == null || attachmentAgentManager == null)
                        return null;
                    view._setContent(labelShape);
                    view._bind(attachmentAgentManager);
                }
                return view;
            }
            return null;
        }
        private IAttachmentAgentManager _createAttachmentAgentManager(ICartesianPointView view)
        {
            var attachmentAgent = new _BelrovanSwappedFloatingBarCartesianPointAttachmentAgent<ICartesianPointView>(view);
            return new _AttachmentAgentManager(new _AttachmentAgent[] { attachmentAgent });
        }

        private _GeneralPointDataLabelFrame _createPointDataLabelView(IPointView pointView, IGCESSwappedBarFloatingDataLabelOption option)
        {
            return new _GeneralPointDataLabelFrame(pointView, option.connectingLineStyle);
        }

        private ILabelShapePrototype _createLabelShape(IDataLabelContent dataLabelData, IGCESSwappedBarFloatingDataLabelOption option)
        {
            var labelShape = new _LabelShape(dataLabelData.text, _buildTextStyle(option));
            labelShape.junctionLayouter = new _BELROVANSwappedBarFloatingJunctionLayouter(option, labelShape);
            labelShape.backgroundStyle = option.style;
            return labelShape;
        }

        private List<_GeneralPointDataLabelFrame> _getLabelViews()
        {
            return this._labelViews;
        }

        /// <summary>
        /// The padding is the sum of paddingOutside (any non-zero value, including a negative one),
        /// minPaddingInside (only when positive) and the widest label. For example, 4 + 2 + a
        /// 30-wide label gives ccf = [0, 36].
        /// </summary>
        public void _preparePadding(IRender render)
        {
            var padding = 0.0;
            var option = _getOption();
            if (option.paddingOutside != 0)
                padding = option.paddingOutside;
            var outside = 0.0;
            if (option.minPaddingInside > 0)
                outside = option.minPaddingInside;
            var inside = 0.0;
            foreach (var _labelView in this._getLabelViews())
            {
                // Sizes are refreshed here so that width is current, and _layoutLabelView later
                // relies on these widths.
                _labelView._refreshSize(render);
                inside = System.Math.Max(_labelView.width, inside);
            }
            this.ccf = new List<double>()
            {
                0,
                outside + padding + inside
            };
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            _layoutLabelView();
        }

        private void _layoutLabelView()
        {
            var option = _getOption();
            var paddingOutside = 0.0;
            if (option.paddingOutside != 0)
                paddingOutside = option.paddingOutside;
            // When the axis is not reversed, every label's left connection x becomes bounds.right
            // − paddingOutside − maxWidth and its y is kept. For example, right 500, padding 4 and
            // widest label 30 give x = 466.
            if (!this._owner._yAxisView()._scaleModel._getReversed())
            {
                var maxWidth = 0.0;
                foreach (var _labelView in _getLabelViews())
                    maxWidth = System.Math.Max(_labelView.width, maxWidth);
                var bounds = this._owner._getLayoutView()._rectangle();
                foreach (var _labelView in _getLabelViews())
                {
                    var anchoredTransformInfo = _labelView._getMatrixTransformInfo() as IAnchoredTransformInfo;
                    if (anchoredTransformInfo == null)
                        continue;

                    anchoredTransformInfo._setConnectionPoint(bounds.right - paddingOutside - maxWidth, anchoredTransformInfo._getConnectionPoint().y);
                }
                return;
            }
            // When the axis is reversed, this uses the owner's own rectangle rather than its
            // layout view's, and places labels paddingOutside to the right of its left edge.
            var owner  = this._owner._rectangle();
            foreach (var _labelView in _getLabelViews())
            {
                var anchoredTransformInfo = _labelView._getMatrixTransformInfo() as IAnchoredTransformInfo;
                if (anchoredTransformInfo == null)
                    continue;

                anchoredTransformInfo._setConnectionPoint(owner.left + paddingOutside, anchoredTransformInfo._getConnectionPoint().y);
            }
        }

        /// <summary>
        /// Answers one extra name with itself and defers every other name to the base container.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == dq.j("", 59206))
                return this;
            return base.queryInterface(name);
        }
    }
}
