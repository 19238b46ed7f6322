/*
 * Point view for one node of a hierarchical plot, linked to its plot view and child views, with
 * name, depth, path, key and data values.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPointView : IPointView, IWithSelectedStyleOption, IWithUnselectedStyleOption,
        IWithDataPointStyleOption
    {
        IHierarchicalPlotView _getHierarchicalPlotView();
        string _getName();

        /// <summary>
        /// Both traversals take a callback and a caller-supplied context of type TContext, which
        /// must be a traverse context.
        /// </summary>
        void _traverseHierarchicalChildView<TContext>(ITraverseCallbackWithContext<IHierarchicalPointView, TContext> callback, TContext context) where TContext : ITraverseContext;

        void _traverseHierarchicalPointView<TContext>(ITraverseCallbackWithContext<IHierarchicalPointView, TContext> callback, TContext context) where TContext : ITraverseContext;

        bool _hasSelectedPointView();
        List<IHierarchicalPointView> _children { get; }
        /// <summary>
        /// These return plain doubles, unlike the nullable value on the hierarchical point model.
        /// </summary>
        double _getDataValue();
        double _getDataSummaryValue();
        int _depth();
        List<string> _path();

        DataValueType _key();
    }
}
