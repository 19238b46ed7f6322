/*
 * Implements an ordinal axis scale on top of the padding scale, handing the domain, unit, tick and
 * range arithmetic to an injected policy. Domain calculation stores min and max, substituting 0
 * and 0.5 when both ends are missing or NaN, and then lets the policy adjust them. _calculate
 * picks the major and minor units, generates the ticks and then computes the value range from the
 * nice bounds. Integer data ticks with a step of 1 are cached, and the callback fires only when
 * their count or content changes. Both public tick accessors call _refresh before returning the
 * cached lists.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _OrdinalAxisScale : _PaddingAxisScale, IOrdinalAxisScale
    {
        /// <summary>
        /// Supplies every ordinal-specific rule: min/max adjustment, units, tick lists, labels and
        /// value range.
        /// </summary>
        protected readonly IOrdinalAxisScalePolicy _policy;
        public _OrdinalAxisScale(IOrdinalAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder, AxisScaleChangeCallback dataTicksChangeCallBack) : base(majorTickValueModelBuilder)
        {
            _policy = policy;
            // Invoked with this scale whenever the data-tick list is replaced by _setDataTicks.
            this._dataTicksChangeCallBack = dataTicksChangeCallBack;
        }

        public override ValueScaleType type
        {
            get { return ValueScaleType.Ordinal; }
        }

        public override double? _getTickNumber()
        {
            // The count is derived from max alone: a max of 4.5 floors to 4, plus 1 gives 5.
            return Math.floor(this.___max) + 1;
        }

        /// <summary>
        /// Assigned values are ignored, so _getTickNumber keeps reporting the count derived from
        /// max.
        /// </summary>
        public override void _setTickNumber(double? value)
        {

        }

        protected override void _calculateDomain()
        {
            base._calculateDomain();
            List<double?> domain = this._getDomain();
            double? min = domain.get(0);
            double? max = domain.get(1);
            // Both ends NaN, or both null, fall back to the range 0 to 0.5.
            if (Functions.isNaN(min) && Functions.isNaN(max) || (!min.HasValue && !max.HasValue))
            {
                min = 0;
                max = 0.5;
            }

            this.___min = min.Value;
            this.___max = max.Value;
            // The policy gets the raw domain only after it is stored, and its result overwrites
            // both fields.
            this._calculateMinMax();
        }

        protected virtual void _calculateMinMax()
        {
            IDataDomain domain = this._policy.calculateMinMax(this.___min, this.___max);
            this.___max = domain._max.Value;
            this.___min = domain._min.Value;
        }

        protected override void _calculateDomainByOrigin()
        {
            IDataDomain domain = this._policy.adjustMinMaxByOrigin(this.___min, this.___max, this._getOrigin());

            this.___min = domain._min.Value;
            this.___max = domain._max.Value;
        }

        protected void _calculateValueRange()
        {
            this.___valueRange = this._policy.calculateValueRange(this._niceMin(), this._niceMax());

        }

        private List<double> _ticks;

        public override List<double> ticks()
        {
            this._refresh();
            return this._ticks;
        }

        public List<double> _dataTicks()
        {
            this._refresh();
            return this._dataTicksValue;
        }

        private List<double> _dataTicksValue = new List<double>();
        private void _setDataTicks(List<double> dataTicks)
        {
            this._dataTicksValue = dataTicks;
            if (this._dataTicksChangeCallBack != null)
            {
                this._dataTicksChangeCallBack(this);
            }

        }

        private readonly AxisScaleChangeCallback _dataTicksChangeCallBack;
        protected override void _calculate()
        {
            base._calculate();
            // A NaN major unit means none was set, so the policy derives one from the current min
            // and max.
            if (Functions.isNaN(this._getMajorUnit()))
            {
                double majorUnit = this._policy.calculateMajorUnit(this.___min, this.___max);
                this._setActualMajorUnit(majorUnit);

            }
            else
            {
                this._setActualMajorUnit(this._getMajorUnit());

            }

            if (Functions.isNaN(this._getMinorUnit()))
            {
                // Without an explicit minor unit it is half the major unit, so a major unit of 1
                // gives 0.5.
                this._setActualMinorUnit(this._getActualMajorUnit() * 0.5);
            }
            else
            {
                this._setActualMinorUnit(this._getMinorUnit());

            }

            // Ticks are generated first, then the value range is computed from _niceMin and
            // _niceMax.
            this._calculateTicks();
            this._calculateValueRange();
        }

        protected virtual void _calculateTicks()
        {
            double max = this.___max;
            double min = this.___min;
            this._generateTicks(min, max);
            this._generateDataTicks(min, max);
        }

        /// <summary>
        /// If either bound is null or NaN, the list is reset to empty without firing the callback.
        /// </summary>
        protected void _generateDataTicks(double? min, double? max)
        {
            if (min.HasValue)
            {
                if (max.HasValue)
                {
                    if (!Functions.isNaN(min))
                    {
                        if (!Functions.isNaN(max))
                        {
                            // Data ticks always use a step of 1 between the rounded min and the
                            // floored max, so min 0.2 and max 3.7 request ticks from 0 to 3.
                            List<double> dataTicks = this._policy.generateMajorTicks(Math.round(min), Math.floor(max), 1);

                            // A different count is enough to replace the list and notify, so the
                            // element-wise comparison is skipped.
                            if ((dataTicks.Count == this._dataTicksValue.Count == false))
                            {
                                this._setDataTicks(dataTicks);
                                return;

                            }

                            // With equal counts the callback fires only if some value differs,
                            // which avoids notifying on every recalculation.
                            if ((_NumberEqualityComparer._numberArrayEqualityComparer._equalsWith(this._dataTicksValue, dataTicks) == false))
                            {
                                this._setDataTicks(dataTicks);
                            }


                        }
                        else
                        {
                            this._dataTicksValue = new List<double>();

                        }

                    }
                    else
                    {
                        this._dataTicksValue = new List<double>();

                    }

                }
                else
                {
                    this._dataTicksValue = new List<double>();

                }

            }
            else
            {
                this._dataTicksValue = new List<double>();

            }

        }

        protected void _generateTicks(double? min, double? max)
        {
            // When either bound is invalid, the major ticks, minor ticks and labels keep their
            // previous values.
            if (min.HasValue && max.HasValue && !Functions.isNaN(min) && !Functions.isNaN(max))
            {
                List<double> dataTicks = this._policy.generateMajorTicks(Math.round(min), Math.floor(max), this._getActualMajorUnit());

                // Major ticks span the raw min and max, while the minor ticks below span the nice
                // bounds.
                if ((dataTicks.Compare(this._getMajorTicks()) == false))
                {
                    this._setMajorTicks(dataTicks);
                }


                List<double> minorTicks = this._policy.generateMinorTicks(this._niceMin(), this._niceMax(), this._getActualMajorUnit(), this._getActualMinorUnit());
                List<double> labels = this._policy.generateLabels((double)min, (double)max, this._getActualMajorUnit());

                this._setMinorTicks(minorTicks);

                // New labels replace _ticks and discard the tick value models that belonged to the
                // old labels.
                if ((labels.Compare(this._ticks) == false))
                {
                    this._ticks = labels;
                    this.___majorTickValueModels = new List<ITickValueModel>();
                }
            }

        }
    }

}
