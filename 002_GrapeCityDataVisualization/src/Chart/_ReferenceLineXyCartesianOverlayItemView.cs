/*
 * Builds the geometry of a straight reference line that spans the plot across the axis opposite
 * its value. The value is mapped through one axis's scale model, and the other axis's scaled
 * maximum and minimum give the two ends, so the result is a two-point polyline stored in ___xs,
 * ___ys and ___shape for drawing and hit testing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ReferenceLineXyCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView> where TOption : class, IReferenceLineOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
	{
		public _ReferenceLineXyCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
			: base(overlayView, overlayGroupView, slice)
		{
		}

		protected override void _layoutContent(IRender render, IRenderContext context)
		{
			// The lists are recreated on every layout; if any of the three scaled values is
			// missing they stay empty and the shape has no points.
			___xs = new List<double>();
			___ys = new List<double>();
			double? value = _value();
			ICartesianGroupView iCartesianGroupView = _overlayGroupView._getCartesianGroupView();
			IReferenceLineOverlayOption referenceLineOverlayOption = base._getOption();
			IAxisView iAxisView = iCartesianGroupView._horizontalAxisView();
			IAxisView iAxisView2 = iCartesianGroupView._verticalAxisView();
			// Example: an X-axis option with unswapped axes gives xor(false, true) = true, so the
			// line is vertical at the value's horizontal position and runs from the vertical axis
			// maximum to its minimum; with swapped axes the same option gives a horizontal line.
			if (_xor(_isSwapedAxes(), referenceLineOverlayOption.axis == AxisType.X))
			{
				double? maximum = iAxisView2._scaleModel._value(iAxisView2._scaleModel._maximum);
				double? minimum = iAxisView2._scaleModel._value(iAxisView2._scaleModel._minimum);
				double? position = iAxisView._scaleModel._value(value);
				if (maximum.HasValue && minimum.HasValue && position.HasValue)
				{
					_Utility._assignValueToArray(___ys, 0, maximum.Value, 2);
					_Utility._assignValueToArray(___ys, 1, minimum.Value, 2);
					_Utility._assignValueToArray(___xs, 0, position.Value, 2);
					_Utility._assignValueToArray(___xs, 1, position.Value, 2);
				}
			}
			else
			{
				double? maximum = iAxisView._scaleModel._value(iAxisView._scaleModel._maximum);
				double? minimum = iAxisView._scaleModel._value(iAxisView._scaleModel._minimum);
				double? position = iAxisView2._scaleModel._value(value);
				if (maximum.HasValue && minimum.HasValue && position.HasValue)
				{
					_Utility._assignValueToArray(___xs, 0, maximum.Value, 2);
					_Utility._assignValueToArray(___xs, 1, minimum.Value, 2);
					_Utility._assignValueToArray(___ys, 0, position.Value, 2);
					_Utility._assignValueToArray(___ys, 1, position.Value, 2);
				}
			}
			// Points pair ___xs and ___ys by index, and the shape's stroke width comes from the
			// same layered style used for drawing.
			List<IPoint> points = TypeScript.ArrayExtension.map(___xs, (double x, int index) => DrawingFactory.buildPoint(x, TypeScript.ArrayExtension.get(___ys, index)));
			___shape = new _PolylineShape(points, getStrokeWidth());
		}
	}
}
