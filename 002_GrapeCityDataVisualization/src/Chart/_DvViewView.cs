/*
 * Holds the view state (transform, visibility flag, z level and z index) and reports no owner
 * view, matching the null parent of the root model; dispose forwards disposal to every plot area
 * view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    public partial class _DvView : IDvView
    {
        public IMatrix _transform
        {
            get; set;
        }
        public bool _visible { get; set; } = true;
        public int _zLevel { get; set; }
        public int _zIndex
        {
            get; set;
        }

        public IView _getOwnerView()
        {
            return null;
        }

        public bool _isVisible()
        {
            return this._visible;
        }

        public void dispose()
        {
            foreach (var viewGroup in _plotAreaViews)
            {
                viewGroup.dispose();
            }
        }
    }
}
