using System;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Clones a border-radius option so each corner value is a separate copy and editing the clone
    /// leaves the source untouched.
    /// </summary>
    public class _BorderRadiusValueOptionCloneMaker : ICloneMaker<IBorderRadiusValueOption>
    {
        public IBorderRadiusValueOption _cloneOf(IBorderRadiusValueOption other)
        {
            // Objects that clone themselves take precedence; the field-by-field copy below runs
            // only for types without their own clone.
            if (other is ICloneable<IBorderRadiusValueOption> _)
                return ((ICloneable<IBorderRadiusValueOption>)other).clone();
            // The strict-mode flag is carried over only when the source exposes it; otherwise the
            // copy is built with null.
            var target = new _BorderRadiusValueOption(strictMode: other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
            // The base option goes in first so the corner assignments that follow win over
            // anything it sets.
            target._setOption(other.option());
            // A null corner stays null instead of becoming an empty value, so "unset" survives the
            // copy.
            target.topLeft = other.topLeft == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.topLeft);
            target.topRight = other.topRight == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.topRight);
            target.bottomLeft = other.bottomLeft == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.bottomLeft);
            target.bottomRight = other.bottomRight == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.bottomRight);
            return target;
        }

        public static readonly _BorderRadiusValueOptionCloneMaker _borderRadiusValueOptionCloneMaker = new();
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    public class _DataLabelOptionCloneMaker : ICloneMaker<IDataLabelOption>
    {
        /// <summary>
        /// Gives a self-clone first; otherwise builds a new data label and fills it through _copy.
        /// </summary>
        public IDataLabelOption _cloneOf(IDataLabelOption other)
        {
            if (other is ICloneable<IDataLabelOption> _)
                return ((ICloneable<IDataLabelOption>)other).clone();
            var target = new _DataLabelOption(strictMode: other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
            target._setOption(other.option());
            _copy(other, target);
            return target;
        }

        /// <summary>
        /// Copies into an existing target. A null on either side does nothing and throws nothing.
        /// </summary>
        public void _copy(IDataLabelOption from, IDataLabelOption to)
        {
            if (from == null || to == null)
                return;

            to.scope = from.scope;
            to.template = from.template;
            // Format, style and text style are cloned so the two labels never share nested
            // objects; scope, template and overlapping labels are assigned directly.
            to.format = from.format == null ? null : _FormatOptionCloneMarker._formatOptionCloneMarker._cloneOf(from.format);
            to.overlappingLabels = from.overlappingLabels;
            to.style = from.style == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.style);
            to.textStyle = from.textStyle == null ? null : _TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(from.textStyle);
        }
        
        public static readonly _DataLabelOptionCloneMaker _dataLabelOptionCloneMaker = new();
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    public class _DataPointStyleOptionCloneMaker : ICloneMaker<IDataPointStyleOption>
    {
        public IDataPointStyleOption _cloneOf(IDataPointStyleOption other)
        {
            if (other is ICloneable<IDataPointStyleOption> _)
                return ((ICloneable<IDataPointStyleOption>)other).clone();
            var target = new _DataPointStyleOption(strictMode: other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
            target._setOption(other.option());
            // A newly built _DataPointStyleOption is filled through the internal setters, the same
            // path _copy takes when its target supports them.
            _copyToInternal(other, target);
            return target;
        }

        /// <summary>
        /// Public copy entry point; a null source or target makes this a no-op.
        /// </summary>
        public void _copy(IDataPointStyleOption from, IDataPointStyleOption to)
        {
            if (from == null || to == null)
                return;

            // Internal targets are written through their _set methods rather than the public
            // properties, and the public-property path is skipped entirely.
            if (to is IInternalDataPointStyleOption _)
            {
                _copyToInternal(from, (IInternalDataPointStyleOption)to);
                return;
            }

            to.fillOpacity = from.fillOpacity;
            to.strokeOpacity = from.strokeOpacity;
            to.fill = from.fill == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.fill);
            to.stroke = from.stroke == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.stroke);
            to.strokeWidth = from.strokeWidth;
            to.strokeDasharray = from.strokeDasharray;
            to.backgroundStyle = from.backgroundStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.backgroundStyle);
            to.symbolStyle = from.symbolStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.symbolStyle);
            to.symbolShape = from.symbolShape;
            to.symbolSize = from.symbolSize;
            to.borderRadius = from.borderRadius == null ? null : _BorderRadiusOptionCloneMaker._borderRadiusOptionCloneMaker._cloneOf(from.borderRadius);
            to.quadrangleStyle = from.quadrangleStyle == null ? null : _QuadrangleStyleOptionCloneMarker._quadrangleStyleOptionCloneMarker._cloneOf(from.quadrangleStyle);
            to.lineStyle = from.lineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.lineStyle);
        }

        /// <summary>
        /// Mirrors _copy field for field. A property added to one of these two methods must be
        /// added to the other too, or copies will differ by target type.
        /// </summary>
        public void _copyToInternal(IDataPointStyleOption from, IInternalDataPointStyleOption to)
        {
            if (from == null || to == null)
                return;

            to._setFillOpacity(from.fillOpacity);
            to._setStrokeOpacity(from.strokeOpacity);
            to._setFill(from.fill == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.fill));
            to._setStroke(from.stroke == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.stroke));
            to._setStrokeWidth(from.strokeWidth);
            to._setStrokeDasharray(from.strokeDasharray);
            to._setBackgroundStyle(from.backgroundStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.backgroundStyle));
            to._setSymbolStyle(from.symbolStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.symbolStyle));
            to._setSymbolShape(from.symbolShape);
            to._setSymbolSize(from.symbolSize);
            to._setBorderRadius(from.borderRadius == null ? null : _BorderRadiusOptionCloneMaker._borderRadiusOptionCloneMaker._cloneOf(from.borderRadius));
            to._setQuadrangleStyle(from.quadrangleStyle == null ? null : _QuadrangleStyleOptionCloneMarker._quadrangleStyleOptionCloneMarker._cloneOf(from.quadrangleStyle));
            to._setLineStyle(from.lineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.lineStyle));
        }
        
        public static readonly _DataPointStyleOptionCloneMaker _dataPointStyleOptionCloneMaker = new();
    }
}
