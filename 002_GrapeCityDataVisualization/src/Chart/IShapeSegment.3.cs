/*
 * Holds a pair of neighbouring point views, previous and next, that are fixed at construction. Two
 * segments are equal only when both references match, because interface-typed operands are
 * compared by reference.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{

	public class _ShapeSegment : IShapeSegment
	{
		private ICartesianPointView _prevField;

		private ICartesianPointView _nextField;

		public ICartesianPointView _prev
		{
			get => _prevField;
			private set => _prevField = value;
		}

		public ICartesianPointView _next
		{
			get => _nextField;
			private set => _nextField = value;
		}

		public _ShapeSegment(ICartesianPointView prev, ICartesianPointView next)
		{
			_prev = prev;
			_next = next;
		}

		public bool equalsWith(IShapeSegment other)
		{
			if (other == null)
				return false;
			if (_prev != other._prev)
				return false;
			if (_next != other._next)
				return false;
			return true;
		}
	}
}
