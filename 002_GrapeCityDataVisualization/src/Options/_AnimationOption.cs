/*
 * Holds animation settings: mode, easing, duration, start and end delays, and a staggering flag.
 * The constructor sets defaults, and any JSON element passed to JsonOption.to then overwrites
 * them. Every property lists the converter types that may read it from JSON, and every setter
 * stores a value only when it differs.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _AnimationOption : _Option, IAnimationOption
    {
        private AnimationMode _mode;
        private double? _duration;
        private AnimationEasing _easing;
        /// <summary>
        /// Protected rather than private, so a subclass that overrides the virtual startDelay can
        /// read and write the backing value directly.
        /// </summary>
        protected double __startDelay;
        private double _endDelay;
        private bool _staggering;

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnimationMode))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnimationMode))]
        public AnimationMode mode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                    _mode = value;
            }
        }

        /// <summary>
        /// Nullable with a null default, unlike the two delays, so an unset duration can be told
        /// apart from a duration of zero.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? duration
        {
            get { return _duration; }
            set
            {
                if (_duration != value)
                    _duration = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnimationEasing))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnimationEasing))]
        public AnimationEasing easing
        {
            get { return _easing; }
            set
            {
                if (_easing != value)
                    _easing = value;
            }
        }

        /// <summary>
        /// Non-nullable and listed with only a number converter, so it holds a number, which is 0
        /// unless set. It is virtual so a subclass can change how it is read or stored.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public virtual double startDelay
        {
            get { return __startDelay; }
            set
            {
                if (__startDelay != value)
                    __startDelay = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double endDelay
        {
            get { return _endDelay; }
            set
            {
                if (_endDelay != value)
                    _endDelay = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool staggering
        {
            get { return _staggering; }
            set
            {
                if (_staggering != value)
                    _staggering = value;
            }
        }

        public _AnimationOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // default(AnimationMode) and default(AnimationEasing) give each enum's zero value;
            // duration starts null, both delays start at 0 and staggering starts false.
            _mode = default(AnimationMode);
            _duration = null;
            _easing = default(AnimationEasing);
            __startDelay = 0;
            _endDelay = 0;
            _staggering = false;

            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
