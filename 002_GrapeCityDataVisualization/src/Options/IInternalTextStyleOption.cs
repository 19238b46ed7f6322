namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents internal text style option collection, use for UI and LIVE Designer.
    /// Use internal properties is only for internal usage, plugins and other configuration shouldn't use this.
    /// </summary>
    public interface IInternalTextStyleOption : IOption
    {
        #region internal
        /// <summary>
        /// INTERNAL USE ONLY: Gets text color.
        /// </summary>
        /// <returns>Text color. Same as SVG "fill" attribute.</returns>
        string _getColor();

        /// <summary>
        /// INTERNAL USE ONLY: Sets text color.
        /// </summary>
        /// <param name="value">Text color. Same as SVG "fill" attribute.</param>
        void _setColor(string value);

        /// <summary>
        /// INTERNAL USE ONLY: Gets text opacity. Same as SVG "fill-opacity".
        /// </summary>
        /// <returns>Fill opacity number.</returns>
        double? _getOpacity();

        /// <summary>
        /// INTERNAL USE ONLY: Sets text opacity. Same as SVG "fill-opacity".
        /// </summary>
        /// <param name="value">Fill opacity number.</param>
        void _setOpacity(double? value);

        /// <summary>
        /// INTERNAL USE ONLY: Gets font size. Same as SVG "font-size".
        /// </summary>
        /// <returns>font size such as "48px".</returns>
        string _getFontSize();

        /// <summary>
        /// INTERNAL USE ONLY: Sets font size. Same as SVG "font-size".
        /// </summary>
        /// <param name="value">font size such as "48px".</param>
        void _setFontSize(string value);

        /// <summary>
        /// INTERNAL USE ONLY: Gets font family. Same as SVG "font-family"
        /// </summary>
        /// <returns>"Times New Roman", "Microsoft YaHei".</returns>
        string _getFontFamily();

        /// <summary>
        /// INTERNAL USE ONLY: Sets font family. Same as SVG "font-family"
        /// </summary>
        /// <param name="value">"Times New Roman", "Microsoft YaHei".</param>
        void _setFontFamily(string value);

        /// <summary>
        /// INTERNAL USE ONLY: Gets font weight. Same as SVG "font-weight".
        /// </summary>
        /// <returns>Font weight such as "normal", "bold", "bolder", "lighter", "100", "200", "300", "400", "500", "600", "700", "800", "900".</returns>        
        string _getFontWeight();

        /// <summary>
        /// INTERNAL USE ONLY: Sets font weight. Same as SVG "font-weight".
        /// </summary>
        /// <param name="value">Font weight such as "normal", "bold", "bolder", "lighter", "100", "200", "300", "400", "500", "600", "700", "800", "900".</param>        
        void _setFontWeight(string value);

        /// <summary>
        /// INTERNAL USE ONLY: Gets font style. Same as SVG "font-style".
        /// </summary>
        /// <returns><see cref="GrapeCity.DataVisualization.Chart.FontStyle" />.</returns>
        GrapeCity.DataVisualization.Chart.FontStyle? _getFontStyle();

        /// <summary>
        /// INTERNAL USE ONLY: Sets font style. Same as SVG "font-style".
        /// </summary>
        /// <param name="value"><see cref="GrapeCity.DataVisualization.Chart.FontStyle" />.</param>
        void _setFontStyle(GrapeCity.DataVisualization.Chart.FontStyle? value);

        /// <summary>
        /// INTERNAL USE ONLY: Gets text decoration. Same as SVG "text-decoration".
        /// </summary>
        /// <returns><see cref="ITextDecorationOption" />.</returns>
        ITextDecorationOption _getTextDecoration();

        /// <summary>
        /// INTERNAL USE ONLY: Sets text decoration. Same as SVG "text-decoration".
        /// </summary>
        /// <param name="value"><see cref="ITextDecorationOption" />.</param>
        void _setTextDecoration(ITextDecorationOption value);

        /// <summary>
        /// INTERNAL USE ONLY: Gets text overflow. Same as SVG "text-overflow".
        /// </summary>
        /// <returns>Text overflow. <see cref="TextOverflow" />.</returns>
        TextOverflow? _getOverflow();

        /// <summary>
        /// INTERNAL USE ONLY: Sets text overflow. Same as SVG "text-overflow".
        /// </summary>
        /// <param name="value">Text overflow. <see cref="TextOverflow" />.</param>
        void _setOverflow(TextOverflow? value);

        /// <summary>
        /// INTERNAL USE ONLY: Gets text writing mode. Same as SVG "writing-mode".
        /// </summary>
        /// <returns>Text writing mode. <see cref="GrapeCity.DataVisualization.Chart.TextWritingMode" />.</returns>
        GrapeCity.DataVisualization.Chart.TextWritingMode? _getWritingMode();

        /// <summary>
        /// INTERNAL USE ONLY: Sets text writing mode. Same as SVG "writing-mode".
        /// </summary>
        /// <param name="value">Text writing mode. <see cref="GrapeCity.DataVisualization.Chart.TextWritingMode" />.</param>
        void _setWritingMode(GrapeCity.DataVisualization.Chart.TextWritingMode? value);

        /// <summary>
        /// INTERNAL USE ONLY: Gets text align. Same as SVG "text-anchor".
        /// </summary>
        /// <returns>Text align <see cref="HAlign" />.</returns>
        HAlign? _getAlignment();

        /// <summary>
        /// INTERNAL USE ONLY: Sets text align. Same as SVG "text-anchor".
        /// </summary>
        /// <param name="value">Text align <see cref="HAlign" />.</param>
        void _setAlignment(HAlign? value);
        #endregion
    }
}
