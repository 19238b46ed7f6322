/*
 * Carries a text label's animation state: the anchored position from the base class, the displayed
 * text, and whether the last interpolation moved the position. Both clone and assign copy all
 * three. Equality requires the same concrete type and identical text before the base comparison
 * runs.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextTransformInfo : _AnchoredTransformInfo, ITextTransformInfo, IEquatable<ITransformInfo>, ICloneable<ITransformInfo>
    {
        private bool? _lerped;
        private string _text;

        public override void init()
        {
            base.init();
            this._text = null;
            this._lerped = default(bool?);
        }
        public override void assign(ITransformInfo info)
        {
            base.assign(info);
            // This expects info to implement ITextTransformInfo.
            var textInfo = info as ITextTransformInfo;
            this._text = textInfo._getText();
            this._lerped = textInfo._getLerped();
        }
        public override void lerp(ITransformInfo start, ITransformInfo end, double t)
        {
            var startInfo = start as ITextTransformInfo;
            var endInfo = end as ITextTransformInfo;
            // The position is interpolated only when the two connection points differ. Otherwise
            // this instance's base state is left as it was and _lerped records false.
            if (startInfo._getConnectionPoint().equalsWith(endInfo._getConnectionPoint()) == false)
            {
                base.lerp(startInfo, endInfo, t);
                this._lerped = true;
            }
            else
            {
                this._lerped = false;
            }
            // The text is interpolated on every call, whatever happened to the position.
            this._text = InterpolationHelper.InterpolateNumbersInString(startInfo._getText(), endInfo._getText(), t);
        }
        public override bool equalsWith(ITransformInfo other)
        {
            if (other is _TextTransformInfo)
            {
                // This uses string equality, so two null texts count as equal.
                if (this._text == (other as _TextTransformInfo)._getText())
                {
                    return base.equalsWith(other as _TextTransformInfo);
                }
            }
            return false;
        }

        public string _getText()
        {
            return _text;
        }

        public void _setText(string value)
        {
            this._text = value;
        }

        public bool? _getLerped()
        {
            return this._lerped;
        }

        public override ITransformInfo clone()
        {
            var info = new _TextTransformInfo();
            info.assign(this);
            return info;
        }
    }
}
