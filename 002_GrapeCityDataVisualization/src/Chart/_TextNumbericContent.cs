/*
 * Holds a nullable number together with its display text, regenerating the text whenever the
 * number is set through the constructor or the number setter. The text comes from the supplied
 * string formatter and format when a formatter is present, otherwise from the number's own string
 * conversion.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextNumbericContent : ITextNumberContent
    {
        readonly private string format;

        private string _text;
        public string text
        {
            get
            {
                return _text;
            }
            set
            {
                // Setting text directly leaves number unchanged, and the next number assignment
                // overwrites it.
                _text = value;
            }
        }

        double? _number;
        public double? number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
                update();
            }
        }

        readonly private IStringFormatting stringFormatting;

        public IStyle style { get; private set; }

        public string _format()
        {
            return format;
        }

        public IStringFormatting _stringFormatting()
        {
            return stringFormatting;
        }

        /// <summary>
        /// The copy shares the formatter and format and recomputes its text from the number, so
        /// text set directly is not carried over.
        /// </summary>
        public ITextContent _clone()
        {
            return new _TextNumbericContent(number, _format(), stringFormatting);
        }
        public _TextNumbericContent(double? number, string format, IStringFormatting stringFormatting)
        {
            this._number = number;
            this.stringFormatting = stringFormatting;
            this.format = format;
            update();
        }

        void update()
        {
            if (stringFormatting != null)
            {
                // number is converted to DataValueType before being passed to the formatter
                // together with the stored format.
                text = stringFormatting.format(format,(DataValueType)number);
            }
            else
            {
                text = number.toString();
            }
        }
    }
}
