/*
 * Answers the label's interface queries: overlap is fixed to false and setting it does nothing,
 * the rotated shape comes from the stored rectangle, and hit testing never reports a hit.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapLabelView
    {
        public bool? _getOverlap()
        {
            return false;
        }

        public void _setOverlap(bool? value)
        {
        }

        /// <summary>
        /// The shape is unrotated (angle 0) and centred on _rectangle, or all zeros before any
        /// layout.
        /// </summary>
        public IRectangleShape _getRotatedRectangle()
        {
            return _rectangleShape();
        }

        public IRectangle _getRectangle()
        {
            return _rectangle;
        }

        public string _getText()
        {
            return _text;
        }

        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
