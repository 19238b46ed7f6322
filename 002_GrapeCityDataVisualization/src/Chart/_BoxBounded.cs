/*
 * Captures another box's bounding rectangle in a fixed wrapper that answers only the IBoxBounded
 * query. _pack returns null when the box or its rectangle is null. Otherwise the rectangle is
 * cloned on capture and again on each read, so the held instance is never handed out.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BoxBounded : IBoxBounded
    {
        public static IBoxBounded _pack(IBoxBounded box)
        {
            if(box != null)
            {
                var value = box._getBoundingRectangle();
                if(value != null)
                {
                    return new _BoxBounded(value);
                }
            }

            return null;
        }

        readonly IRectangle _rect;
        protected _BoxBounded(IRectangle rect)
        {
            this._rect = rect.clone();
        }

        public IRectangle _getBoundingRectangle()
        {
            return this._rect.clone();
        }

        public IQueryInterface queryInterface(string name)
        {
            if(name == nameof(IBoxBounded))
            {
                return this;
            }

            return null;
        }
    }
}
