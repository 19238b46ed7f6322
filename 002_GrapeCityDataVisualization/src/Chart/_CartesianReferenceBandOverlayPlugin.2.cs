/*
 * Builds the reference band overlay definition for cartesian bar, line, scatter and area plots. A
 * band option that is already typed is used as it is. A generic overlay option is used only when
 * its type string matches, and it is first loaded into a band option. Null comes back whenever the
 * plot kind, the option kind or a missing start or end rules the band out. A shared default
 * instance is exposed statically.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianReferenceBandOverlayPlugin : IOverlayDefinitionBuilder
    {
        public _CartesianReferenceBandOverlayPlugin()
        {
            this.name = "cartesianReferenceBandOverlayPlugin";
            this.type = "cartesianReferenceBandOverlayPlugin";
            this.priority = 0;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Any other plot kind gets no band from this builder.
            if (!(plotDefinition is IBarCartesianPlotDefinition || plotDefinition is ILineCartesianPlotDefinition
                || plotDefinition is IScatterCartesianPlotDefinition || plotDefinition is IAreaCartesianPlotDefinition))
                return null;

            #region IReferenceBandOverlayOption
            if (option is IReferenceBandOverlayOption)
            {
                IReferenceBandOverlayOption referenceBandOption = ((IReferenceBandOverlayOption)option);
                // A band needs both bounds, so missing either one drops the whole overlay rather
                // than drawing half a band.
                if (referenceBandOption.start == null || referenceBandOption.end == null)
                    return null;
                return new _ReferenceBandDefinition(plotDefinition, referenceBandOption);
            }
            #endregion

            if (!(option is IOverlayOption))
                return null;
            IOverlayOption overlayOption = (IOverlayOption)option;
            if (overlayOption.type != "cartesianReferenceBandOverlayType")
                return null;
            #region load
            // The raw option dictionary is wrapped together with the strict-mode flag only when
            // the overlay option carries one; otherwise null is passed for it.
            _ReferenceBandOverlayOption vo = new _ReferenceBandOverlayOption(option.option(), overlayOption is IOptionStrictMode ? ((IOptionStrictMode)(object)overlayOption)._strictMode : null);

            // Both bounds are checked again after loading, since the loaded option may still lack
            // either one.
            if (vo.start == null)
                return null;
            if (vo.end == null)
                return null;
            return new _ReferenceBandDefinition(plotDefinition, vo);
            #endregion
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Answers only for the builder and plugin interface names; any other name gives null.
            return (name == "IOverlayDefinitionBuilder" || name == "IPlugin") ? this : null;
        }

        public static readonly _CartesianReferenceBandOverlayPlugin _defaultPlugin
            = new _CartesianReferenceBandOverlayPlugin();
    }
}
