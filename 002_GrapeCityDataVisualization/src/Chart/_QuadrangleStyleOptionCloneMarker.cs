/*
 * Clones quadrangle style options. When the source supplies its own clone() that result is
 * returned as is; otherwise a new _QuadrangleStyleOption is built from the source's raw JSON and
 * strict-mode flag, with the properties listed below copied in the object initializer.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _QuadrangleStyleOptionCloneMarker : ICloneMaker<IQuadrangleStyleOption>
    {
        public static readonly _QuadrangleStyleOptionCloneMarker _quadrangleStyleOptionCloneMarker =
            new _QuadrangleStyleOptionCloneMarker();

        public IQuadrangleStyleOption _cloneOf(IQuadrangleStyleOption other)
        {
            if (other is ICloneable<IQuadrangleStyleOption>)
                return ((ICloneable<IQuadrangleStyleOption>)other).clone();
            // strictMode is null when the source does not implement IOptionStrictMode.
            var strictMode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null;
            var des = new _QuadrangleStyleOption(null, strictMode)
            {
                _option = other.option(),
                fillOpacity = other.fillOpacity,
                strokeOpacity = other.strokeOpacity,
                stroke = other.stroke == null
                    ? null
                    : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.stroke),
                strokeWidth = other.strokeWidth,
                strokeDasharray = other.strokeDasharray,
                fill = other.fill == null
                    ? null
                    : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.fill),
                leftBorder = other.leftBorder == null
                    ? null
                    : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.leftBorder),
                topBorder = other.topBorder == null
                    ? null
                    : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.topBorder),
                rightBorder = other.rightBorder == null
                    ? null
                    : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.rightBorder),
                bottomBorder = other.bottomBorder == null
                    ? null
                    : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.bottomBorder)
            };
            return des;
        }
    }
}
