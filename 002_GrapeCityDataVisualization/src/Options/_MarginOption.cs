/*
 * Stores four margin distances, left, top, right and bottom, as plain doubles that all start at 0.
 * Given JSON is applied after those defaults through the inherited _setOption, so any side missing
 * from the JSON keeps 0. Each property lists only the number converter, with no null converter as
 * the nullable options have. Each setter simply stores the value when it differs from the current
 * one.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _MarginOption : _Option, IMarginOption
    {
        /// <summary>
        /// These fields are non-nullable, so a side can never be unset, and 0 stands both for an
        /// absent side and for an explicit zero.
        /// </summary>
        double _left;
        double _top;
        double _right;
        double _bottom;

        public _MarginOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            _left = 0;
            _top = 0;
            _right = 0;
            _bottom = 0;
            if (option == null) return;
            this._setOption(option.Value, strictMode);
        }
 
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double left
        {
            get { return _left; }
            set
            {
                if (_left == value) return;
                
                _left = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double top
        {
            get { return _top; }
            set
            {
                if (_top == value) return;
                
                _top = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double right
        {
            get { return _right; }
            set
            {
                if (_right == value) return;
                
                _right = value;
            }
        }
 
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double bottom
        {
            get { return _bottom; }
            set
            {
                if (_bottom == value) return;
                
                _bottom = value;
            }
        }
    }
}
