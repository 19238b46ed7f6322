/*
 * A traversal context that carries a hit-test result, which is null until something assigns it
 * during a traversal.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _HitTestTraverseContext : _TraverseContext, IHitTestTraverseContext {

        #region IHitTestTraverseContext
        public IHitTestResult _hitTestResult {
            get;
            set;
        }
        #endregion
    }
}
