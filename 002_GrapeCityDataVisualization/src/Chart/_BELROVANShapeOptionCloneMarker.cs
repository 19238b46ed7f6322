/*
 * Copies a shape option through one shared static instance. A self-cloning source supplies its own
 * clone. Otherwise a new _BELROVANShapeOption without JSON gets the source's strict mode, raw
 * option and content, plus new lists for labelCenter and shapeScale.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANShapeOptionCloneMarker : ICloneMaker<IGCESShapeOption>
    {
        /// <summary>
        /// The data-label option copier calls this when a shape is present.
        /// </summary>
        public static readonly _BELROVANShapeOptionCloneMarker _belrovanShapeOptionCloneMarker = new _BELROVANShapeOptionCloneMarker();
        public IGCESShapeOption _cloneOf(IGCESShapeOption other)
        {
            if (other is ICloneable<IGCESShapeOption>)
            {
                return ((ICloneable<IGCESShapeOption>)other).clone();
            }

            bool? strictMode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null;
            JsonElement? json = null;
            var result = new _BELROVANShapeOption(json, strictMode);

            result._setOption(other.option());
            result.content = other.content;
            List<double> labelCenter = null;
            // A null list stays null. Otherwise a new list is built from the source's values, so a
            // labelCenter of [0.5, 0.5] becomes a separate two-element list, and changing the
            // clone's list leaves the source's list alone.
            if (other.labelCenter != null)
            {
                labelCenter = new List<double>();
                foreach (var v in other.labelCenter)
                {
                    labelCenter.push(v);
                }
            }
            result.labelCenter = labelCenter;
            List<double> shapeScale = null;
            if (other.shapeScale != null)
            {
                shapeScale = new List<double>();
                foreach (var v in other.shapeScale)
                {
                    shapeScale.push(v);
                }
            }
            result.shapeScale = shapeScale;



            return result;
        }


    }
}
