/*
 * Holds the result of a hit test: the tested point, the view model that was hit and an optional
 * extra object, each set only in the constructor.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class HitTestResult : IHitTestResult
    {
        /// <summary>
        /// Only point, model and addition are stored; the three public properties are read-only
        /// outside the class.
        /// </summary>
        public HitTestResult(IPoint point, IViewModel model, object element, Options.ElementType type, object addition = null)
        {
            this.point = point;
            this.model = model;
            this.addition = addition;
        }

        private IPoint _point;
        public IPoint point
        {
            get { return _point; }
            private set { _point = value; }
        }

        private IViewModel _model;
        public IViewModel model
        {
            get { return _model; }
            private set { _model = value; }
        }

        private object _addition;
        public object addition
        {
            get { return _addition; }
            private set { _addition = value; }
        }
    }
}
