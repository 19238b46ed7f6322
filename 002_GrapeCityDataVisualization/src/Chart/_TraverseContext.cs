/*
 * Shared traversal state: a cancel flag that stops the traversal loops, plus an index value.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _TraverseContext : ITraverseContext {

        #region ITraverseContext

        public bool _cancel { get; set; }

        public double _index { get; set; }
        #endregion
    }
}
