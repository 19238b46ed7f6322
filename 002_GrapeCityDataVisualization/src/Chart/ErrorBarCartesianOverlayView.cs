/*
 * Declares the error bar definition, which exposes its error bar option, and the matching
 * cartesian overlay view. The view gives its definition, a variability calculator, point groups,
 * its orientation, whether it relates to y, and an annotation style.
 */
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
		IErrorBarDefinition _erroBarDefinition();

		// 计算规则
		IVariabilityCalculator _calculator();

		bool _isYRelated();

		List<CartesianErrorBarGroup> _groups();

		bool _isVertical();

		IStyle _annotationStyle();
	}
}
