/*
 * Holds the built-in label-layout injectors for reference lines and applies them to a reference
 * line overlay item. A shared default collection is created on first request and holds just the
 * default injector. injectReferenceLineLabelLayout asks the base class which injectors match the
 * given options and plugin collection, then calls each one on the owner in turn, passing the same
 * options along.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _BuildInReferenceLineLabelLayoutInjectorCollection: _BuildInObjectCollection<IReferenceLineLabelLayoutInjector> {
        private static _BuildInReferenceLineLabelLayoutInjectorCollection _defaultBuildInReferenceLineLabelLayoutInjectors;
        public const string _pluginType = "ReferenceLineLabelLayout";

        /// <summary>
        /// Synchronized on a static method locks on the type. The null check and the creation
        /// therefore run under one lock, so concurrent first callers get a single instance and
        /// every later call returns that same object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static  _BuildInReferenceLineLabelLayoutInjectorCollection defaultBuildInReferenceLineLabelLayoutInjectors() {
            if (_BuildInReferenceLineLabelLayoutInjectorCollection._defaultBuildInReferenceLineLabelLayoutInjectors == null) {
                _BuildInReferenceLineLabelLayoutInjectorCollection._defaultBuildInReferenceLineLabelLayoutInjectors = new _BuildInReferenceLineLabelLayoutInjectorCollection(new System.Collections.Generic.List<IReferenceLineLabelLayoutInjector>() {_DefaultReferenceLineLabelLayoutInjector.defaultInReferenceLineLabelLayoutInjector}, "");
            }
            return _BuildInReferenceLineLabelLayoutInjectorCollection._defaultBuildInReferenceLineLabelLayoutInjectors;
        }
        public _BuildInReferenceLineLabelLayoutInjectorCollection(System.Collections.Generic.List<IReferenceLineLabelLayoutInjector> objects, string type): base(objects, type) {
        }
        /// <summary>
        /// Maps a generic plugin onto this collection's element type. Plugins that do not implement
        /// the injector interface come back as null.
        /// </summary>
        protected override IReferenceLineLabelLayoutInjector _convert(IPlugin plugin) {
            if (plugin is IReferenceLineLabelLayoutInjector) {
                return plugin as IReferenceLineLabelLayoutInjector;
            }
            return null;
        }
        public void injectReferenceLineLabelLayout(IReferenceLineCartesianOverlayItemView owner, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> options, PluginCollection pluginCollection = null) {
            // The base class resolves options and plugins into result entries, and each entry
            // carries its injector in its item field.
            var result = _objects(options, pluginCollection);
            foreach (var info in result) {
                info.item.inject(owner, options);
            }
        }
    }
}
