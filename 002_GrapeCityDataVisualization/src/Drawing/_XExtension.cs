/*
 * Declares paintByPath, an extension on _Graphics that takes a callback which receives a rendering
 * context and a path and returns an object.
 */
using GrapeCity.DataVisualization.Chart;
using System;
namespace GrapeCity.DataVisualization.Drawing {
    public static partial class _XExtension {
        public static void paintByPath(this _Graphics g, Func<_RenderingContext2D, _Path, object> pathCreator) {
        }
    }

}
