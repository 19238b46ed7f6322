using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A group of floating legends drawn over the plot area. The legends are laid one after another
    /// (vertically when the group orientation is vertical, horizontally otherwise) and the group is
    /// placed at the left/top offsets of the legends option inside the plot area, or, without offsets,
    /// aligned in it by the group alignments (left and top by default).
    /// </summary>
    public class _FloatLegendListView : _BaseLegendListView
    {
        private readonly ILegendsOption _legendsOptionField;

        public _FloatLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews, ILegendsOption legendsOption) : base(legendLayerView, legendViews)
        {
            _legendsOptionField = legendsOption;
        }

        /// <summary>
        /// The rectangle the floating legends stand in: the plot area.
        /// </summary>
        public IRectangle _containerRect()
        {
            return this._getPlotAreaView()._getRectangle();
        }

        protected override bool _isVertical()
        {
            return _legendsOptionField != null && _legendsOptionField.groupOrientation == Orientation.Vertical;
        }

        protected override void _layoutRectangle(List<ISize> originalSizes, List<ISize> sizes, List<ILegendView> views, IRectangle containerRect, double allSpace)
        {
            var vertical = this._isVertical();
            double space = allSpace;
            double thickness = 0;
            for (var index = 0; index < views.Count; index++)
            {
                var size = sizes[index];
                var margin = views[index]._margin();
                if (vertical)
                {
                    space += size.height;
                    thickness = Math.max(size.width + (margin != null ? margin.left + margin.right : 0), thickness);
                }
                else
                {
                    space += size.width;
                    thickness = Math.max(size.height + (margin != null ? margin.top + margin.bottom : 0), thickness);
                }
            }
            var width = vertical ? thickness : Math.min(space, containerRect.width);
            var height = vertical ? Math.min(space, containerRect.height) : thickness;

            double left, top;
            if (_legendsOptionField != null && _legendsOptionField.left != null)
            {
                left = containerRect.left + _legendsOptionField.left.Value;
            }
            else
            {
                var hAlign = _legendsOptionField != null && _legendsOptionField.groupHAlign != null ? _legendsOptionField.groupHAlign.Value : HAlign.Left;
                var free = containerRect.width - width;
                left = containerRect.left + (hAlign == HAlign.Left ? 0 : hAlign == HAlign.Center ? free / 2 : free);
            }
            if (_legendsOptionField != null && _legendsOptionField.top != null)
            {
                top = containerRect.top + _legendsOptionField.top.Value;
            }
            else
            {
                var vAlign = _legendsOptionField != null && _legendsOptionField.groupVAlign != null ? _legendsOptionField.groupVAlign.Value : VAlign.Top;
                var free = containerRect.height - height;
                top = containerRect.top + (vAlign == VAlign.Top ? 0 : vAlign == VAlign.Middle ? free / 2 : free);
            }
            this._setRectangle(DrawingFactory.buildRectangle(left, top, width, height));
        }
    }
}
