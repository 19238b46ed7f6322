/*
 * Holds a label shape made of a content string and two optional number lists, shapeScale and
 * labelCenter. Each is validated in its setter by a validator built with arguments matching the
 * Validator attribute on the property. The constructor fills properties through JsonOption.to only
 * when a JSON element is given. clone copies the content string and builds new lists, pushing each
 * element in order, so a copy never shares a list instance with the original.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;

#nullable enable
namespace GrapeCity.DataVisualization.Options
{
    public class _BELROVANShapeOption : _Option, IGCESShapeOption, ICloneable<IGCESShapeOption>
    {
        private string? _content = null;
        /// <summary>
        /// Both lists start null.
        /// </summary>
        private List<double>? _shapeScale = null;
        private List<double>? _labelCenter = null;

        [Validator(typeof(_NumberArrayValidator), true, 2, null, null, false, 0.5)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayShapeCenterScaleConverter), true, 0.5)]
        public List<double>? labelCenter
        {
            get
            {
                return this._labelCenter;
            }
            set
            {
                // The validator gets the attribute's arguments plus two trailing false flags. It
                // also gets the dotted name shape.labelCenter and this instance, and its result is
                // what gets stored.
                value = new _NumberArrayValidator(true, 2, null, null, false, 0.5, false, false).validate(value, "shape.labelCenter", this);
                // List comparison is by reference. A new list holding the same numbers still
                // replaces the field.
                if (this._labelCenter != value)
                {
                    this._labelCenter = value;
                }
            }
        }

        [Validator(typeof(_NumberArrayValidator), true, 2, 0, null, false, 1, true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayShapeCenterScaleConverter), true, 1)]
        public List<double>? shapeScale
        {
            get
            {
                return this._shapeScale;
            }
            set
            {
                // Same validator type as labelCenter, but built with 0 and 1 where labelCenter has
                // null and 0.5, plus a true flag, matching this property's attribute.
                value = new _NumberArrayValidator(true, 2, 0d, null, false, 1d, true, false).validate(value, "shape.shapeScale", this);
                if (this._shapeScale != value)
                {
                    this._shapeScale = value;
                }
            }
        }

        [Validator(typeof(_StringValidator), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        public string? content
        {
            get
            {
                return this._content;
            }
            set
            {
                // The content string is validated the same way before being stored.
                value = new _StringValidator(false, false).validate(value, "shape.content", this);
                if (this._content != value)
                {
                    this._content = value;
                }
            }
        }

        public _BELROVANShapeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            if (option != null)
            {
                // Filling goes through JsonOption.to, not the
                // JsonSerializerHelper.FillOptionProperties call used by the data label options.
                JsonOption.to(this, option, strictMode);
            }
        }

        public IGCESShapeOption clone()
        {
            _BELROVANShapeOption result = new _BELROVANShapeOption(null, _strictMode);
            result._setOption(option());
            result._content = this._content;
            // A null source list stays null in the copy. A non-null list gets a new list, which is
            // empty if the source list is empty.
            result._shapeScale = null;
            if (this._shapeScale != null)
            {
                result._shapeScale = new List<double>();
                foreach (var item in this._shapeScale)
                {
                    // The elements are pushed in source order, so positions in the copy match the
                    // original.
                    result._shapeScale.push(item);
                }
            }
            result._labelCenter = null;
            if (this._labelCenter != null)
            {
                result._labelCenter = new List<double>();
                foreach (var item in this._labelCenter)
                {
                    result._labelCenter.push(item);
                }
            }
            return result;
        }
    }
}
