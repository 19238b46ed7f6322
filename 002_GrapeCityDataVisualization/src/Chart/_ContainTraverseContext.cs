/*
 * A traversal context carrying a containment flag that starts false and stays false unless
 * something sets it during a traversal.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _ContainTraverseContext : _TraverseContext, IContainTraverseContext {

        public bool _contained { get; set; }

        public _ContainTraverseContext() {
            this._contained = false;
        }
    }
}
