/*
 * Iterates over lists and calls a callback for each item. Context objects carry a cancel flag and
 * an index through the walk, along with one result slot per kind of query: containment, hit test
 * or rectangle. The context-aware helpers check _cancel before each item. A callback that sets it
 * lets the current item finish but stops all later ones.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ContainTraverseContext : _TraverseContext, IContainTraverseContext, ITraverseContext
	{
		/// <summary>
		/// Starts false, so a walk that never sets it reports no containment.
		/// </summary>
		private bool _containedField = false;

		public bool _contained
		{
			get
			{
				return _containedField;
			}
			set
			{
				_containedField = value;
			}
		}
	}
	public class _HitTestTraverseContext : _TraverseContext, IHitTestTraverseContext, ITraverseContext
	{
		private IHitTestResult _result;

		public IHitTestResult _hitTestResult
		{
			get
			{
				return _result;
			}
			set
			{
				_result = value;
			}
		}
	}
	public class _TraverseContextForRectangle : _TraverseContext, ITraverseContextForRectangle, ITraverseContext
	{
		private IRectangle _rectangleField;

		public IRectangle _rectangle
		{
			get
			{
				return _rectangleField;
			}
			set
			{
				_rectangleField = value;
			}
		}

		/// <summary>
		/// The rectangle stays readable and writable through _rectangle after construction.
		/// </summary>
		public _TraverseContextForRectangle(IRectangle rectangle)
		{
			_rectangle = rectangle;
		}
	}
	public class _TraverseContext : ITraverseContext
	{
		private bool _cancel_field = false;

		/// <summary>
		/// Starts at 0. None of the helpers here write it; the indexed helper passes its loop
		/// counter as a separate argument.
		/// </summary>
		private int _index_field = 0;

		public bool _cancel
		{
			get
			{
				return _cancel_field;
			}
			set
			{
				_cancel_field = value;
			}
		}

		public int _index
		{
			get
			{
				return _index_field;
			}
			set
			{
				_index_field = value;
			}
		}
	}
	public class _TraverseUtility
	{
		public static void _traverseArray<TItem, TArrayElement>(ITraverseCallback<TItem> callback, List<TArrayElement> items, bool reverse = false) where TArrayElement : TItem
		{
			using List<TArrayElement>.Enumerator enumerator = ((!reverse) ? items : items.slice().reverse()).GetEnumerator();
			while (enumerator.MoveNext())
			{
				TArrayElement current = enumerator.Current;
				callback((TItem)(object)current);
			}
		}

		public static void _traverseArrayWithTraverseContext<TItem, TArrayElement, TContext>(ITraverseCallbackWithContext<TItem, TContext> callback, List<TArrayElement> items, TContext context, bool reverse = false) where TArrayElement : TItem where TContext : ITraverseContext
		{
			using List<TArrayElement>.Enumerator enumerator = ((!reverse) ? items : items.slice().reverse()).GetEnumerator();
			while (enumerator.MoveNext())
			{
				TArrayElement current = enumerator.Current;
				// A null context never cancels, so every item is visited.
				if ((object)context != null && context._cancel)
				{
					break;
				}
				callback((TItem)(object)current, context);
			}
		}

		/// <summary>
		/// Unlike the List overloads, this takes an IReadOnlyList and offers no reverse option.
		/// </summary>
		public static void _traverseReadonlyArrayWithTraverseContext<TItem, TArrayElement, TContext>(ITraverseCallbackWithContext<TItem, TContext> callback, IReadOnlyList<TArrayElement> items, TContext context) where TArrayElement : TItem where TContext : ITraverseContext
		{
			using IEnumerator<TArrayElement> enumerator = items.GetEnumerator();
			while (enumerator.MoveNext())
			{
				TArrayElement current = enumerator.Current;
				if ((object)context != null && context._cancel)
				{
					break;
				}
				callback((TItem)(object)current, context);
			}
		}

		public static void _traverseArrayWithTraverseContextAndIndex<TItem, TArrayElement, TContext>(ITraverseCallbackWithContextAndIndex<TItem, TContext> callback, List<TArrayElement> items, TContext context) where TArrayElement : TItem where TContext : ITraverseContext
		{
			// Count is read once before the loop. Example: with three items, if the callback sets
			// _cancel at i = 1, the check before i = 2 breaks out and the third item is skipped.
			int count = items.Count;
			for (int i = 0; i < count; i++)
			{
				if ((object)context != null && context._cancel)
				{
					break;
				}
				callback((TItem)(object)items.get(i), i, context);
			}
		}
	}
}
