/*
 * Creates one label per filtered point view of the owning plot and links each new label back to
 * its point. Layout is delegated to each label in list order.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDataPointLabelContainerView<TOwnerView, TDefinition, TDataLabelView> : _BaseDataLabelContainerView<TOwnerView, TDefinition, TDataLabelView>, IDataLabelContainerView
        where TOwnerView : IPlotView
        where TDefinition : IDataLabelDefinition
        where TDataLabelView : IDataLabelView
    {

        public _BaseDataPointLabelContainerView(TOwnerView plotView, TDefinition definition) : base(plotView, definition)
        {

        }
        /// <summary>
        /// Points for which the subclass returns null get no label and are not linked to one, so
        /// the list can be shorter than the point list.
        /// </summary>
        protected override List<TDataLabelView> _createLabelViews()
        {
            var labelViews = new List<TDataLabelView>();
            foreach (var pointView in _owner._filterPointViews())
            {
                var labelView = _createDataPointLabelView(pointView);
                if (labelView != null)
                {
                    labelViews.push(labelView);

                    // Registers the label on its point view so the label can be reached from the
                    // point.
                    pointView._dataLabelView(labelView);
                }
            }
            return labelViews;
        }
        /// <summary>
        /// Lays out each label on its own; overlap between labels is handled by the base container.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            foreach (var labelView in _labelViews)
            {
                labelView._layoutLabel(render, context);
            }
        }
        protected abstract TDataLabelView _createDataPointLabelView(IPointView point);
    }
}
