/*
 * Region made of several clipping regions, where a point is inside if it is inside at least one of
 * them. The list passed to the constructor is stored as is. The regions property exposes it as
 * List<IRegion> through ArrayExtension.asArray, and equalsWith compares two unions with the shared
 * region-array comparer.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    ///@internal
    ///合并的图形
    public class _UnionRegion : IUnionRegion
    {
        private readonly RegionType _type;
        private readonly List<IClippingRegion> _regions;
        public _UnionRegion(List<IClippingRegion> regions)
        {
            this._type = RegionType.union;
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
        /// Returns at the first region that contains the point, so later regions are not tested.
        /// With an empty list the result is false; RegionBuilder builds unions only from two or
        /// more regions.
        /// </summary>
        public bool _contains(IPoint point)
        {
            foreach (var region in this._regions)
            {
                if (region._contains(point))
                {
                    return true;
                }
            }
            return false;
        }

        public List<IRegion> regions
        {
            get
            {
                return ArrayExtension.asArray<IRegion>(this._regions);
            }
        }

        /// <summary>
        /// Only another IUnionRegion can match; an intersection of the same regions is not equal.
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
            else if (other is IUnionRegion)
            {
                var union = other as IUnionRegion;

                // The member lists are checked with _regionArrayEqualityComparer, the same
                // comparer the intersection region uses.
                return _RegionEqualityComparer._regionArrayEqualityComparer._equalsWith(this.regions, union.regions);
            }
            return false;
        }
    }
}
