/*
 * Bundles a value encoding definition, an optional detail encoding definition (may be null), a
 * list of Cartesian series views and a group view into one object. The constructor stores all four
 * as given, and each stays settable afterwards.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{

    internal class _CartesianSeriesViewsGroup
    {
        public _CartesianSeriesViewsGroup(IValueEncodingDefinition valueDefinition, ISingleFieldDetailEncodingDefinition? detailDefinition, List<ICartesianSeriesView> seriesViews, ICartesianGroupView groupView)
        {
            this.valueDefinition = valueDefinition;
            this.detailDefinition = detailDefinition;
            this.seriesViews = seriesViews;
            this.groupView = groupView;
        }

        public IValueEncodingDefinition valueDefinition { get; set; }

        public ISingleFieldDetailEncodingDefinition? detailDefinition { get; set; }

        public List<ICartesianSeriesView> seriesViews { get; set; }

        public ICartesianGroupView groupView { get; set; }
    }
}
