/*
 * Tracker settings for a chart: a tracker type, which defaults to CrossX, and an optional style
 * object that defaults to null. The constructor passes null to the base, sets these defaults and
 * then, if JSON is given, fills the properties through JsonOption.to, so the defaults cannot
 * overwrite loaded values.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 一组用于为图表辅助定制提示框、追踪点、追踪块等辅助显示元素的属性。
    /// </summary>
    public class _TrackerOption : _Option, ITrackerOption
    {
        private TrackerType q;
        private IStyleOption? m;
        /// <inheritdoc cref="ITrackerOption.type"/>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(TrackerType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(TrackerType))]
        public TrackerType type
        {
            get
            {
                return q;
            }
            set
            {
                // Only a value that differs from q gets through; it is passed to _toNonNullEnum
                // with the current value as the second argument, and that call's result is what
                // gets stored.
                if (q != value)
                    q = _EnumExtension._toNonNullEnum<TrackerType>(value, q);
            }
        }
        /// <inheritdoc cref="ITrackerOption.style"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter))]
        public IStyleOption? style
        {
            get
            {
                return m;
            }
            set
            {
                if (m != value)
                    m = value;
            }
        }
        public _TrackerOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            q = TrackerType.CrossX;
            m = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
