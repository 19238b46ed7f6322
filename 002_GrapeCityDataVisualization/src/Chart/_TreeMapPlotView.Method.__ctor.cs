/*
 * Sets up the treemap plot view. At construction it resolves a point-space policy and a
 * point-visibility policy from the plot's plugins, and falls back to a default treemap visibility
 * policy when none is built. It also creates the root point view of the hierarchy, hashes the base
 * identity content and lazily builds a default text style.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapPlotView<TOwnerView>
    {
        private readonly IPointSpacePolicy _pointSpacePolicy;
        private readonly IPointVisibilityPolicy _pointVisibilityPolicy;
        private IStyle _defaultTextStyle;

        public _TreeMapPlotView(TOwnerView ownerView, ITreeMapPlotDefinition definition, IHierarchicalPlotData plotData) : base(ownerView, definition, plotData)
        {
            // No fallback is substituted here if the builder returns null, unlike the visibility
            // policy below.
            _pointSpacePolicy = _BuildInPointSpacePolicyBuilderCollection._buildInPointSpacePolicyBuilders()._pointSpacePolicy(this, definition._plotConfigOption.plugins, definition._pluginCollection);
            _pointVisibilityPolicy = _createPointVisibilityPolicy(definition);
        }

        protected override string _createIdentityContent()
        {
            var content = base._createIdentityContent();
            // The identity is a hash of the base content, not the content itself.
            return _Utility._hashCode("" + content);
        }

        protected override ITreeMapPointView _createRootPointView(IBaseHierarchicalPointData dataModel)
        {
            // The root point view is created with no parent point view, hence null.
            return new _TreeMapPointView<_TreeMapPlotView<TOwnerView>>(this, null, dataModel);
        }

        protected IStyle _defaultStyle()
        {
            if (_defaultTextStyle == null)
            {
                // Built once and reused on every _draw call as the first style applied.
                _defaultTextStyle = _StyleUtility._buildTextStyle(null, default(FontStyle?), "", "");
            }
            return _defaultTextStyle;
        }

        private IPointVisibilityPolicy _createPointVisibilityPolicy(IPlotDefinition definition)
        {
            var policy = _BuildInPointVisibilityPolicyBuilderCollection._buildInPointVisibilityPolicyBuilders().pointVisibilityPolicy(this, definition._plotConfigOption.plugins, definition._pluginCollection);
            // Without a plugin-built policy, the default treemap policy is used, so
            // _pointVisibilityPolicy is never null after construction.
            if (policy == null)
            {
                return new _DefaultTreeMapPointVisibilityPolicy();
            }
            return policy;
        }
    }
}
