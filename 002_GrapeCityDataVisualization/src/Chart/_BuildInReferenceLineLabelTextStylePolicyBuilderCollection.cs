/*
 * Holds the reference line label text style policy builders and picks the text style policy for a
 * label. A single shared default collection is created lazily and kept in a static field.
 * `_convert` filters plugins down to builders, and `_referenceLineLabelTextStylePolicy` asks each
 * builder in turn for a policy. When no builder supplies one, it falls back to
 * `_DefaultReferenceLineLabelTextStylePolicy`.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// 内置的参考线标签文本样式构造器集合
    /// </summary>
    public class _BuildInReferenceLineLabelTextStylePolicyBuilderCollection : _BuildInObjectCollection<IReferenceLineLabelTextStylePolicyBuilder>
    {
        /// <summary>
        /// Backing field for the shared default collection; it stays null until the first call to
        /// `_defaultBuildInReferenceLineLabelTextStylePolicyBuilders` and is reused after that.
        /// </summary>
        private static _BuildInReferenceLineLabelTextStylePolicyBuilderCollection _defaultBuildInReferenceLineLabelTextStylePolicyBuilders_;

        /// <summary>
        /// Plugin type name for this collection; the default instance is constructed with the same
        /// string literal.
        /// </summary>
        public const string _pluginType = "ReferenceLineLabelTextStylePolicyBuilder";

        /// <summary>
        /// 获取默认的参考线标签文本样式构造器集合
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInReferenceLineLabelTextStylePolicyBuilderCollection _defaultBuildInReferenceLineLabelTextStylePolicyBuilders()
        {
            // `MethodImplOptions.Synchronized` on a static method locks on the type, so concurrent
            // first callers cannot each create their own instance.
            if (_BuildInReferenceLineLabelTextStylePolicyBuilderCollection._defaultBuildInReferenceLineLabelTextStylePolicyBuilders_ == null)
            {
                // The default collection starts with an empty built-in list, so any builders it
                // yields come from what the base class draws from plugins.
                _BuildInReferenceLineLabelTextStylePolicyBuilderCollection._defaultBuildInReferenceLineLabelTextStylePolicyBuilders_ = new _BuildInReferenceLineLabelTextStylePolicyBuilderCollection(new List<IReferenceLineLabelTextStylePolicyBuilder>(), "ReferenceLineLabelTextStylePolicyBuilder");
            }

            return _BuildInReferenceLineLabelTextStylePolicyBuilderCollection._defaultBuildInReferenceLineLabelTextStylePolicyBuilders_;
        }

        /// <summary>
        /// 内置的参考线标签文本样式构造器集合
        /// </summary>
        public _BuildInReferenceLineLabelTextStylePolicyBuilderCollection(System.Collections.Generic.List<IReferenceLineLabelTextStylePolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Only plugins that implement `IReferenceLineLabelTextStylePolicyBuilder` are accepted;
        /// any other plugin maps to null.
        /// </summary>
        protected override IReferenceLineLabelTextStylePolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IReferenceLineLabelTextStylePolicyBuilder referenceLineLabelTextStylePolicyBuilder)
            {
                return referenceLineLabelTextStylePolicyBuilder;
            }

            return null;
        }

        /// <summary>
        /// Walks the builders from `_objects` in the order they are enumerated and returns the
        /// first non-null policy, so an earlier builder takes precedence over later ones.
        /// </summary>
        public IReferenceLineLabelTextStylePolicy _referenceLineLabelTextStylePolicy(System.Collections.Generic.List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            var iterator = this._objects(pluginOptions, pluginCollection).GetEnumerator();
            while (iterator.MoveNext())
            {
                var config         = iterator.Current;
                var iteratorValue = config.item;
                // A builder returning null means it declines, and the loop moves on to the next
                // builder.
                var referenceLineLabelTextStylePolicy = iteratorValue._buildReferenceLineLabelTextStylePolicy();
                if (referenceLineLabelTextStylePolicy != null)
                {
                    return referenceLineLabelTextStylePolicy;
                }
            }

            // Reached when there are no builders or every builder returned null.
            return _DefaultReferenceLineLabelTextStylePolicy._defaultReferenceLineLabelTextStylePolicy;
        }
    }
}
