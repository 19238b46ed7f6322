/*
 * Supplies default shape behavior: stroke containment and intersection tests return false, and the
 * support function returns a zero vector whatever direction it is given. Interface lookup answers
 * "IShape" and "IShapeBehavior" with the shape itself and returns null for any other name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseShape : IShape, IShapeBehavior
    {
        public virtual bool _containsInStroke(IPoint point)
        {
            return false;
        }

        public virtual bool _intersectsWith(IShape other)
        {
            return false;
        }

        protected IVector2d _support(IVector2d d)
        {
            return _Vector2dFactory._buildZeroVector();
        }

        public virtual IQueryInterface queryInterface(string name)
        {
            if (name == "IShape" || name == "IShapeBehavior")
            {
                return this;
            }

            return null;
        }

        public abstract bool _contains(IPoint point);

        public abstract string type
        {
            get;
        }

        public abstract bool equalsWith(IShape other);
        public abstract IShape clone();
    }
}
