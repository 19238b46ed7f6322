/*
 * Region made of several clipping regions, where a point is inside only if it is inside every one
 * of them. The list passed to the constructor is stored as is. The regions property exposes it as
 * List<IRegion> through ArrayExtension.asArray, and equalsWith compares two intersections with the
 * shared region-array comparer.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    ///@internal
    ///相交的图形
    public class _IntersectionRegion : IIntersectionRegion
    {
        private readonly RegionType _type;
        private readonly List<IClippingRegion> _regions;
        public _IntersectionRegion(List<IClippingRegion> regions)
        {
            this._type = RegionType.intersection;
            this._regions = regions;
        }

        public RegionType type
        {
            get
            {
                return this._type;
            }
        }

        /// <summary>
        /// Stops at the first region that rejects the point, so later regions are not tested. With
        /// an empty list the loop never runs and the result is true; RegionBuilder never builds
        /// such a region, since it requires at least two regions.
        /// </summary>
        public bool _contains(IPoint point)
        {
            foreach (var region in this._regions)
            {
                if (!region._contains(point))
                    return false;
            }
            return true;
        }

        /// 图形集
        public List<IRegion> regions
        {
            get
            {
                return ArrayExtension.asArray<IRegion>(this._regions);
            }
        }

        /// <summary>
        /// Only another IIntersectionRegion can match; a union holding the same regions is not
        /// equal.
        /// </summary>
        public bool equalsWith(IRegion other)
        {
            if (other == null)
            {
                return false;
            }
            else if (System.Object.ReferenceEquals(this, other))
            {
                return true;
            }
            else if (other is IIntersectionRegion)
            {
                var intersection = other as IIntersectionRegion;

                // Members are compared with _regionArrayEqualityComparer, which is built on
                // _regionEqualityComparer.
                return _RegionEqualityComparer._regionArrayEqualityComparer._equalsWith(this.regions, intersection.regions);
            }
            return false;
        }
    }
}
