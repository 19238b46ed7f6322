/*
 * Wraps another box's bounding rectangle in a standalone IBoxBounded: _pack keeps a clone of the
 * rectangle, or returns null when the box or its rectangle is null, and each read returns a
 * further clone.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class BoxBounded: IBoxBounded, IQueryInterface
    {
        private readonly IRectangle _rect;

        public static IBoxBounded _pack(IBoxBounded box)
        {
            if (box != null)
            {
                var rect = box._getBoundingRectangle();
                if (rect != null)
                {
                    return new BoxBounded(rect);
                }
            }

            return null;
        }

        protected BoxBounded(IRectangle rect): base()
        {
            this._rect = rect.clone();
        }

        public IRectangle _getBoundingRectangle()
        {
            return this._rect.clone();
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only the IBoxBounded name is answered; any other name, IQueryInterface included,
            // gives null.
            if (name == nameof(IBoxBounded))
            {
                return this;
            }
            return null;
        }
    }
}
