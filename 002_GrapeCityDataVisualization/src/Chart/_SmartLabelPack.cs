/*
 * Wraps a data label frame so a layout routine can move a snapshot of it before changing the label
 * itself. init takes a clone of the label's rectangle shape and its bounding rectangle, and resets
 * the accumulated offset and the velocity to zero. translate moves that box and shape and adds to
 * the offset, and update then applies the total offset to the label and takes a fresh snapshot.
 * The hidden property reads and writes the label's overlap flag.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _SmartLabelPack
	{
		private _BELROVANDataLabelFrame _label;

		/// <summary>
		/// Running total of moves since the last init: index 0 is x, index 1 is y.
		/// </summary>
		private List<double> _offset;

		private _RectangleShape _shape;

		private IRectangle _box;

		private IVector2d _velocity;

		private bool _visible;

		public _BELROVANDataLabelFrame label
		{
			get
			{
				return _label;
			}
			set
			{
				_label = value;
			}
		}

		public IVector2d velocity
		{
			get
			{
				return _velocity;
			}
			set
			{
				_velocity = value;
			}
		}

		public bool visible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible = value;
			}
		}

		public _SmartLabelPack(_BELROVANDataLabelFrame label)
		{
			visible = true;
			this.label = label;
			init();
		}

		public bool hidden
		{
			get
			{
				// A null overlap reads as not hidden.
				bool? overlap = label._getOverlap();
				if (overlap.HasValue)
				{
					return overlap.Value;
				}
				return false;
			}
			set
			{
				label._setOverlap(new bool?(value));
			}
		}

		public void init()
		{
			_RectangleShape rectangleShape = label._rectangleShape();
			if (rectangleShape != null)
			{
				_shape = (object)rectangleShape.clone() as _RectangleShape;
			}
			else
			{
				_shape = null;
			}
			_box = label._getBoundingRectangle();
			_offset = new List<double> { 0.0, 0.0 };
			velocity = _Vector2dFactory._buildVector(0.0, 0.0);
		}

		public IRectangle box()
		{
			return _box;
		}

		public _RectangleShape shape()
		{
			return _shape;
		}

		public IPoint position()
		{
			// Null when the label gave no bounding rectangle.
			if (_box != null)
			{
				return _box.center;
			}
			return null;
		}

		public IPoint lineStart()
		{
			return label._lineStart();
		}

		public void translate(double dx, double dy)
		{
			// Example: translate(3, -2) twice leaves the offset at [6, -4], which update applies
			// in one call.
			ArrayExtension.@set<double>(_offset, 0, ArrayExtension.@get<double>(_offset, 0) + dx);
			ArrayExtension.@set<double>(_offset, 1, ArrayExtension.@get<double>(_offset, 1) + dy);
			if (_box != null)
			{
				_box.left += dx;
				_box.top += dy;
			}
			if (_shape != null)
			{
				_shape._translate(dx, dy);
			}
		}

		public void update()
		{
			// Skips the label call when the net move is zero.
			if (ArrayExtension.@get<double>(_offset, 0) != 0.0 || ArrayExtension.@get<double>(_offset, 1) != 0.0)
			{
				label._translate(ArrayExtension.@get<double>(_offset, 0), ArrayExtension.@get<double>(_offset, 1));
			}
			// Re-snapshots the label, which also zeroes the offset so it is not applied twice.
			init();
		}
	}
}
