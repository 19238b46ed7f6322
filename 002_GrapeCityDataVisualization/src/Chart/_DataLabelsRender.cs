/*
 * Draws data labels in list order, skipping any that have been marked as overlapping. Subclasses
 * may change the drawing of a single label or reorder the list before this loop runs.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataLabelsRender : IDataLabelsRender
    {
        public virtual void _render(IRender render, List<IDataLabelView> labels, IRenderContext context)
        {
            foreach (var label in labels)
            {
                // A null overlap flag counts as not overlapped, so the label is drawn.
                var overlap = label._getOverlap();

                //draw label if not overlapped
                if (!overlap.HasValue || !overlap.Value)
                {
                    this._renderDataLabel(render, context, label);
                }
            }
        }

        protected virtual void _renderDataLabel(IRender render, IRenderContext context, IDataLabelView label)
        {
            // Expects each label to be an IDataPointLabelView; labels whose point view is hidden
            // are not drawn.
            if (!(label as IDataPointLabelView)._getPointView()._isVisible())
            {
                return;
            }

            label._render(render, context);
        }
    }
}
