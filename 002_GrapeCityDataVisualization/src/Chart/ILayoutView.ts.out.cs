// Copies kept out of the build, moved unchanged from ILayoutView.ts.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public delegate ILayoutView ILayoutViewBuilderCallback<TDefinition>(ILayoutListView ownerView, TDefinition definition) where TDefinition : ILayoutDefinition;
}
