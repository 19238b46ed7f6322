/*
 * Holds one gradient stop position as an enum keyword plus a numeric offset, defaulting to start
 * and 0. It can be filled from a JSON element when constructed, or copied with clone.
 */
using System;

using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _GradientPositionOption : _Option, IGradientPositionOption, ICloneable<IGradientPositionOption>
    {
        private GradientPositionKeyword gq = GradientPositionKeyword.start;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(GradientPositionKeyword))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(GradientPositionKeyword))]
        public GradientPositionKeyword keyword
        {
            get => this.gq;
            set
            {
                if (this.gq != value)
                {
                    this.gq = value;
                }
            }
        }

        private double k = 0;
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double offset
        {
            get => this.k;
            set
            {
                if (this.k != value)
                {
                    this.k = value;
                }
            }
        }

        public _GradientPositionOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // A null option leaves keyword at start and offset at 0.
            if (!option.HasValue) return;

            JsonOption.to(this, option, strictMode);
        }

        public IGradientPositionOption clone()
        {
            var v = new _GradientPositionOption(
                null,
                this._strictMode
            );
            // The copy is built with no JSON, so its constructor returns early. The fields are
            // then copied straight into it after _setOption, bypassing the setters, so the clone
            // ends with this instance's keyword and offset whatever that call assigns.
            v._setOption(this.option());
            v.gq = this.gq;
            v.k = this.k;

            return v;
        }
    }
}
