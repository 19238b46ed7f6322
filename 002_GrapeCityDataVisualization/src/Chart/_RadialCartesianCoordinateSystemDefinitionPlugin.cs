/*
 * Builds radial Cartesian coordinate-system definitions on request. The builder answers only
 * requests for the radial definition's type key and returns null for any other type, which leaves
 * those types to other builders. queryInterface exposes the instance as both a builder and a
 * plugin, and a shared default instance is provided.
 */
using System;
using GrapeCity.DataVisualization.Mechanism;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialCartesianCoordinateSystemDefinitionPlugin : ICoordinateSystemDefinitionBuilder
    {
        public _RadialCartesianCoordinateSystemDefinitionPlugin()
        {
            name = "RadialCartesianCoordinateSystem";
            priority = Double.MaxValue;

            type = "RadialCartesianCoordinateSystem";
        }

        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
        {
            // This is an ordinal, case-sensitive comparison. For example, "CartesianRadial"
            // produces a new definition, while null or any other string falls through to null.
            if (type == _RadialCartesianCoordinateSystemDefinition._type)
            {
                return new _RadialCartesianCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
            }
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// A null name matches no case, so it also reaches the default branch and returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case nameof(ICoordinateSystemDefinitionBuilder):
                case nameof(IPlugin):
                    return this;
                default:
                    return null;
            }
        }

        public readonly static _RadialCartesianCoordinateSystemDefinitionPlugin _defaultPlugin = new _RadialCartesianCoordinateSystemDefinitionPlugin();
    }
}
