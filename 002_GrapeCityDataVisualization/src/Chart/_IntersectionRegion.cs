/*
 * Combines clipping regions so that a point lies inside only when every member region contains it.
 * The list passed in is kept as given and exposed as IRegion through asArray, and equality is
 * decided by the shared region array comparer.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _IntersectionRegion : IIntersectionRegion
    {
        private readonly RegionType _type;
        private readonly List<IClippingRegion> _regions;

        public _IntersectionRegion(List<IClippingRegion> regions)
        {
            this._type = RegionType.IntersectionRegion;
            this._regions = regions;
        }

        // #region properties

        public RegionType type => this._type;

        public List<IRegion> regions => this._regions.asArray<IRegion>();

        // #endregion

        //#region equality

        public bool equalsWith(IRegion other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            if (other is IIntersectionRegion otherRegion)
            {
                return _RegionEqualityComparer._regionArrayEqualityComparer._equalsWith(this.regions, otherRegion.regions);
            }

            return false;
        }

        //#endregion

        // #region contains

        public bool _contains(double x, double y)
        {
            // Stops at the first region that rejects the point. With an empty list the loop never
            // runs and every point counts as inside, though the builder only creates this type for
            // two or more regions.
            foreach (var region in this._regions)
            {
                if (!region._contains(x, y))
                {
                    return false;
                }
            }

            return true;
        }

        // #endregion
    }
}
