/*
 * Holds a reference band overlay's option and builds the view that draws the band on a plot. The
 * display mode falls back to Front when the option leaves it unset. A band view is built only for
 * Cartesian plot views that are not text plots, and other plots get null. The definition also
 * supplies a legend definition and a legend items builder.
 */
using System;
using System.Runtime;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
using Math = System.Math;

namespace GrapeCity.DataVisualization.Chart {
    using Options = GrapeCity.DataVisualization.Options;

    public class _ReferenceBandDefinition : _BaseOverlayDefinition<Options.IReferenceBandOverlayOption>, IReferenceBandDefinition {
        private IOverlayLegendDefinition _legendDefinition;
        /// <summary>
        /// The legend definition is created once here with a null second argument and is never
        /// replaced, because its setter is private.
        /// </summary>
        public _ReferenceBandDefinition(IPlotDefinition plotDefinition, Options.IReferenceBandOverlayOption option) : base(plotDefinition, option, option.display._toNonNullEnum(Options.OverlayDisplay.Front)) {
            this._overlayLegendDefinition = new _OverlayLegendDefinition(plotDefinition, null);
        }
        public Options.IReferenceBandOverlayOption _getReferenceBandOverlayOption() {
            return this._option;
        }
        public override IOverlayView _buildOverlayView(IPlotView plotView) {
            // Text plots are tested first, so they get no band even if they also implement
            // ICartesianPlotView.
            if (plotView is Chart.ITextCartesianPlotView)
                return null;
            else if (plotView is Chart.ICartesianPlotView)
                return new _ReferenceBandCartesianOverlayView(plotView as ICartesianPlotView, this);
            return null;
        }
        public IOverlayLegendDefinition _overlayLegendDefinition {
            get {
                return this._legendDefinition;
            }
            private set {
                this._legendDefinition = value;
            }
        }
        /// <summary>
        /// Each call returns a new builder, so callers do not share builder state.
        /// </summary>
        public IOverlayLegendItemsBuilder _getLegendItemsBuilder() {
            return new _OverlayLegendItemsBuilder();
        }
    }

}
