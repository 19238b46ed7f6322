/*
 * Builds text-annotation overlay definitions for bar, line, scatter, area and text cartesian
 * plots, and hands itself out as the builder through a string-keyed interface query. The build
 * method first rejects any other plot kind, then tries three option shapes in order: a text group
 * option is used directly, a single text option is wrapped in a group option, and a generic
 * overlay option is wrapped only when its type is "textAnnotation". Any other option yields null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly _TextOverlayPlugin _defaultPlugin = new _TextOverlayPlugin();

        public _TextOverlayPlugin(){
            this.name = "";
            this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            this.priority = 8;
        }
        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, Options.IOption option, Options.IConfigPluginOption pluginOption) {
            // A null result means this builder does not handle the given plot kind.
            if (!_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) && !_CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) && !_CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) && !_CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition) &&
                !_TextCartesianPlotUtility._isTextCartesianPlotDefinition(plotDefinition)) {
                return null;
            }
            {
                var temp = option;
                // This check runs first, so an option that implements both the group and the
                // single text interface takes this path.
                if(temp is Options.ITextGroupOverlayOption) {
                    {
                        var annotationOption = temp as Options.ITextGroupOverlayOption;
                        return new _TextAnnotationOverlayDefinition(plotDefinition, annotationOption);
                    }
                }
            }

            {
                var temp = option;
                if(temp is Options.ITextOverlayOption) {

                    {
                        
                        var textOption = temp as Options.ITextOverlayOption;
                        Options._TextGroupOverlayOption annotationGroupOption = default(Options._TextGroupOverlayOption);
                        annotationGroupOption._copy(textOption);

                        // The wrapper keeps the option's strict-mode flag when it implements
                        // IOptionStrictMode; otherwise the flag is passed as null.
                        annotationGroupOption = new Options._TextGroupOverlayOption(textOption.option(), textOption is IOptionStrictMode ? ((IOptionStrictMode)textOption)._strictMode : (bool?)null);
                        return new _TextAnnotationOverlayDefinition(plotDefinition, annotationGroupOption);
                    }
                }
            }
            {
                var temp = option;
                if(temp is Options.IOverlayOption) {

                    
                    {
                        var annotationOption = (Options.IOverlayOption)temp;
                        // Generic overlay options with any other type string fall through to the
                        // final null.
                        if (annotationOption.type == "textAnnotation") {

                            return new _TextAnnotationOverlayDefinition(plotDefinition, new Options._TextGroupOverlayOption(option.option(), annotationOption is IOptionStrictMode ? ((IOptionStrictMode)annotationOption)._strictMode : (bool?)null));
                        }
                    }
                }
            }

            return null;
        }
        public string name{get;private set;}
        public string type{get;private set;}
        public double priority{get;private set;}
        public IQueryInterface queryInterface(string name) {
            // Both query names resolve to this instance; any other name returns null.
            if(name == "buildOverlayDefinition" || name == "buildDefinition"){
                return this;
            }
            return null;
        }
        
    }
}
