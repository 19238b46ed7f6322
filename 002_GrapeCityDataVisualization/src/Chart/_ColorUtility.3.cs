/*
 * Maps palette indices to colors. The provider keeps only the color-type palette items and picks
 * one by index modulo their count; each full pass through the list shifts the tint, and gradient
 * stops and pattern backgrounds are tinted the same way. An iterator steps through indices, and
 * two providers count as equal when their color option lists compare equal.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _AxisUtility
	{
		/// <summary>
		/// Returns an axis option with only its type set.
		/// </summary>
		public static IAxisOption _buildEmptyAxis(AxisType axisType)
		{
			var result = new _AxisOption()
            {
                type = axisType
			};
			return result;
		}
	}

	public class _ColorIterator : IColorIterator
	{
		private readonly IPaletteColorProvider _provider;

		/// <summary>
		/// The index of the next color. It only grows when a caller takes a color.
		/// </summary>
		private double _count;

		public _ColorIterator(IPaletteColorProvider provider)
		{
			_provider = provider;
			_count = 0;
		}

		/// <summary>
		/// Passing take as false peeks. With a count of 0, _next(false) returns color 0 twice;
		/// _next(true) then returns color 0 and moves the count to 1.
		/// </summary>
		public IColor _next(bool take)
		{
			var result = _count;
            if (take)
            {
				_count += 1;
            }
			return _provider._colorWithIndex(result);
		}

		public bool _equalsWith(IColorIterator iterator)
		{
			// Only the providers are compared, so two iterators at different counts can still be
			// equal.
			if (ReferenceEquals(iterator, this))
			{
				return true;
			}
			if (iterator is _ColorIterator colorIterator)
			{
				return _PaletteColorProviderEqualityComparer._paletteColorProviderEqualityComparer._equalsWith(_provider, colorIterator._provider);
			}
			return false;
		}
	}

	public class _PaletteColorProvider : IPaletteColorProvider
	{
		public _PaletteColorProvider(List<IPaletteItemOption> paletteItemOptions)
		{
			_colorOptions = _getColorOptions(paletteItemOptions);
		}

		/// <summary>
		/// Items of any other type, and null items, are skipped. A color item without a color still
		/// takes a slot, so later items keep their places in the cycle.
		/// </summary>
		private List<IColorOption> _getColorOptions(List<IPaletteItemOption> paletteItemOptions)
		{
			var result = new List<IColorOption>();
            foreach (var paletteItemOption in paletteItemOptions)
            {
                if (paletteItemOption != null)
                {
					if (paletteItemOption.type == PaletteItemType.color)
                    {
						if (paletteItemOption.color == null)
						{
							result.push(new _CssColorOption(null, null, "") as IColorOption);
						}
						else
                        {
							result.push(paletteItemOption.color);
						}
					}
				}
            }
			return result;
		}

		public List<IColorOption> _colorOptions { get; private set; }

		/// <summary>
		/// Returned when there are no options, when an option gives no color, or when the color
		/// type is not handled.
		/// </summary>
		private static readonly ICssColor _meaninglessColor = new _CssColor("undefined");
		
		public IColor _defaultColor()
		{
			return _colorWithIndex(0);
		}

		public IColor _colorWithIndex(double index)
		{
			if (this._colorOptions == null)
			{
				return _meaninglessColor;
			}
			if (!(this._colorOptions.Count > 0))
			{
				return _meaninglessColor;
			}

			// With 3 options and index 7, option 7 % 3 = 1 is used. The tint comes from floor(7 /
			// 3) = 2, which is -0.35.
			var color = _OptionUtility._colorFromOption(this._colorOptions.get(index % this._colorOptions.Count));
            if (color == null)
            {
				return _meaninglessColor;
			}

			return this._colorByIndex(color, index);
		}
		
		private IColor _colorByIndex(IColor palleteColor, double index)
		{
			if (palleteColor is _CssColor cssColor)
			{
				return _cssColorWithIndex(cssColor.color, index);
			}

			if (palleteColor is _LinearGradientColor linearColor)
			{
				return _linerGradientColorWithIndex(linearColor, index);
			}

			if (palleteColor is _RadialGradientColor radialColor)
			{
				return _radialGradientColorWithIndex(radialColor, index);
			}

			if (palleteColor is _PatternColor patternColor)
			{
				return _patternColorWithIndex(patternColor, index);
			}

			return _meaninglessColor;
		}

		private IPatternColor _patternColorWithIndex(IPatternColor patternColor, double index)
		{
			return new _PatternColor(_colorByIndex(patternColor.backgroundColor, index), patternColor.pattern);
		}

		/// <summary>
		/// One tint per full pass through the palette, starting at 0 for the first pass. The list
		/// repeats every five passes: with 3 options, index 16 uses tint index floor(16 / 3) % 5 =
		/// 0.
		/// </summary>
		private static readonly List<double> colorTints = new List<double>{0, 0.2, -0.35, 0.4, 0.6, };

		private ICssColor _cssColorWithIndex(string color, double index)
		{
            _CssColor cssColor = new _CssColor(color);

			double tint = colorTints.get(Math.floor(index / this._colorOptions.Count) % colorTints.Count);
			
			return _ColorUtility._buildColorByTint(cssColor, tint) as ICssColor;
		}

		private ILinearGradientColor _linerGradientColorWithIndex(ILinearGradientColor linearColor, double index)
		{
			var stopColors = new List<IColorStop>();

			foreach(var colorStop in linearColor.colorStops)
			{
				// Every stop gets the same index-based tint and keeps its stop position.
				stopColors.push(new _ColorStop(_cssColorWithIndex(colorStop.color, index).color, colorStop.stop));
			}

			// Cloned from the source gradient, so only the stops are replaced.
			return _LinearGradientColor._cloneWithColorStops(linearColor as _LinearGradientColor, stopColors);
		}

		private IRadialGradientColor _radialGradientColorWithIndex(IRadialGradientColor radialColor, double index)
		{
			var stopColors = new List<IColorStop>();

			foreach (var colorStop in radialColor.colorStops)
            {
				stopColors.push(new _ColorStop(_cssColorWithIndex(colorStop.color, index).color, colorStop.stop));
			}
			
			return new _RadialGradientColor(radialColor.center, radialColor.radius, radialColor.focus, radialColor.focusRadius, stopColors);
		}
	}

	public class _PaletteColorProviderEqualityComparer : IEqualityComparer<IPaletteColorProvider>
	{
		public bool _equalsWith(IPaletteColorProvider a, IPaletteColorProvider b)
		{
			// Two nulls are equal, and one null is not. Otherwise the color option lists decide,
			// unless both are the same instance.
			if (a == null)
			{
				if (b == null)
				{
					return true;
				}
			}
			if (a == null || b == null)
			{
				return false;
			}
			if (ReferenceEquals(a, b))
			{
				return true;
			}

			return _ColorOptionEqualityComparer._colorOptionArrayEqualityComparer._equalsWith(a._colorOptions, b._colorOptions);
		}

		/// <summary>
		/// One shared instance, used by _ColorIterator._equalsWith.
		/// </summary>
		public static readonly _PaletteColorProviderEqualityComparer _paletteColorProviderEqualityComparer = new _PaletteColorProviderEqualityComparer();
    }
}
