/*
 * Helpers that walk a list and call a callback for each item with a shared context, stopping once
 * the context's _cancel flag is set. The flag is checked before each call. A callback that cancels
 * on item b of [a, b, c] still finishes b, and c is skipped.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
    public class _TraverseUtility {
        public static void _traverseArrayWithTraverseContext<TItem, TArrayElement, TContext>(
            ITraverseCallbackWithContext<TItem, TContext> callback,
            List<TArrayElement> items,
            TContext context,
             bool reverse = false)
            where TArrayElement : TItem
            where TContext : ITraverseContext {

            // When reverse is true, items are visited last to first.
            IEnumerable<TArrayElement> traverseItems = reverse ? items.slice().reverse() : items;
            foreach (var item in traverseItems) {
                // A null context never cancels the loop and is passed to the callback as null.
                if (context != null && context._cancel) {
                    return;
                }
                callback(item, context);
            }
        }
        public static void _traverseArrayWithTraverseContextAndIndex<TItem, TArrayElement, TContext>(
            ITraverseCallbackWithContextAndIndex<TItem, TContext> callback,
            List<TArrayElement> items,
            TContext context)
            where TArrayElement : TItem
            where TContext : ITraverseContext {

            // The length is read once before the loop, so callbacks must not remove items, or
            // items[i] will run past the end.
            var length = items.Count;

            for (var i = 0; i < length; i++) {
                if (context != null && context._cancel) {
                    return;
                }
                callback(items[i], context, i);
            }
        }
    }
}
