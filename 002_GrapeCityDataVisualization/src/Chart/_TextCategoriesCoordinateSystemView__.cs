/*
 * Holds the list of horizontal axis views, created empty with the coordinate system view. The
 * other part of the class fills this list when axes are attached and reads it for layout, hit
 * testing, rendering and traversal.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _TextCategoriesCoordinateSystemView<TOwnerView> :
    _BaseCoordinateSystemView<TOwnerView, ICoordinateSystemDefinition, ITextCategoriesPlotListView>,
    ITextCategoriesCoordinateSystemView where TOwnerView : class, ILayoutView
    {
        private readonly System.Collections.Generic.List<IAxisView> horizontalAxisViewList;
        public _TextCategoriesCoordinateSystemView(TOwnerView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
        {
            horizontalAxisViewList = new System.Collections.Generic.List<IAxisView>();
        }
        //#region data model
        public System.Collections.Generic.List<IAxisView> _horizontalAxisViews() { return horizontalAxisViewList; }
        /// <summary>
        /// This is the fallback for horizontal axis definitions that carry no option, and it reads
        /// the first registered view.
        /// </summary>
        public IAxisView _horizontalAxisView() { return _horizontalAxisViews().get(0); }
        //#endregion data model
        public void _renderCartesianSystem(IRender render, IRenderContext context) { }
    }
}
