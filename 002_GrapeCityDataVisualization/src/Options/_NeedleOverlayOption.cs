/*
 * Describes a needle overlay: a fixed "needle" type plus numeric endOffset and width and string
 * start and end. Each of these has a backing field and a setter that stores a value only when it
 * differs from the current one. The constructor passes null to its base, so no JSON is applied
 * there. It then resets start and end and fixes the type, and only after that hands the element to
 * JsonOption.to, so parsed values land on top of the defaults rather than being cleared
 * afterwards.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _NeedleOverlayOption : _AnnotationOverlayOption, INeedleOverlayOption
    {

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return __type;
            }
            set
            {

            }
        }

        private double _endOffset;


        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double endOffset
        {
            get
            {
                return _endOffset;
            }
            set
            {
                if (_endOffset != value)
                {
                    _endOffset = value;
                }
            }
        }

        private double _width;


        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double width
        {
            get
            {
                return _width;
            }
            set
            {
                if (_width != value)
                {
                    _width = value;
                }
            }
        }

        private string _start;


        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string start
        {
            get
            {
                return _start;
            }
            set
            {
                if (_start != value)
                {
                    _start = value;
                }
            }
        }

        private string _end;


        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string end
        {
            get
            {
                return _end;
            }
            set
            {
                if (_end != value)
                {
                    _end = value;
                }
            }
        }

        public _NeedleOverlayOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            // Set before JSON is applied; for example, input with "type":"line" still reads back
            // "needle" because the setter above ignores it.
            __type = "needle";
            _end = null;
            _start = null;

            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
