/*
 * An itemized legend driven by the Sjs legend option, which creates Sjs content and item views and
 * supplies their font-based spacing. Font size and padding are resolved by precedence across the
 * global config legend, the plot-area legend and the legend's own option. _measure stores a size,
 * replaced by a fixed width and height when both are set, and _layout later uses it to place the
 * legend. The legend is positioned by the legends option's left and top fractions and kept inside
 * the plot area.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart;

public class _SjsItemizedLegendView : _ItemizedLegendView
{
	private ISize _measuredSize;

	private readonly ISjsLegendViewManagerOption _sjsLegendOption;

	public _SjsItemizedLegendView(IPlotAreaView plotAreaView, IItemizedLegendDataModel data, ISjsLegendViewManagerOption option)
		: base(plotAreaView, data)
	{
		this._sjsLegendOption = option;
	}

	public ISjsLegendViewManagerOption _sjsOption()
	{
		return this._sjsLegendOption;
	}

	public override bool _scrollable()
	{
		return dp.a(0) != 0;
	}

	protected override ILegendContentView _createContentView()
	{
		return new _SjsItemizedLegendContendView(this, _createItemViews());
	}

	protected override ILegendItemView _createItemView(ILegendItemDataModel data)
	{
		return new _SjsLegendItemView(this, data);
	}

	protected override double _titleSpace()
	{
		return dp.d(29);
	}

	public double _itemSpace()
	{
		// Item views call this for their spacing, so the gap scales with the resolved font size.
		return _getFontSize() * dp.d(39);
	}

	public double _getFontSize()
	{
		// Text styles are applied in order of global config, then plot area, then the legend's own
		// option, so later settings override earlier ones; with no fontSize anywhere a default is
		// returned.
		IGlobalLegendOption option = _getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
		IStyle iStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
		if (option != null && option.textStyle != null)
		{
			_OptionUtility._applyTextStyleOption(iStyle, option.textStyle);
		}
		IGlobalLegendOption legend = _getPlotAreaView()._getDefinition()._plotAreaOption.legend;
		if (legend != null && legend.textStyle != null)
		{
			_OptionUtility._applyTextStyleOption(iStyle, legend.textStyle);
		}
		_OptionUtility._applyTextStyleOption(iStyle, _option.textStyle);
		if (iStyle.fontSize == null)
		{
			return dp.d(85);
		}
		return Functions.parseFloat(iStyle.fontSize);
	}

	public override IMarginOption _margin()
	{
		if (_sjsLegendOption.showLegendWithoutOverlappingChart)
		{
			SjsLegendPosition? excelPosition = _sjsLegendOption.excelPosition;
			// A null excelPosition reads as the enum's default value here. Two positions put the
			// non-zero values in the second and fourth arguments, and every other position puts
			// them in the first and third.
			if ((int)excelPosition.GetValueOrDefault() == dp.a(1) || (int)excelPosition.GetValueOrDefault() == dp.a(14))
			{
				return _MarginUtility._buildMargin(dp.d(0), dp.a(6), dp.d(0), dp.a(6));
			}
			return _MarginUtility._buildMargin(dp.a(6), dp.d(0), dp.a(6), dp.d(0));
		}
		return _MarginUtility._buildMargin(dp.d(0), dp.d(0), dp.d(0), dp.d(0));
	}

	protected override IPaddingOption _paddings()
	{
		// Padding is taken from the legend's own option, then the plot-area legend, then the
		// global config, and empty padding is the last fallback.
		IPaddingOption val = _option.padding;
		if (val != null)
		{
			return val;
		}
		val = _getPlotAreaView()._getDefinition()._plotAreaOption.legend?.padding;
		if (val != null)
		{
			return val;
		}
		val = _getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.padding;
		if (val != null)
		{
			return val;
		}
		return _PaddingUtility._buildPadding(null, null, null, null);
	}

	public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
	{
		ISize size = DrawingFactory.buildSize(dp.d(6), dp.d(6));
		// Only the dimension along the content's orientation is tied to the plot area, as a
		// fraction of its width or height.
		if (_contentView()._orientation() == Orientation.Horizontal)
		{
			size.width = _getPlotAreaView()._getRectangle().width * dp.d(95);
		}
		else
		{
			size.height = _getPlotAreaView()._getRectangle().height * dp.d(95);
		}
		IRectangleViewMetricsResult result = base._measure(render, size);
		// Layout uses _measuredSize, while the caller still receives the first measure's metrics.
		_measuredSize = result._size.clone();
		ISize val = _calculateFixedSize(_getPlotAreaView()._getRectangle().size);
		// When both width and height are fixed, the legend is measured again at that size, and the
		// result replaces the stored size.
		if (val != null)
		{
			_measuredSize = base._measure(render, val)._size;
		}
		return result;
	}

	private ISize _calculateFixedSize(ISize availableSize)
	{
		ILegendOption option = base._option;
		// Both width and height must be set, or no fixed size applies.
		if (option.width != null && option.height != null)
		{
			ISize val = DrawingFactory.buildSize(dp.d(0), dp.d(0));
			if ((int)option.width.type != dp.a(2))
			{
				val.width = (double)option.width.value;
			}
			else
			{
				// Values of this type are fractions of the available size, so 0.5 with 400
				// available gives 200; other types are absolute sizes.
				val.width = availableSize.width * (double)option.width.value;
			}
			if ((int)option.height.type == dp.a(2))
			{
				val.height = availableSize.height * (double)option.height.value;
			}
			else
			{
				val.height = (double)option.height.value;
			}
			return val;
		}
		return null;
	}

	public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
	{
		// Until _measure has run, nothing is laid out.
		if (_measuredSize != null)
		{
			IRectangle val = _getPlotAreaView()._getRectangle();
			IRectangle dvRectangle = _getPlotAreaView()._getDvView()._getRectangle();
			IRectangle val2 = DrawingFactory.buildRectangle(rectangle.left, rectangle.top, _measuredSize.width, _measuredSize.height);
			ILegendsOption val3 = _legendsOption();
			double? left = val3.left;
			if (left.HasValue)
			{
				double?[] array = new double?[dp.a(2)];
				// The left edge is a fraction of the whole visualization's width, and never lies
				// left of the plot area.
				array[dp.a(0)] = dvRectangle.left + dvRectangle.width * val3.left;
				array[dp.a(1)] = val.left;
				val2.left = Math.max(array);
			}
			double? top = val3.top;
			if (top.HasValue)
			{
				double?[] array2 = new double?[dp.a(2)];
				array2[dp.a(0)] = dvRectangle.top + dvRectangle.height * val3.top;
				array2[dp.a(1)] = val.top;
				val2.top = Math.max(array2);
			}
			// A legend past the plot area's right edge is shifted back. For example, with the plot
			// area's right edge at 950, left 900 and width 120 make the right edge 1020, so left
			// becomes 830.
			if (val2.right > val.right)
			{
				val2.left -= val2.right - val.right;
			}
			if (val2.bottom > val.bottom)
			{
				val2.top -= val2.bottom - val.bottom;
			}
			// The final size is recorded on the context before the base lays out the legend.
			context._originalLegendSize = DrawingFactory.buildSize(val2.width, val2.height);
			base._layout(render, val2, context);
		}
	}
}
