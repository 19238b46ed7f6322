/*
 * Holds one legend's placement: its rectangle, the legend view it belongs to and the margin around
 * it, each exposed as a plain read/write property.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendRect
    {
        /// <summary>
        /// No defaults are set, so each field is null until assigned.
        /// </summary>
        IRectangle _rect;

        public IRectangle rect {
            get {
                return this._rect;
            }
            set {
                this._rect = value;
            }
        }

        ILegendView _view;

        public ILegendView view {
            get {
                return this._view;
            }
            set {
                this._view = value;
            }
        }

        IMarginOption _margin;

        public IMarginOption margin {
            get {
                return this._margin;
            }
            set {
                this._margin = value;
            }
        }
    }
}
