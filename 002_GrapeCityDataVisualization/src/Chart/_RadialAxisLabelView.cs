/*
 * Tick label for a radial axis that remembers its tick, resolves its text from that tick and draws
 * itself rotated to suit the axis direction. On an ordinal scale the label getter looks up the
 * dimension value for the tick and overwrites the cached _label with a total label or a template
 * result, so reading it can change the stored text. _drawView works out the axis angle, decides
 * whether the text must be flipped by half a turn because the axis points left, and sets the text
 * view's transform before rendering it.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialAxisLabelView : _CartesianAxisLabelView, IRadialAxisLabelView, IAxisTickLabelView, IAxisLabelView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IOverlapLabelView, ILabelView, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAxisLabelModel, ITickValueModel
    {
        /// <summary>
        /// Tick position on the axis scale; set only by the constructor and used to find the
        /// matching dimension value.
        /// </summary>
        private double _tick;
        public double tick
        {
            get
            {
                return this._tick;
            }
            private set
            {
                this._tick = value;
            }
        }

        public override string label
        {
            get
            {
                IAxisView axisView = this._getAxisView();
                // Only ordinal axes re-derive the text; other scale types return the stored _label
                // unchanged.
                if (axisView._getScaleType() == Options.ValueScaleType.Ordinal)
                {
                    IDimensionValue dimensionValueByTick = this._getDimensionValueByTick(this.tick, axisView);
                    if (dimensionValueByTick != null)
                    {
                        if (dimensionValueByTick is ITotalDimensionValue)
                        {
                            // Total entries take their total label; otherwise a non-null template
                            // result wins, and a null template keeps the current text.
                            this._label = (dimensionValueByTick as ITotalDimensionValue)._getTotalLabel();
                        }
                        else
                        {
                            string labelFromTemplate = this._getLabelFromTemplate();
                            if (labelFromTemplate != null)
                                this._label = labelFromTemplate;
                        }
                    }
                }
                return this._label;
            }
        }

        public _RadialAxisLabelView(IAxisView axisView, string label, double tick, GrapeCity.DataVisualization.Options.DataValueType value, List<GrapeCity.DataVisualization.Options.DataValueType> keys)
          : base(axisView, label, value, keys, null)
        {
            this.tick = tick;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            IRadialAxisView axisView = this._getAxisView() as IRadialAxisView;
            double a = axisView._startAngle();
            double? originAngle = axisView._getOriginAngle();
            // An origin angle, when set, replaces the start angle.
            if (originAngle.HasValue)
                a = axisView._getOriginAngle().Value;
            // Adds full turns until the angle is non-negative, so -π/2 becomes 3π/2; angles of 2π
            // or more are left as they are, which the cosine test below does not mind.
            while (a < 0.0)
                a += 2.0 * System.Math.PI;
            IPoint locationByString = this._getTextLocation();
            bool textAdjust = false;
            double? textAngle = this._getTextAngle();
            // A negative cosine means the axis points left (angle between π/2 and 3π/2), where the
            // text is rotated an extra half turn.
            if (System.Math.Cos(a) < 0.0)
                textAdjust = true;
            IMatrix transform = null;
            if (textAngle.HasValue)
            {
                if (locationByString != null)
                {
                    if (textAdjust)
                    {
                        // In the flipped case a text angle of 30 degrees becomes a rotation of 30
                        // − 180 = −150 degrees, in radians, around the text location.
                        transform = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(textAngle.Value) - System.Math.PI, locationByString);
                    }
                    else
                    {
                        double num = 0.0;
                        // Without flipping, a text angle of zero leaves transform null, so no
                        // rotation matrix is built.
                        if (!(textAngle.GetValueOrDefault() == num & textAngle.HasValue))
                            transform = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(textAngle.Value), locationByString);
                    }
                }
            }
            // The transform is assigned even when null, clearing any rotation from an earlier
            // draw; with no text angle or no location the text is drawn unrotated.
            this._textView()._transform = transform;
            this._textView()._render(render, context);
        }
    }
}
