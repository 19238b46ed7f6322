/*
 * Defines the text-categories coordinate system under the type string "TextCategories". It hands
 * the layout and alignments to the base definition and creates the matching view when asked.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json.Serialization;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
    
    
    public class _TextCategoriesCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
    {
        public const string _type = "TextCategories";
        
        public _TextCategoriesCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, HAlign? hAlign, VAlign? vAlign) : 
                base(layoutDefinition, _type, hAlign, vAlign)
        {
        }
        
        /// <summary>
        /// Each call returns a new view bound to this definition and to the given owner view.
        /// </summary>
        public override ICoordinateSystemView _createView(ILayoutView ownerView)
        {
            return new _TextCategoriesCoordinateSystemView<ILayoutView>(ownerView, this);
        }
    }
}
