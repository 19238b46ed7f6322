/*
 * Draws data labels for cartesian plots, clipped to the plot area that the two axes span. The clip
 * rectangle is put on the shared render context only while the base renderer draws, then removed.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianDataLabelsRender : _DataLabelsRender
    {
        protected ICartesianPlotView _plotView;

        public _CartesianDataLabelsRender(ICartesianPlotView plotView)
        {
            this._plotView = plotView;
        }

        public override void _render(IRender render, List<IDataLabelView> labels, IRenderContext context)
        {
            IRectangle clipRectangle = null;

            var plotView = this._plotView;

            var horizontalAxis = plotView._horizontalAxisView();
            var verticalAxis = plotView._verticalAxisView();

            if (horizontalAxis != null && verticalAxis != null)
            {
                // Takes left and width from the horizontal axis and top and height from the
                // vertical axis, e.g. left 40, width 300, top 10, height 200 gives the rectangle
                // (40, 10, 300, 200).
                clipRectangle = DrawingFactory.buildRectangle(horizontalAxis._rectangle().left, verticalAxis._rectangle().top, horizontalAxis._rectangle().width, verticalAxis._rectangle().height);
            }

            // Stays null when either axis view is missing.
            context._dataLabelClipRectangle = clipRectangle;

            base._render(render, labels, context);

            // Cleared so later drawing on the same context does not inherit this clip.
            context._dataLabelClipRectangle = null;
        }
    }
}
