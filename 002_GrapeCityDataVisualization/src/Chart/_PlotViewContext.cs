/*
 * Carries a plot definition, its index and a legend item list together as one value; the setters
 * are private, so the three references stay as the constructor set them.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _PlotViewContext
    {
        IPlotDefinition _plotDefinition;
        int _plotDefinitionIndex;
        List<ILegendItemView> _legendItemList;

        public _PlotViewContext(IPlotDefinition plotDefinition, int plotDefinitionIndex, List<ILegendItemView> legendItemList)
        {
            _plotDefinition = plotDefinition;
            _plotDefinitionIndex = plotDefinitionIndex;
            // The list is stored by reference, so changes the caller makes to it show through
            // _legendItemViewList.
            _legendItemList = legendItemList;
        }

        public IPlotDefinition _plotDefination
        {
            get { return _plotDefinition; }
            private set { _plotDefinition = value; }
        }

        public int _plotDefinitionIndex0
        {
            get { return _plotDefinitionIndex; }
            private set { _plotDefinitionIndex = value; }
        }

        public List<ILegendItemView> _legendItemViewList
        {
            get { return _legendItemList; }
            private set { _legendItemList = value; }
        }
    }
}
