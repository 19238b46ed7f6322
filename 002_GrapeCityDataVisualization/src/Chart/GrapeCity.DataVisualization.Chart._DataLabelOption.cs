/*
 * Clones data label options. _cloneOf returns the source's own clone when it supports one.
 * Otherwise it builds a _DataLabelOption with no JSON element and the source's strict mode, copies
 * the label properties into it with _copy, and then applies the source's raw option data. _copy is
 * public and copies between any two IDataLabelOption objects.
 */
using System;
using System.Linq;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Common.Utilities;
using static GrapeCity.DataVisualization.Chart._GlobalFunctions;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.Enterprise.Data.Common;
using GrapeCity.Data;

namespace GrapeCity.DataVisualization.Chart
{
    using Options;
    using TypeScript;
    public class _DataLabelOptionCloneMaker : ICloneMaker<IDataLabelOption>
    {
        public IDataLabelOption _cloneOf(IDataLabelOption other)
        {
            _DataLabelOption _dataLabelOption;
            JsonElement? _jsonElement = null;
            if (other is ICloneable<IDataLabelOption> icloneable)
            {
                return icloneable.clone();
            }
            else
            {
                // _jsonElement is always null on this path, so the new object starts without JSON
                // input.
                _dataLabelOption = new _DataLabelOption(_jsonElement, _strictMode: other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
                this._copy(other, _dataLabelOption);
                // The raw option data is set after _copy here, whereas the border radius clone
                // makers set it before their property assignments.
                _dataLabelOption._setOption(other.option());
                return _dataLabelOption;
            }
        }

        public void _copy(IDataLabelOption from, IDataLabelOption to)
        {
            // Either side being null makes the copy a no-op rather than an error.
            if (from == null || to == null)
            {
                return;
            }
            // scope, template and overlappingLabels are assigned as they are; format, style and
            // textStyle are cloned when non-null and stay null otherwise.
            to.scope = from.scope;
            to.template = from.template;
            to.format = from.format == null ? null : _FormatOptionCloneMarker._formatOptionCloneMarker._cloneOf(from.format);
            to.overlappingLabels = from.overlappingLabels;
            to.style = from.style == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.style);
            to.textStyle = from.textStyle == null ? null : _TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(from.textStyle);
        }

        public static readonly _DataLabelOptionCloneMaker _dataLabelOptionCloneMaker = new _DataLabelOptionCloneMaker();
    }
}
