/*
 * A delegate that builds a layout view from an owning layout list view and a layout definition of
 * a specific reference type.
 */
using System;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public delegate ILayoutView ILayoutViewBuilderCallback<TDefinition>(
        ILayoutListView ownerView,
        TDefinition definition) where TDefinition : class, ILayoutDefinition;
}
