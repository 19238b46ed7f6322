/*
 * A traversal context that carries a rectangle, given at construction and replaceable later
 * through its setter.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _TraverseContextForRectangle : _TraverseContext, ITraverseContextForRectangle {

        public _TraverseContextForRectangle(IRectangle rectangle) {
            this._rectangle = rectangle;
        }

        public IRectangle _rectangle { get; set; }
    }
}
