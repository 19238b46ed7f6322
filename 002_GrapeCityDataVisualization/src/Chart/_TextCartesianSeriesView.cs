/*
 * Turns a series's point data into text point views, one per point, in the order the series lists
 * them. Creation returns null when the point's group uses a range value definition, and the append
 * loop drops those nulls, so such points get no view at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
public class _TextCartesianSeriesView<TOwnerView> : _BaseCartesianSeriesView<ICartesianPlotDefinition, TOwnerView, ICartesianSeriesData, ITextCartesianPointView>, ITextCartesianSeriesView, ICartesianSeriesView, ISeriesView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IViewWithHasSelection, IWithSwapAxes, IWithAxisMode, IWithShowSymbol, IWithPointViews<ITextCartesianPointView>
  where TOwnerView : class, ICartesianGroupView, IWithDefinition<ICartesianPlotDefinition>
{
    public _TextCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data)
      : base(ownerView, data)
    {
    }

    protected override void _appendPointViews(List<ITextCartesianPointView> pointViews, ICartesianSeriesData dataModel)
    {
      foreach (ICartesianPointData cartesianPointsDatum in dataModel._getCartesianPointsData())
      {
        ITextCartesianPointView pointView = this._createPointView(cartesianPointsDatum);
        if (pointView != null)
          pointViews.push<ITextCartesianPointView>(pointView);
      }
    }

    protected override ITextCartesianPointView _createPointView(ICartesianPointData data)
    {
      // The range check is made per point, through that point's own group, not once for the whole
      // series.
      IValueEncodingDefinition ved = data._getCartesianGroupData()._yValueDefinition();
      if (ved != null && ved is IRangeValueEncodingDefinition)
        return (ITextCartesianPointView) null;
      // The index given to the new view is the number of views _getPointViews() holds at this
      // moment.
      return (ITextCartesianPointView) new _TextCartesianPointView<_TextCartesianSeriesView<TOwnerView>>(this, data, this._getPointViews().Count);
    }
}
}
