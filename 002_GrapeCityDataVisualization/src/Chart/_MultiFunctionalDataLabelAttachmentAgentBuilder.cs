/*
 * Chooses attachment agents for a point view by testing its interface in a fixed order. Symbol
 * cartesian views get a radial symbol agent plus a rectangle agent, radial bar views get donut and
 * pie agents, XY bar views get a rectangle agent, and sunburst views get a sunburst agent. The
 * chosen manager is wrapped in a proxy manager together with a data label proxy built from the
 * option. Any other view type yields null, so callers must cope with having no manager.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    //class to build multi agent
    public class _MultiFunctionalDataLabelAttachmentAgentBuilder
    {
        public static IAttachmentAgentManager _build(IPointView pointView, IMultiFunctionalDataLabelOption option)
        {

            _AttachmentAgentManager manager = null;

            // The checks run in order, so a view that implements more than one of these interfaces
            // takes the first matching branch.
            if (pointView is ISymbolCartesianPointView)
            {
                manager = new _AttachmentAgentManager(
                    new _CartesianRadialSymbolPointViewPointAttachmentAgent(pointView as ISymbolCartesianPointView),
                    new _RectangleCartesianViewPointAttachmentAgent<ISymbolCartesianPointView>(pointView as ISymbolCartesianPointView));
            }

            else if (pointView is IBarRadialCartesianPointView)
            {
                manager = new _AttachmentAgentManager(
                    new _DonutPointAttachmentAgent(pointView as IBarRadialCartesianPointView),
                    new _PiePointAttachmentAgent(pointView as IBarRadialCartesianPointView));
            }

            else if (pointView is IBarXyCartesianPointView)
            {
                manager = new _AttachmentAgentManager(
                    new _RectangleCartesianViewPointAttachmentAgent<ICartesianPointView>(pointView as ICartesianPointView));
            }
            else if (pointView is ISunburstPointView)
            {
                manager = new _AttachmentAgentManager(
                    new _SunburstPointAttachmentAgent(pointView as ISunburstPointView));
            }

            if (manager != null)
            {
                return new _ProxyAttachmentAgentManager(manager, new _DataLabelAttachmentAgentProxy(option));
            }

            return null;
        }
    }
}
