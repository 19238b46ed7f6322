/*
 * Clones plot-config text options: the source's own clone() is used when available, otherwise a
 * new _PlotConfigTextOption is made with the source's raw JSON and strict-mode flag, and _copy
 * fills in the fields.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotConfigTextOptionCloneMarker : ICloneMaker<IPlotConfigTextOption>
    {
        public static readonly _PlotConfigTextOptionCloneMarker _plotConfigTextOptionCloneMarker =
            new _PlotConfigTextOptionCloneMarker();

        public IPlotConfigTextOption _cloneOf(IPlotConfigTextOption other)
        {
            if (other is ICloneable<IPlotConfigTextOption>)
                return ((ICloneable<IPlotConfigTextOption>)other).clone();
            var strictMode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null;
            var des = new _PlotConfigTextOption(null, strictMode)
            {
                _option = other.option()
            };
            _copy(other, des);
            return des;
        }

        public void _copy(IPlotConfigTextOption from, IPlotConfigTextOption to)
        {
            // Data-label fields are copied first by the shared data-label clone maker, then the
            // text-specific ones below.
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(from, to);
            to.maxWidth = from.maxWidth;
            to.linePosition = from.linePosition;
            to.placement = from.placement;
            to.offset = from.offset;
            to.angle = from.angle;
            to.position = from.position;
            // The connecting line style goes through the style clone maker instead of being
            // assigned directly; a null stays null.
            to.connectingLineStyle = from.connectingLineStyle == null
                ? null
                : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.connectingLineStyle);
        }
    }
}
