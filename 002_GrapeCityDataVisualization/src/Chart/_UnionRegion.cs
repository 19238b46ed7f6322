/*
 * Combines clipping regions so that a point is inside when any member region contains it. The
 * given list is kept as is, and equality with other unions is decided by the shared region array
 * comparer.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _UnionRegion : IUnionRegion
    {
        private readonly RegionType _type;
        private readonly List<IClippingRegion> _regions;

        public _UnionRegion(List<IClippingRegion> regions)
        {
            this._type = RegionType.UnionRegion;
            this._regions = regions;
        }

        // #region properties

        public RegionType type => this._type;

        public List<IRegion> regions => this._regions.asArray<IRegion>();

        // #endregion

        // #region equality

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

            if (other is IUnionRegion otherRegion)
            {
                return _RegionEqualityComparer._regionArrayEqualityComparer._equalsWith(regions, otherRegion.regions);
            }

            return false;
        }

        // #endregion

        // #region contains

        public bool _contains(double x, double y)
        {
            // Returns at the first region that accepts the point. An empty list accepts nothing,
            // though the builder only creates unions of two or more regions.
            foreach (var region in this._regions)
            {
                if (region._contains(x, y))
                {
                    return true;
                }
            }

            return false;
        }

        // #endregion
    }
}
