/*
 * Decides whether an extra legend list is built for one position. It builds an _SjsLegendListView
 * only when that position equals the option's excelPosition and there are enough legend views.
 * Otherwise it returns null, which the layer view treats as having no extra list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart;

public class _SjsFixedLegendListViewBuilder : ILegendListViewBuilder
{
	private readonly SjsLegendPosition _position;

	private readonly bool _isExcelPosition;

	public _SjsFixedLegendListViewBuilder(ISjsLegendViewManagerOption option, SjsLegendPosition position)
	{
		_position = position;
		// An unset excelPosition is replaced by a fallback value before it is compared, so a null
		// option still matches exactly one position.
		SjsLegendPosition sjsLegendPosition = _EnumExtension._toNonNullEnum<SjsLegendPosition>(option.excelPosition, (SjsLegendPosition)dp.a(2));
		_isExcelPosition = position == sjsLegendPosition;
	}

	public ILegendListView _buildLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews)
	{
		if (_isExcelPosition && legendViews.Count > dp.a(0))
		{
			return new _SjsLegendListView(legendLayerView, legendViews, _position);
		}
		return null;
	}
}
