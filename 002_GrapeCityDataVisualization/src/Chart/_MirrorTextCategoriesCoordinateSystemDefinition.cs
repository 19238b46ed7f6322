/*
 * Defines the coordinate system of type "MirrorTextCategories". Its _createView makes a
 * _MirrorTextCategoriesCoordinateSystemView owned by the given layout view.
 */
using IPlotListLayoutDefinition = GrapeCity.DataVisualization.Chart.IPlotListLayoutDefinition;
using HAlign = GrapeCity.DataVisualization.Options.HAlign;
using VAlign = GrapeCity.DataVisualization.Options.VAlign;
using ICoordinateSystemView = GrapeCity.DataVisualization.Chart.ICoordinateSystemView;
using ILayoutView = GrapeCity.DataVisualization.Chart.ILayoutView;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorTextCategoriesCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
    {
        /// <summary>
        /// Type string stored through the base constructor; builders that match on type compare
        /// against it.
        /// </summary>
        public const string _type = "MirrorTextCategories";
        public _MirrorTextCategoriesCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, HAlign? hAlign, VAlign? vAlign) : base(layoutDefinition, _MirrorTextCategoriesCoordinateSystemDefinition._type, hAlign, vAlign) { }

        /// <summary>
        /// Hands this definition to the new view.
        /// </summary>
        public override ICoordinateSystemView _createView(ILayoutView ownerView)
        {
            return new _MirrorTextCategoriesCoordinateSystemView(ownerView, this);
        }
    }
}
