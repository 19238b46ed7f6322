/*
 * Wraps a path as a clipping region, leaving equality to the path's own equalsWith and point
 * containment to the path utility.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PathRegion : IPathRegion
    {
        private readonly RegionType _type;
        private readonly IPath _path;

        public _PathRegion(IPath path)
        {
            this._type = RegionType.PathRegion;
            this._path = path;
        }

        // #region properties

        public RegionType type => this._type;

        public IPath path => this._path;

        // #endregion

        //#region equality

        public bool equalsWith(IRegion? other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            if(other is IPathRegion otherRegion)
            {
                // For an SVG path this comes down to comparing expression strings, so two paths
                // that draw the same shape with different text are not equal.
                return this.path.equalsWith(otherRegion.path);
            }

            return false;
        }

        //#endregion

        // #region contains

        public bool _contains(double x, double y)
        {
            return _PathUtil._contain(this._path, x, y);
        }

        // #endregion
    }
}
