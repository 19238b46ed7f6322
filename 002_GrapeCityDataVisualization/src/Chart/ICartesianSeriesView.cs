/*
 * View of one Cartesian series. It reaches its data, its group view and its point views, filters
 * points, and reports whether two points connect. It also holds an identity string, an index and a
 * gradient color scale.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public partial interface ICartesianSeriesView: ISeriesView, IViewWithHasSelection, IWithSwapAxes,IWithAxisMode,IWithShowSymbol 
    {
        ICartesianSeriesData _getCartesianSeriesDataModel();
        ICartesianGroupView _getCartesianGroupView();

        List<ICartesianPointView> _getCartesianPointViews();

        /// <summary>
        /// Walks point views with a caller-supplied reference-type context, so results can be
        /// collected during traversal.
        /// </summary>
        void _traverseCartesianPointView<TContext>(ITraverseCallbackWithContext<ICartesianPointView, TContext> callback, TContext context) where TContext : class, ITraverseContext;

        string valueDefinition { get; }

        /// <summary>
        ///  根据配置过滤点，比如nulls，nan是否显示。
        /// </summary>
        List<ICartesianPointView> _filterPointViews();

        /// <summary>
        /// A separate point list from the filtered one above, named for the viewport.
        /// </summary>
        List<ICartesianPointView> _viewportPointViews();

        /// <summary>
        ///  是否能增加点，bar无此功能。
        /// </summary>
        bool _canAppendPointView();

        /// <summary>
        /// Decides connection from a pair of point views, the current one and the next.
        /// </summary>
        bool _getConnectedStatus(ICartesianPointView pointView, ICartesianPointView nextPointView);

        string _getIdentityContent();
        int _index();

        /// <summary>
        /// The gradient color scale is read and replaced through a getter and setter pair.
        /// </summary>
        ILinearGradientColorScale _getGradientColorScale();
        void _setGradientColorScale(ILinearGradientColorScale value);
    }
}
