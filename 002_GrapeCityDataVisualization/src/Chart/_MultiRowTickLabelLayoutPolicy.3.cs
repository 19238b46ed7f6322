/*
 * Lays out tick labels in several stacked rows, but only on axes with a category dimension that
 * binds more than one data field; other axes fall back to the default policy. Each method sends
 * label i to row i % row. _calculateMaxLabelSize and _measure size every row with the base class.
 * Their results are the widest row and the sum of row heights, and _measure also grows each row to
 * its rotated bounding box. _layout measures each label, then places each row against the near or
 * far edge of the rectangle. It moves the working rectangle by that row's height before the next
 * row. A row count of 0 gives a zero size and no layout.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _MultiRowTickLabelLayoutPolicy : _DefaultTickLabelLayoutPolicy
	{
		/// <summary>
		/// Number of label rows; 0 suppresses the labels on target axes.
		/// </summary>
		private readonly int row;

		public _MultiRowTickLabelLayoutPolicy(int row)
		{
			this.row = row;
		}

		public override ISize _calculateMaxLabelSize(
			IAxisView axis,
			List<IAxisTickLabelView /* | null*/> labels,
			IAxisLabelLayoutPolicy axisLabelLayoutPolicy,
			IRender render,
			ISize suggestedSize)
		{
			if (!this._isTargetAxis(axis))
			{
				return base._calculateMaxLabelSize(axis, labels, axisLabelLayoutPolicy, render, suggestedSize);
			}

			// Besides giving an empty size, this guard keeps the i % this.row below from dividing
			// by zero.
			if (this.row == 0)
			{
				return DrawingFactory.buildSize(0, 0);
			}

			var rowLabels = new _Map<int /* row */, List<IAxisTickLabelView>>();
			for (var i = 0; i < this.row; i++)
			{
				var rowLabel = new List<IAxisTickLabelView>();
				rowLabels._set(i, rowLabel);
			}

			// Round-robin split: with 2 rows and 5 labels, row 0 gets labels 0, 2, 4 and row 1
			// gets 1, 3.
			for (var i = 0; i < labels.Count; i++)
			{
				var rowLabel = rowLabels._get(i % this.row);
				rowLabel.push(labels[i]);
			}

			var rv = DrawingFactory.buildSize(0, 0);

			// Rows stack vertically. Rows measuring 30x12 and 40x14 give 40 wide and 26 high.
			for (var i = 0; i < this.row; i++)
			{
				var size = base._calculateMaxLabelSize(axis, rowLabels._get(i), axisLabelLayoutPolicy, render, suggestedSize);
				if (size.width > rv.width)
				{
					rv.width = size.width;
				}

				rv.height += size.height;
			}

			return rv;
		}

		public override ISize _measure(
			IAxisView axis,
			List<IAxisTickLabelView /* | null*/> labels,
			IAxisLabelLayoutPolicy axisLabelLayoutPolicy,
			IRender render,
			ISize suggestedSize)
		{
			if (!this._isTargetAxis(axis))
			{
				return base._measure(axis, labels, axisLabelLayoutPolicy, render, suggestedSize);
			}

			if (this.row == 0)
			{
				return DrawingFactory.buildSize(0, 0);
			}

			// Paired with restoreTransform below, so the label style applied here stays within
			// this measurement.
			render.beginTransform();

			_OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.labelStyle);

			var rowLabels = new _Map<int /* row */, List<IAxisTickLabelView>>();
			for (var i = 0; i < this.row; i++)
			{
				var rowLabel = new List<IAxisTickLabelView>();
				rowLabels._set(i, rowLabel);
			}

			for (var i = 0; i < labels.Count; i++)
			{
				var rowLabel = rowLabels._get(i % this.row);
				rowLabel.push(labels[i]);
			}

			var rv = DrawingFactory.buildSize(0, 0);

			for (var i = 0; i < this.row; i++)
			{
				var size = base._calculateMaxLabelSize(axis, rowLabels._get(i), axisLabelLayoutPolicy, render, suggestedSize);

				var angle = axis._getCorrectAngle();
				var angleNum = (double)angle;
				var width = size.width;
				var height = size.height;

				// Bounding box of the rotated row. At 90 degrees a 40x12 row becomes 12 wide and
				// 40 high, while 0 keeps the size as measured.
				if (angleNum != 0)
				{
					var angleRadian = angleNum * Math.PI / 180;
					height = size.width * Math.abs(Math.sin(angleRadian)) + size.height * Math.abs(Math.cos(angleRadian));
					width = size.width * Math.abs(Math.cos(angleRadian)) + size.height * Math.abs(Math.sin(angleRadian));
				}

				rv.width = Math.max(rv.width, width);
				rv.height += height;
			}

			render.restoreTransform();

			return rv;
		}

		public override void _layout(
			IAxisView axis,
			List<IAxisTickLabelView /* | null*/> labels,
			IAxisLabelLayoutPolicy axisLabelLayoutPolicy,
			IRender render,
			IRectangle rectangle,
			IRenderContext context)
		{
			if (!this._isTargetAxis(axis))
			{
				base._layout(axis, labels, axisLabelLayoutPolicy, render, rectangle, context);
				return;
			}

			if (this.row == 0)
			{
				return;
			}

			render.beginTransform();

			// Label style is applied after the general text style, so its settings take
			// precedence.
			_OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.textStyle);
			_OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.labelStyle);

			var rowLabels = new _Map<int /* row */, List<IAxisTickLabelView>>();
			for (var i = 0; i < this.row; i++)
			{
				var rowLabel = new List<IAxisTickLabelView>();
				rowLabels._set(i, rowLabel);
			}

			for (var i = 0; i < labels.Count; i++)
			{
				var rowLabel = rowLabels._get(i % this.row);
				rowLabel.push(labels[i]);
			}

			var angle = axis._getCorrectAngle();
			// A missing angle is treated as unrotated.
			var angleNum = angle != null ? (double)angle : 0;
			var angleRadian = _Utility._degreeToRadian(angleNum);

			var axisPadding = this._getPadding(axis);
			var isAxisNear = this._isNear(axis);

			// The per-row advance below changes labelRect; rectangle itself is not modified in
			// this method.
			var labelRect = rectangle.clone();

			for (var rowIndex = 0; rowIndex < this.row; rowIndex++)
			{
				var rowLabel = rowLabels._get(rowIndex);
				var threshold = 0.0;
				var maxWidth = 0.0;

				foreach (var label in rowLabel)
				{
					// Labels positioned Inside are not measured, so threshold and maxWidth stay 0
					// and the row adds no offset.
					if (axis._labels() != AxisPosition.Inside)
					{
						label._setAutoOverflow(axis._autoOverflow);
						var result = this._labelsOverflowSize(axis, axisLabelLayoutPolicy, render, labelRect.size, label, rowLabel.Count, angleNum);
						label._measure(render, result);

						var size = label._textView()._getMeasureInfo()._size;
						threshold = Math.max(size.height, threshold);
						maxWidth = Math.max(size.width, maxWidth);
					}
				}

				// 1行分の高さ
				var offset = maxWidth * Math.sin(Math.abs(angleRadian)) + threshold * Math.cos(Math.abs(angleRadian));

				foreach (var label in rowLabel)
				{
					// Inside labels are placed with an empty size.
					var size = axis._labels() != AxisPosition.Inside ? label._textView()._getMeasureInfo()._size : DrawingFactory.buildSize(0, 0);
					var tick = label.tick;
					var value = axis._scaleModel._value(tick);
					// A tick without a usable scale position is hidden rather than placed.
					if (value == null || Functions.isNaN(value))
					{
						label._visible = false;
						continue;
					}

					// The x coordinate comes from the scale value; y is set below from the axis
					// side.
					var p = DrawingFactory.buildPoint(value.Value, 0);

					// Near axes anchor each label's top to the current row's top edge, and far
					// axes anchor its bottom to the bottom edge, both inset by the axis padding.
					if (isAxisNear)
					{
						p.y = labelRect.top + axisPadding.top;
						label._setRotatedRectangle(_RectangleShape._fromTopConnectingPoint(p, size, angleRadian));
						label._setTextAngle(angleNum);
						// The rotated rectangle is built with the angle in radians, while this
						// layout call receives it in degrees.
						label._layout(render, _fromTopConnectingPoint(p, size, angleNum), context);
						label._setTextLocation(p);
					}
					else
					{
						p.y = labelRect.bottom - axisPadding.bottom;
						label._setRotatedRectangle(_RectangleShape._fromBottomConnectingPoint(p, size, angleRadian));
						label._setTextAngle(angleNum);
						label._layout(render, _fromBottomConnectingPoint(p, size, angleNum), context);
						label._setTextLocation(p);
					}
				}

				// On near axes the top moves down by the row height. Shrinking the height on both
				// sides moves a far axis's bottom edge up, if bottom is top plus height. For
				// example, with offset 15, top 100 and height 50, a near axis becomes top 115 and
				// height 35.
				if (isAxisNear)
				{
					labelRect.top += offset;
				}

				labelRect.height -= offset;
			}

			render.restoreTransform();
		}

		/// <summary>
		/// True when any dimension has a category encoding and more than one data field definition;
		/// dimensions without a definition are skipped.
		/// </summary>
		private bool _isTargetAxis(IAxisView axis)
		{
			foreach (var dim in axis._getDimensions())
			{
				var ddef = dim._getDefinition();
				if (ddef != null)
				{
					var edef = ddef._getEncodingDefinition();
					if (edef != null && edef is ICategoryEncodingDefinition && ddef._getDataFieldDefinitions().Length > 1)
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
