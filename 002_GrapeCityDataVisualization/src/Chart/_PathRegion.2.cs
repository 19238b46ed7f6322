/*
 * Region bounded by an IPath. Hit testing is delegated to _PathUtil._contain with the point's
 * coordinates. Two path regions are equal when their paths report equality through
 * IPath.equalsWith.
 */
namespace GrapeCity.DataVisualization.Chart
{
    ///@internal
    ///Path图形
    public class _PathRegion : IPathRegion
    {
        private readonly RegionType _type;
        /// <summary>
        /// RegionBuilder only creates this class with a non-null path, and equalsWith calls methods
        /// on it.
        /// </summary>
        private readonly IPath _path;
        public _PathRegion(IPath path)
        {
            this._type = RegionType.path;
            this._path = path;
        }

        public RegionType type
        {
            get
            {
                return this._type;
            }
        }

        public bool _contains(IPoint point)
        {
            return _PathUtil._contain(this._path, point.x, point.y);
        }

        //对应的path
        public IPath path
        {
            get
            {
                return this._path;
            }
        }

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
            else if (other is IPathRegion)
            {
                var pathRegion = other as IPathRegion;

                // Equality depends wholly on the path's own equalsWith, not on this object's type
                // field.
                return this.path.equalsWith(pathRegion.path);
            }
            return false;
        }
    }
}
