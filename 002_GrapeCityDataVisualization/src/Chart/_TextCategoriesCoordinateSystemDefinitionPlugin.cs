/*
 * Makes the text-categories coordinate system available as a plugin. Its name is that system's
 * type string, its type is the shared built-in plugin type, and a static default instance is
 * provided. Given a matching type string, it creates a new definition from the layout and
 * alignments.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json.Serialization;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
    
    
    public class _TextCategoriesCoordinateSystemDefinitionPlugin : ICoordinateSystemDefinitionBuilder, IPlugin
    {
        public _TextCategoriesCoordinateSystemDefinitionPlugin()
        {
            this.name = _TextCategoriesCoordinateSystemDefinition._type;
            this.type = _BuildInCoordinateSystemDefinitionBuilderCollection._pluginType;
            this.priority = 0;
        }
        
        public string name { get; private set; }
        
        public string type { get; private set; }
        
        public double priority { get; private set; }
        
        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
        {
            // Only the exact text-categories type string is accepted; anything else returns null
            // instead of a definition.
            if ((type == _TextCategoriesCoordinateSystemDefinition._type))
            {
                return new _TextCategoriesCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
            }
            else
            {
                return null;
            }
        }
        
        public IQueryInterface queryInterface(string name)
        {
            // Returns itself for the two interface names it implements and null for all others.
            if (((name == "ICoordinateSystemDefinitionBuilder") || (name == "IPlugin")))
            {
                return this;
            }
            else
            {
                return null;
            }
        }
        
        public static readonly _TextCategoriesCoordinateSystemDefinitionPlugin _defaultPlugin = new _TextCategoriesCoordinateSystemDefinitionPlugin();
    }
}
