/*
 * Draws a trendline whose points come from a _DiscretePointTrendline. initialize runs the base
 * setup and then _calc. _calc extracts the slice's points with the first extractor flag set to
 * true, unlike the base's false, and passes the x and y arrays to the trendline. It stores the
 * resulting polyline coordinates in ___xs and ___ys. Layout turns those coordinates into a
 * polyline shape through the group's cartesian view, and both drawing and hit testing work from
 * that shape.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
        _BaseTrendlineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, ITrendlineOverlayOption
        where TDefinition : class, ITrendlineDefinition
        where TOwnerView : class, ITrendlineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Stays null until a layout runs with computed coordinates; _hasShape checks it before
        /// drawing and hit testing.
        /// </summary>
        IPolylineShape _polylineShape;
        readonly _DiscretePointTrendline _trendLine;

        public _DiscretePointTrendlineCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice, _DiscretePointTrendline trendLine) :
            base(overlayView, overlayGroupView, slice)
        {
            _trendLine = trendLine;
        }

        public override void initialize()
        {
            base.initialize();
            this._calc();
        }

        protected override IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            if (slice == null)
            {
                return null;
            }

            return _CartesianPointDataExtractor.extract(slice, true, false);
        }

        private void _calc()
        {
            _DiscretePointTrendline trendLine = _trendLine;
            // With no trendline or no extracted data, ___xs and ___ys keep whatever they held
            // before.
            if (trendLine == null)
            {
                return;
            }

            IXyPoints pointData = this._extractData(this._slice());
            if (pointData == null)
            {
                return;
            }

            IPolyline polyline = trendLine._calc(pointData.xs.asArray<double>(), pointData.ys.asArray<double>());
            // Both lists must be non-null; if either is missing, the previous coordinates are
            // kept.
            if (polyline._xs != null && polyline._ys != null)
            {
                this.___xs = polyline._xs;
                this.___ys = polyline._ys;
            }
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // If the first calculation produced no coordinates, layout does nothing and the shape
            // keeps its previous value. Otherwise the coordinates are computed again before they
            // are visualized.
            if (___xs != null && ___ys != null)
            {
                _calc();

                this._polylineShape = _CartesianTrendlineVisualizer._visualize(this._overlayGroupView._getCartesianGroupView(), this.___xs, this.___ys, true);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._hasShape())
            {
                // The shape's points are split into separate x and y sequences, which is the form
                // drawLines takes.
                var xs = _ShapeUtil._getShapePoints(this._polylineShape).map(a => a.x);
                var ys = _ShapeUtil._getShapePoints(this._polylineShape).map(a => a.y);

                render.drawLines(xs, ys, null, null);
            }
        }

        private bool _hasShape()
        {
            return this._polylineShape != null;
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // The item answers only for its own z level, so other levels of the hit test pass over
            // it.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            if (this._hasShape())
            {
                // A hit needs the point to lie on the polyline's stroke. A given prediction must
                // also accept the result, or null is returned.
                if (_ShapeUtil._shapeStrokeContainsPoint(this._polylineShape, point))
                {
                    IHitTestResult hitTestResult = new HitTestResult(point, this, this, ElementType.TrendLineOverlayItem, null);
                    if (prediction != null)
                    {
                        if (prediction != null && !prediction.predicate(hitTestResult))
                        {
                            return null;
                        }
                    }

                    return hitTestResult;
                }
            }
            return null;
        }
    }
}
