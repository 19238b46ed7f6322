using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	// 模型层次
	public interface IErrorBarDefinition : IOverlayDefinition, IWithDvConfigOption, IWithPlotDefinition
	{
		IErrorBarOption _getErrorBarOption();
	}

	// 显示点层次
	public interface IErrorBarCartesianOverlayView : ICartesianOverlayView
	{
		/// <summary>
		/// Error bar overlay for a cartesian plot, with its calculator and groups.
		/// </summary>
		IErrorBarDefinition _erroBarDefinition();

		// 计算规则
		IVariabilityCalculator _calculator();

		/// <summary>
		/// Whether the bars follow the y values rather than x.
		/// </summary>
		bool _isYRelated();

		List<CartesianErrorBarGroup> _groups();

		bool _isVertical();

		IStyle _annotationStyle();
	}

	// 显示图层
	public interface IErrorBarCartesianOverlayItemView : ICartesianOverlayItemView
	{
		IErrorBarCartesianOverlayView _errorBarOverlayView();

		/// <summary>
		/// Set when the item is filtered out.
		/// </summary>
		bool _filtered { get; set; }

		ICartesianPointView _pointView();

		bool _attached();

		IVariability _varibility();
		/// <summary>
		/// Attaches the item to its point view; _attached reports the result.
		/// </summary>
		void _bindPointView();

		/// <summary>
		/// Replaces the variability used for drawing.
		/// </summary>
		void _updateData(IVariability varibility);
	}

	public interface IErrorBarXyCartesianOverlayItemView : IErrorBarCartesianOverlayItemView
	{
		/// <summary>
		/// Picks the y axis when isYRelated is true, else the x axis.
		/// </summary>
		IAxisView _getAxisBy(bool isYRelated);
	}

	public interface IErrorBarOverlayItemModel : IOverlayItemModel
	{
		/// <summary>
		/// Positive and negative extents; null means that side is absent.
		/// </summary>
		double? positive { get; set; }
		double? negative { get; set; }
		ErrorBarOrientation orientation { get; }
	}

	public interface IErrorBarRadialCartesianOverlayItemView : IErrorBarCartesianOverlayItemView
	{
		/// <summary>
		/// Separate shapes for the plus and minus sides.
		/// </summary>
		IShapePrototype _plus();
		IShapePrototype _minus();
	}
}
