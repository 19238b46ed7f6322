/*
 * Draws the treemap in two passes under styles applied in order: a cleared state, the default text
 * style, the dv-level options and then the plot options. A traversal first sorts point views into
 * selected, hovered and floated lists; each view goes into at most one list, with selection
 * checked first and hover second. The whole tree is then rendered with context._ignored set, and
 * afterwards the floated, selected and hovered views are rendered again in that order.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapPlotView<TOwnerView>
    {
        public override void _draw(IRender render, IRenderContext context)
        {
            var rootPointView = _rootPointView;
            if (rootPointView != null)
            {
                render.beginTransform();

                // The style is cleared first so this plot's drawing starts from the default style
                // rather than whatever state the renderer already has.
                _StyleUtility._clearStyle(render);

                _StyleUtility._applyAllStyle(render, _defaultStyle());
                _OptionUtility._applyStyleOption(render, _definition._getDvConfigOption().style);
                _OptionUtility._applyTextStyleOption(render, _definition._getDvConfigOption().textStyle);
                _OptionUtility._applyDataPointStyleOption(render, _definition._plotConfigOption.style);
                _OptionUtility._applyTextStyleOption(render, _definition._plotConfigOption.textStyle);

                List<IHierarchicalPointView> selectedPointList = new List<IHierarchicalPointView>();
                List<IHierarchicalPointView> hoveredPointList = new List<IHierarchicalPointView>();
                List<IHierarchicalPointView> floatedPointList = new List<IHierarchicalPointView>();

                rootPointView._traverseHierarchicalPointView<ITraverseContext>((v, _) =>
                {
                    if (v._isSelected())
                    {
                        selectedPointList.push(v);
                    }
                    else if (v._isHover())
                    {
                        hoveredPointList.push(v);
                    }
                    else if (v._floated)
                    {
                        floatedPointList.push(v);
                    }
                }, null);

                // _ignored is reset to false before the listed views are redrawn, so only the
                // full-tree pass runs with it set.
                context._ignored = true;

                rootPointView._render(render, context);

                context._ignored = false;

                // Hovered views render last and so are drawn over the selected and floated ones.
                foreach (var p in floatedPointList)
                {
                    p._render(render, context);
                }
                foreach (var p in selectedPointList)
                {
                    p._render(render, context);
                }
                foreach (var p in hoveredPointList)
                {
                    p._render(render, context);
                }

                render.restoreTransform();
            }
        }
    }
}
