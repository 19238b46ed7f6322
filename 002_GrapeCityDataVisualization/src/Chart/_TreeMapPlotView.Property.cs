/*
 * Exposes the treemap plot's definition, its root point view and the two policies chosen at
 * construction; the point-space policy is returned as resolved, with no default substituted.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapPlotView<TOwnerView>
    {
        public ITreeMapPlotDefinition _getTreeMapPlotDefinition()
        {
            return _definition;
        }

        public ITreeMapPointView _getRootTreeMapPointView()
        {
            return _rootPointView;
        }

        public IPointSpacePolicy _getPointSpacePolicy()
        {
            return _pointSpacePolicy;
        }

        public IPointVisibilityPolicy _getPointVisibilityPolicy()
        {
            // Never null, because the constructor falls back to the default treemap visibility
            // policy.
            return _pointVisibilityPolicy;
        }
    }
}
