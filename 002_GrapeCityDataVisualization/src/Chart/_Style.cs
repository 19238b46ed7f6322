/*
 * Holds one mutable set of fill, stroke and text settings behind plain get/set pairs, with no
 * validation, defaults or change notification. Every value-type property is nullable and every
 * reference may be null, so a property left unset reads back as null and callers can tell it apart
 * from a real value such as 0. These seventeen properties are exactly the ones _StyleCloneMaker
 * copies and _StyleEqualityComparer compares, so a new property must be added to both.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _Style : IStyle
    {
        /// <summary>
        /// Stored as given, so a value outside 0 to 1 is not clamped here.
        /// </summary>
        private double? _fillOpacity;
        public double? fillOpacity {
            get {
                return _fillOpacity;
            }
            set {
                _fillOpacity = value;
            }
        }

        /// <summary>
        /// The setter keeps the reference it receives, so a color object assigned to two styles is
        /// shared, not copied.
        /// </summary>
        private IColor _fill;
        public IColor fill
        {
            get
            {
                return _fill;
            }
            set
            {
                _fill = value;
            }
        }

        private double? _strokeOpacity;
        public double? strokeOpacity {
            get {
                return _strokeOpacity;
            }
            set {
                _strokeOpacity = value;
            }
        }

        private IColor _stroke;
        public IColor stroke {
            get {
                return _stroke;
            }
            set {
                _stroke = value;
            }
        }

        private double? _strokeWidth;
        public double? strokeWidth {
            get {
                return _strokeWidth;
            }
            set {
                _strokeWidth = value;
            }
        }

        /// <summary>
        /// Kept as raw text, and nothing here parses or checks the dash pattern.
        /// </summary>
        private string _strokeDasharray;
        public string strokeDasharray {
            get {
                return _strokeDasharray;
            }
            set {
                _strokeDasharray = value;
            }
        }

        private bool? _scalingStroke;
        public bool? scalingStroke {
            get {
                return _scalingStroke;
            }
            set {
                _scalingStroke = value;
            }
        }

        /// <summary>
        /// Font size and weight are stored as strings, so no unit or number is checked when they
        /// are set.
        /// </summary>
        private string _fontSize;
        public string fontSize {
            get {
                return _fontSize;
            }
            set {
                _fontSize = value;
            }
        }

        private string _fontFamily;
        public string fontFamily {
            get {
                return _fontFamily;
            }
            set {
                _fontFamily = value;
            }           
        }

        private string _fontWeight;
        public string fontWeight {
            get {
                return _fontWeight;
            }
            set {
                _fontWeight = value;
            }
        }

        private FontStyle? _fontStyle;
        public FontStyle? fontStyle {
            get {
                return _fontStyle;
            }
            set {
                _fontStyle = value;
            }
        }

        private double? _textOpacity;
        public double? textOpacity {
            get {
                return _textOpacity;
            }
            set {
                _textOpacity = value;
            }
        }

        /// <summary>
        /// Unlike fill and stroke, the text color is a plain string rather than an IColor, so the
        /// equality comparer matches it by text and not through the color comparer.
        /// </summary>
        private string _textFill;
        public string textFill {
            get {
                return _textFill;
            }
            set {
                _textFill = value;
            }
        }

        /// <summary>
        /// The three decoration flags are independent, so overline, line-through and underline can
        /// all be set at once.
        /// </summary>
        bool? _textOverline;
        public bool? textOverline {
            get {
                return _textOverline;
            }
            set {
                _textOverline = value;
            }
        }

        bool? _textLineThrough;
        public bool? textLineThrough {
            get {
                return _textLineThrough;
            }
            set {
                _textLineThrough = value;
            }
        }

        bool? _textUnderline;
        public bool? textUnderline {
            get {
                return _textUnderline;
            }
            set {
                _textUnderline = value;
            }
        }

        private TextWritingMode? _textWritingMode;
        public TextWritingMode? textWritingMode {
            get {
                return _textWritingMode;
            }
            set {
                _textWritingMode = value;
            }
        }
    }
}
