/*
 * Groups the floating legend views by equal legends option and draws each group through its own
 * _FloatLegendListView. The constructor keeps only views whose position is Floating. It sorts them
 * into groups in the order each option is first met, then builds one list view per group. Layout,
 * render, hit testing and disposal are each passed to those list views in group order, except hit
 * testing, which runs in reverse. Rendering and hit testing take part only when the layer's z
 * level matches the current one.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart;



namespace GrapeCity.DataVisualization.Chart
{
/** @ignore */
public class _FloatLegendLayerView : _BaseView<IPlotAreaView>, ILegendLayerView
{
    /// <summary>
    /// One list view per distinct legends option, in the order each option first appears among the
    /// floating views.
    /// </summary>
    private readonly List<_FloatLegendListView> _legendViewsOfEachLegends;

    public _FloatLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews) : base(plotAreaView)
    {
        var legendViewsGrpupdByLegendsOptionr = new List<_LegendsOrderedByPosition>();
        
        foreach (var legendView in legendViews)
        {
            // Views with any other position are dropped, so a layer built only from docked legends
            // has no groups and renders nothing.
            if (legendView._position() == LegendPosition.Floating)
            {
                // Options are matched with the shared equality comparer, not by reference. For
                // example, views A, B and C with options X, Y and X give the groups [X: A, C] and
                // [Y: B].
                var legendViewsGrpup = _Utility._find(legendViewsGrpupdByLegendsOptionr, (_LegendsOrderedByPosition a) => _LegendsOptionEqualityComparer._legendsOptionEqualityComparer._equalsWith(a.legendsOption, legendView._legendsOption()));
                if (legendViewsGrpup == null)
                {
                    legendViewsGrpupdByLegendsOptionr.push(new _LegendsOrderedByPosition(legendView._legendsOption(), new List<ILegendView> { legendView }));
                }
                else
                {
                    legendViewsGrpup.legendViews.push(legendView);
                }
            }
        }

        this._legendViewsOfEachLegends = new List<_FloatLegendListView>();
        foreach (var legendViewsGroup in legendViewsGrpupdByLegendsOptionr)
        {
            this._legendViewsOfEachLegends.push(new _FloatLegendListView(this, legendViewsGroup.legendViews, legendViewsGroup.legendsOption));
        }
    }

    public List<ILegendView> _getLegendViews()
    {
        var results = new List<ILegendView>();

        foreach (var legendViews in this._legendViewsOfEachLegends)
        {
             // Gathers the views of every group into one result list, in group order.
             results.push(legendViews._legendViews().toArray());
        }
        return results;
    }

    public IRectangle _layout(IRender render, IRectangle rectangle, IRenderContext context)
    {
       // Every group lays out against this same clone, which is then returned, so the caller's
       // rectangle is never passed to the list views.
       var rectangleClone = rectangle.clone();

       foreach (var legendViews in this._legendViewsOfEachLegends)
       {
           if (legendViews != null)
           {
               legendViews._layout(render, rectangleClone, context);
           }
           
       }


        return rectangleClone;
    }

    public override void _render(IRender render, IRenderContext context)
    {
        if (this._zLevel != context._currentZLevel)
        {
            return;
        }


        if (this._legendViewsOfEachLegends.Count > 0)
        {
            // Only the first group's container rectangle sets the clip for all groups. If its
            // width or height is zero or less, nothing is drawn.
            var rectangle = this._legendViewsOfEachLegends.get(0)._containerRect();
            if (rectangle.width > 0 && rectangle.height > 0)
            {
                var clippingRegion = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rectangle.left, rectangle.top, rectangle.width, rectangle.height);
                render.drawGroup(null, clippingRegion, null, groupRender =>
                {
                    foreach (var legendViews in this._legendViewsOfEachLegends)
                    {
                        legendViews._render(groupRender, context);
                    }
                });
            }
        }
    }

    public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
    {
        if (this._zLevel != currentZLevel)
        {
            return null;
        }

        IHitTestResult hitTestResult = null;
        // slice copies the list so that reverse does not reorder the stored groups. The group
        // rendered last, and so drawn on top, is tested first, and the first hit wins.
        foreach (var legendViews in this._legendViewsOfEachLegends.slice().reverse())
        {
            hitTestResult = legendViews != null ? legendViews._hitTest(point, currentZLevel, prediction) : null;
            if (hitTestResult != null)
            {
                return hitTestResult;
            }
        }

        return null;
    }

    public override IQueryInterface queryInterface(string name)
    {
        // Any other interface name returns null rather than falling back to the base class.
        if (name == "ILegendLayerView")
        {
            return this;
        }
        return null;
    }

    public IPlotAreaView _getPlotAreaView()
    {
        return this._owner;
    }

    public void dispose()
    {
        // The list is not cleared after each view is disposed.
        foreach (var legendView in this._legendViewsOfEachLegends)
        {
            if (legendView != null)
            {
                legendView.dispose();
            }
        }
    }
}
}
