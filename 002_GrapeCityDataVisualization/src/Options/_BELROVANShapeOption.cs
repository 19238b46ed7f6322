/*
 * Holds a shape's content string plus two number lists, labelCenter and shapeScale, each set
 * through a setter that runs a validator and stores what the validator returns. The constructor
 * clears every field and, when a JSON element is given, merges it in with OptionUtil.MergeOption
 * after those defaults. The clone method makes a new instance with the same strict mode and
 * carries over the base option. It gives the clone its own new lists, so later changes to one
 * instance's lists do not reach the other.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Theming;

namespace GrapeCity.DataVisualization.Options
{
    public class _BELROVANShapeOption : _Option, IGCESShapeOption
    {
        private string _content;
        private List<double> _shapeScale;
        private List<double> _labelCenter;

        /// <summary>
        /// The 0.5 given to the converter reappears in the Validator attribute and in the setter's
        /// validator, just as 1 does for shapeScale; the setter repeats the attribute's arguments
        /// and adds trailing false flags, so all three places should be edited together.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayShapeCenterScaleConverter), true, 0.5)]
        [Validator(typeof(_NumberArrayValidator), true, 2, null, null, false, 0.5)]
        public List<double> labelCenter
        {
            get { return _labelCenter; }
            set
            {
                value = new _NumberArrayValidator(true, 2, null, null, false, 0.5, false, false).validate(value, "labelCenter", this);
                if (_labelCenter != value)
                {
                    _labelCenter = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayShapeCenterScaleConverter), true, 1)]
        [Validator(typeof(_NumberArrayValidator), true, 2, 0, null, false, 1, true)]
        public List<double> shapeScale
        {
            get { return _shapeScale; }
            set
            {
                value = new _NumberArrayValidator(true, 2, 0, null, false, 1, true, false).validate(value, "shapeScale", this);
                if (_shapeScale != value)
                {
                    _shapeScale = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [Validator(typeof(_StringValidator), false, false)]
        public string content
        {
            get { return _content; }
            set
            {
                // The validator's result replaces the incoming content before the change check,
                // the same pattern the list properties follow.
                value = new _StringValidator(false, false).validate(value, "content", this);
                if (_content != value)
                {
                    _content = value;
                }
            }
        }

        public _BELROVANShapeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            #region init_props
            _content = null;
            _shapeScale = null;
            _labelCenter = null;
            #endregion
            if (option.HasValue)
            {
                // Unlike the data label options, which use JsonOption.to, this class merges its
                // JSON through OptionUtil.MergeOption.
                OptionUtil.MergeOption<_BELROVANShapeOption>(this, option, strictMode);
            }
        }

        public IGCESShapeOption clone()
        {
            _BELROVANShapeOption __clone = default;
            List<double> labelCenterCopy = default;
            List<double> shapeScaleCopy;
            JsonElement? initOption = default;
            bool? _strictMode = this._strictMode;
            __clone = new _BELROVANShapeOption(initOption, _strictMode);
            __clone._setOption(option());
            #region clone_props
            __clone._content = _content;
            // A null list stays null in the clone; otherwise each element is pushed, in order,
            // into a new List, and the result is stored in the field directly, bypassing the
            // validator the setter would run.
            labelCenterCopy = null;
            if (_labelCenter != null)
            {
                labelCenterCopy = new List<double>();
                foreach (var i in _labelCenter)
                {
                    labelCenterCopy.push(i);
                }
            }
            __clone._labelCenter = labelCenterCopy;
            shapeScaleCopy = null;
            if (_shapeScale != null)
            {
                shapeScaleCopy = new List<double>();
                foreach (var i in _shapeScale)
                {
                    shapeScaleCopy.push(i);
                }
            }
            __clone._shapeScale = shapeScaleCopy;
            #endregion
            return __clone;
        }
    }
}
