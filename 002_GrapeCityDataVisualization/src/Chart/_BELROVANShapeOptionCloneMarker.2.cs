/*
 * A shared singleton that copies shape options. A self-cloning source returns its own clone. Any
 * other source gets a new shape option with the same content, strict mode and raw option, plus
 * fresh copies of its number lists.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANShapeOptionCloneMarker : ICloneMaker<IGCESShapeOption>
    {
        public static readonly _BELROVANShapeOptionCloneMarker _belrovanShapeOptionCloneMarker = new _BELROVANShapeOptionCloneMarker();

        public IGCESShapeOption _cloneOf(IGCESShapeOption other)
        {
            if (other is ICloneable<IGCESShapeOption>)
                return ((ICloneable<IGCESShapeOption>)other).clone();
            var instance = new _BELROVANShapeOption(null, other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
            instance.content = other.content;
            instance._setOption(other.option());
            // labelCenter and shapeScale are copied element by element into new lists, so the
            // clone does not share a list with its source. A null list stays null.
            List<double> doubleList = null;
            if (other.labelCenter != null)
            {
                doubleList = new List<double>();
                foreach (var num in other.labelCenter)
                    ArrayExtension.push<double>(doubleList, new double[1] { num });
            }
            instance.labelCenter = doubleList;
            List<double> numList = null;
            if (other.shapeScale != null)
            {
                numList = new List<double>();
                foreach (var num in other.shapeScale)
                    ArrayExtension.push<double>(numList, new double[1] { num });
            }
            instance.shapeScale = numList;
            return instance;
        }
    }
}
