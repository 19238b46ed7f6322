/*
 * Draws data labels one by one. The base renderer skips labels flagged as overlapping and labels
 * whose point view is not visible, then lets each remaining label render itself. The cartesian
 * variant sets the context's clip rectangle to the area spanned by both axes for the base pass and
 * clears it afterwards. The symbol variant drops the visibility check, and the radial bar variant
 * sorts labels by sweep angle and renders without a clip.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _CartesianDataLabelsRender : _DataLabelsRender {
        protected ICartesianPlotView _plotView;
        public _CartesianDataLabelsRender(ICartesianPlotView plotView) {
            _plotView = plotView;
        }

        /// <summary>
        /// Clipping to the axis area keeps labels from drawing outside the plot.
        /// </summary>
        public override void _render(IRender render, List<IDataLabelView> labels, IRenderContext context) {
            // Stays null when either axis view is missing, which leaves the labels unclipped.
            IRectangle rectangle = null;
            var plotView = _plotView;
            var horizontalAxis = plotView._horizontalAxisView();
            var verticalAxis = plotView._verticalAxisView();
            if (horizontalAxis != null && verticalAxis != null) {
                // Width comes from the horizontal axis and height from the vertical one. Example:
                // horizontal axis left 50, width 400, and vertical axis top 20, height 300, give
                // the rectangle (50, 20, 400, 300).
                rectangle = DrawingFactory.buildRectangle(
                    horizontalAxis._rectangle().left, verticalAxis._rectangle().top,
                    horizontalAxis._rectangle().width, verticalAxis._rectangle().height
                );
            }
            context._dataLabelClipRectangle = rectangle;
            base._render(render, labels, context);
            // Cleared so that later drawing with the same context is not clipped to this plot.
            context._dataLabelClipRectangle = null;
        }
    }

    public class _CartesianSymbolDataLabelsRender : _CartesianDataLabelsRender {
        public _CartesianSymbolDataLabelsRender(ICartesianPlotView plotView) : base(plotView) {

        }

        /// <summary>
        /// Renders each label even when its point view is not visible, unlike the base method.
        /// </summary>
        protected override void _renderDataLabel(IRender render, IRenderContext context, IDataLabelView label) {
            label._render(render, context);
        }
    }

    public class _DataLabelsRender : IDataLabelsRender {
        public virtual void _render(IRender render, List<IDataLabelView> labels, IRenderContext context) {
            foreach (var label in labels) {
                //2020/08/31 overlap等于true的label去掉
                if (label._getOverlap() != true) {
                    _renderDataLabel(render, context, label);
                }
            }
        }

       

        protected virtual void _renderDataLabel(IRender render, IRenderContext context, IDataLabelView label) {
            
            //如果该label对应的pointView的设计数据为null，或者设计数据被置假，那么label不显示
            if (!(label as IDataPointLabelView)._getPointView()._isVisible()) {
                return;
            }
            label._render(render, context);
        }
    }

    public class _RadialBarDataLabelsRender : _DataLabelsRender {
        private void _sortByCenterAngle(List<IDataLabelView> labels) {
            // Ascending by sweep angle: angles 30 and 90 give -60, so the 30-degree label comes
            // first.
            labels.sort((a, b) => {
                var a0 = a as IDataPointLabelView;
                var b0 = b as IDataPointLabelView;
                var aSweepAngle = (a0._getPointView() as IBarRadialCartesianPointView)._getSweepAngle();
                var bSweepAngle = (b0._getPointView() as IBarRadialCartesianPointView)._getSweepAngle();
                return aSweepAngle - bSweepAngle;
            });
        }

        public override void _render(IRender render, List<IDataLabelView> labels, IRenderContext context) {
            _sortByCenterAngle(labels);
            // Cleared beforehand so a rectangle left in the context by earlier rendering does not
            // clip radial labels.
            context._dataLabelClipRectangle = null;
            base._render(render, labels, context);
            context._dataLabelClipRectangle = null;
        }
    }
}
