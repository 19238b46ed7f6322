/*
 * Deep-copies and compares path-with-style options. Cloning uses the object's own clone method
 * when it has one; otherwise it rebuilds a _PathWithStyleOption from its fields. Equality checks
 * identity, then content, then the style through the style comparer.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options {
    internal class _PathWithStyleOptionCloneMaker : ICloneMaker<IPathWithStyleOption> {
        public static readonly _PathWithStyleOptionCloneMaker _pathWithStyleOptionCloneMaker = new _PathWithStyleOptionCloneMaker();
        public IPathWithStyleOption _cloneOf(IPathWithStyleOption a) {
            if ((a as ICloneable<IPathWithStyleOption>) != null)
            {
                return (a as ICloneable<IPathWithStyleOption>).clone();
            }
            // The strict mode is carried over only when the source implements IOptionStrictMode;
            // otherwise null is passed.
            var option = new _PathWithStyleOption(null, a is IOptionStrictMode ? (a as IOptionStrictMode)._strictMode : null);
            option._setOption(a.option());
            // The style is cloned rather than shared, so later edits to the copy's style do not
            // reach the source; content is assigned as is.
            option.style = a.style == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(a.style);
            option.content = a.content;
            return option;
        }
    }
}
namespace GrapeCity.DataVisualization.Options {
    internal class _PathWithStyleOptionEqualityComparer : Chart.IEqualityComparer<IPathWithStyleOption> {
        public static readonly _PathWithStyleOptionEqualityComparer _pathWithStyleOptionEqualityComparer = new _PathWithStyleOptionEqualityComparer();
        /// <summary>
        /// This field is declared after the element comparer because static fields initialize in
        /// textual order, so the element comparer is already set when it is passed here.
        /// </summary>
        public static readonly _ArrayEqualityComparer<IPathWithStyleOption> _pathWithStyleOptionArrayEqualityComparer = new _ArrayEqualityComparer<IPathWithStyleOption>(_pathWithStyleOptionEqualityComparer);
        public bool _equalsWith(IPathWithStyleOption a, IPathWithStyleOption b) {
            if ((object)a == (object)b)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            // Content is compared with == before the style, and a mismatch returns false without
            // checking the styles.
            if (a.content == b.content) {
                return _StyleOptionEqualityComparer._defaultEqualityComparer._equalsWith(a.style, b.style);
            }
            return false;
        }
    }
}
