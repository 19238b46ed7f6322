/*
 * Gathers the point views a hierarchical legend lists, and exposes that policy through
 * queryInterface and its builder. For each plot view the legend model relates to the plot area, it
 * takes the root point view of every hierarchical plot. Only the root's direct children are added,
 * so the legend holds the first level below each root.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _HierarchicalLegendDataPointsPolicyPlugin : ILegendDataPointsPolicy, IQueryInterface, ILegendDataPointsPolicyBuilder, IPlugin
	{
		public static readonly _HierarchicalLegendDataPointsPolicyPlugin _defaultPlugin = new _HierarchicalLegendDataPointsPolicyPlugin();
		/// <summary>
		/// Only _HierarchicalDataPointItemizedLegendDataModel gets a policy; other legend models
		/// get null.
		/// </summary>
		public ILegendDataPointsPolicy _buildDataPointsPolicy(ILegendDataModel legendDataModel)
		{
			if (legendDataModel is _HierarchicalDataPointItemizedLegendDataModel)
			{
				return this;
			}
			return null;
		}
		/// <summary>
		/// Plots that are not hierarchical, and hierarchical plots with no root, add nothing.
		/// Children are appended in plot order, then child order. The roots themselves and deeper
		/// descendants are never included, and an empty list is returned when nothing matches.
		/// </summary>
		public List<IPointView> _getPointViews(IPlotAreaView plotArea, ILegendDataModel legendDataModel)
		{
			List<IPointView> pointViews = new List<IPointView>();
			foreach (IPlotView plotView in legendDataModel._findRelatedPlotViews(plotArea))
			{
				if (plotView is IHierarchicalPlotView)
				{
					IHierarchicalPointView point = (plotView as IHierarchicalPlotView)._getRootPointView();
					if (point != null)
					{
						foreach (IHierarchicalPointView pointView in point._children)
						{
							pointViews.push(pointView);
						}
					
					}
				}
				
			}
			return pointViews;
		}
		private string _name;
		public string name
		{
			get
			{
				return _name;
			}
			private set
			{
				_name = value;
			}
		}

		private string _type;
		public string type
		{
			get
			{
				return _type;
			}
			private set
			{
				_type = value;
			}
		}

		private double _priority;
		public double priority
		{
			get
			{
				return _priority;
			}
			private set
			{
				_priority = value;
			}
		}
		/// <summary>
		/// Priority is 0, while the sunburst plugins in this set use 1.
		/// </summary>
		public _HierarchicalLegendDataPointsPolicyPlugin()
		{
			name = "_HierarchicalLegendDataModelPointsPolicy";
			type = "hierarchical";
			priority = 0;
		}

		public IQueryInterface queryInterface(string name)
		{
			if (name == "ILegendDataPointsPolicy")
			{
				return this;
			}
			if (name == "ILegendDataPointsPolicyBuilder")
			{
				return this;
			}
			return null;
		}
	}
}
