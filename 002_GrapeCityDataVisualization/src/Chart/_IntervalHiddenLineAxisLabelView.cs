/*
 * Tick label that can be forced hidden. A true _intervalHidden makes _isVisible return false, and
 * otherwise the base check decides.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class _IntervalHiddenLineAxisLabelView : _LineAxisLabelView, IIntervalHiddenView
    {
        private bool _hidden;
        public _IntervalHiddenLineAxisLabelView(IAxisView axisView, string label, double tick, DataValueType value, List<DataValueType> keys, List<string> wordSeparators = null) : base(axisView, label, tick, value, keys, wordSeparators)
        {
        }

        /// <summary>
        /// Set by the tick label thinning, which only ever sets it to true.
        /// </summary>
        public bool _intervalHidden { get => this._hidden; set => this._hidden = value; }

        public override bool _isVisible()
        {
            return this._intervalHidden ? false : base._isVisible();
        }
    }
}
