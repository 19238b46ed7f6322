/*
 * A tick label on a line axis that stores its tick position. On ordinal scales it looks up the
 * dimension value at that tick: a total value uses its total label, any other value uses the
 * template text when that is not null, and otherwise the stored label stays. When a clipping
 * region is set, drawing runs inside a clipped group.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineAxisLabelView : _CartesianAxisLabelView, ILineAxisLabelView
	{
		private IRegion _clipping;
		public double tick { get; private set; }

		public override string label
		{
			get
			{
				var axisView = _getAxisView();
				if (axisView._getScaleType() == ValueScaleType.Ordinal)
				{
					var dimensionValue = _getDimensionValueByTick(tick, axisView);
					if (dimensionValue != null)
					{
						if (dimensionValue is ITotalDimensionValue)
						{
							_label = ((ITotalDimensionValue)dimensionValue)._getTotalLabel();
						}
						else
						{
							var content = _getLabelFromTemplate();
							if(content != null)
							{
								_label = content;
							}
						}
					}
				}

				return _label;
			}
		}

		public _LineAxisLabelView(IAxisView axisView, string label, double tick, DataValueType value, 
			List<DataValueType> keys, List<string> wordSeparators = null)
			: base(axisView, label, value, keys, wordSeparators)
		{
			this.tick = tick;
		}

		protected override String _createIdentityContent()
		{
			var keys = this._keys.join("");
			// Reading label runs the getter above, which can update _label first, so the identity
			// reflects the label text at the moment this is computed.
			return _Utility._hashCode(keys + value + label);
		}

		public void _setClipping(IRegion clipping)
		{
			_clipping = clipping;
		}

		private void _drawContent(IRender render, IRenderContext context)
		{
			base._drawView(render, context);
		}

		protected override void _drawView(IRender render, IRenderContext context)
		{
			if(_clipping != null)
				render.drawGroup(null, _clipping, null, (r) => _drawContent(r, context));
			else
				_drawContent(render, context);
		}
	}
}
