/*
 * Gives colors from a color iterator to the series of cartesian plot views, walking every group
 * and each series within it. Series that share the same identity content get the same color.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CartesianSeriesColorApplier
	{
		/// <summary>
		/// Caches the color given to each identity so that the iterator advances only for
		/// identities not seen before.
		/// </summary>
		private readonly _Map<string, IColor> _identityColor;
		private readonly IColorIterator _colorIterator;

		public _CartesianSeriesColorApplier(IColorIterator colorIterator)
		{
			_identityColor = new _Map<string, IColor>();
			_colorIterator = colorIterator;
		}

		public void _apply(List<IPlotView> relatedPlotViews)
		{
			foreach (var relatedPlotView in relatedPlotViews)
			{
				if (relatedPlotView is ICartesianPlotView cartesianPlotView)
				{
					cartesianPlotView._traverseCartesianGroupView<ITraverseContext>(_traverseCartesianGroupView, null);
				}
			}
		}

		private IColor _getIdentityColor()
		{
			return this._colorIterator._next(true);
		}

		private void _traverseCartesianGroupView(ICartesianGroupView groupView, ITraverseContext _)
		{
			groupView._traverseCartesianSeriesView<ITraverseContext>(_traverseCartesianSeriesView, null);
		}

		/// <summary>
		/// Series with no points, or that already have a series color or gradient scale, are left
		/// alone. For series A, B, A in that order, A takes the first color, B the second, and the
		/// second A reuses the first.
		/// </summary>
		private void _traverseCartesianSeriesView(ICartesianSeriesView seriesView, ITraverseContext _)
		{
			if (seriesView._getCartesianSeriesDataModel()._getCartesianPointsData().Count == 0
				|| seriesView._getSeriesColor() != null
				|| seriesView._getGradientColorScale() != null)
			{
				return;
			}

			var identity = seriesView._getIdentityContent();
			var colorIdentity = this._identityColor._get(identity);
			if (colorIdentity == null)
			{
				colorIdentity = this._getIdentityColor();
				this._identityColor._set(identity, colorIdentity);
			}

			seriesView._setSeriesColor(colorIdentity);
		}
	}
}
