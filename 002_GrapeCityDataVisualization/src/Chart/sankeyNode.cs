/*
 * Defines what a sankey chart node's view model exposes: its data value, its text, tooltip and
 * style options, its element type and its parent view model, plus two state flags that callers can
 * change.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{

    #region Interfaces
    /// <summary>
    /// Implementers must also satisfy IViewModel and IShowTooltipModel, on top of the members
    /// declared here.
    /// </summary>
    public interface ISankeyNodeModel : IViewModel, IShowTooltipModel
    {
        DataValueType value { get; }
        IPlotConfigTextOption text { get; }
        IPlotConfigTooltipOption tooltip { get; }
        ElementType type { get; }
        IViewModel parent { get; }
        IStyleOption style { get; }
        /// <summary>
        /// hover and selected are the only writable members, so interaction state can change while
        /// every other value stays read-only through this interface.
        /// </summary>
        bool hover { get; set; }
        bool selected { get; set; }
    }
    #endregion
}
namespace GrapeCity.DataVisualization.Chart
{

        #region API
        #endregion
        #region _ISankeyNodeView
        #endregion
        #region HitTest
        #endregion
        #region Query Interface
        #endregion
        #region IShapeModel
        #endregion
        #region _HitTest
            #region Z Level
            #endregion
        #endregion
        #region creator
        #endregion
        #region IViewModel Implementation
        #endregion
}
