namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents internal style option collection.
    /// Use internal properties is only for internal usage, plugins and other configuration shouldn't use this.
    /// </summary>
    public interface IInternalStyleOption : IOption
    {
        #region internal
        /// <summary>
        /// Gets opacity of plot element filling.
        /// </summary>
        /// <returns>Fill opacity.</returns>
        double? _getFillOpacity();

        /// <summary>
        /// Sets opacity of plot element filling.
        /// </summary>
        /// <param name="value">Fill opacity.</param>
        void _setFillOpacity(double? value);

        /// <summary>
        /// Gets opacity of plot element stroke.
        /// </summary>
        /// <returns>Stroke opacity.</returns>
        double? _getStrokeOpacity();

        /// <summary>
        /// Sets opacity of plot element stroke.
        /// </summary>
        /// <param name="value">Stroke opacity.</param>
        void _setStrokeOpacity(double? value);

        /// <summary>
        /// Gets plot element's stroke option. 
        /// Both svg stroke attribute and with an additional stroke for SJS.
        /// </summary>
        /// <returns><see cref="IColorOption" />.</returns>
        IColorOption _getStroke();

        /// <summary>
        /// Sets plot element's stroke option. 
        /// Both svg stroke attribute and with an additional stroke for SJS.
        /// </summary>
        /// <param name="value">Stroke option.</param>
        void _setStroke(IColorOption value);

        /// <summary>
        /// Gets width of plot element's stroke.
        /// Both svg stroke-width attribute and with an additional stroke for SJS.
        /// </summary>
        /// <returns>Stroke width.</returns>
        double? _getStrokeWidth();

        /// <summary>
        /// Sets width of plot element's stroke. 
        /// Both svg stroke-width attribute and with an additional stroke for SJS.
        /// </summary>
        /// <param name="value">Stroke width.</param>
        void _setStrokeWidth(double? value);

        /// <summary>
        /// Gets plot element stroke's dash pattern.
        /// Same as SVG stroke-dasharray.
        /// </summary>
        /// <returns>Dash pattern.</returns>
        string _getStrokeDasharray();

        /// <summary>
        /// Sets plot element stroke's dash pattern.
        /// Same as SVG stroke-dasharray.
        /// </summary>
        /// <param name="value">Dash pattern.</param>
        void _setStrokeDasharray(string value);

        /// <summary>
        /// Gets plot element's fill color option.
        /// </summary>
        /// <returns><see cref="IColorOption" />.</returns>
        IColorOption _getFill();

        /// <summary>
        /// Sets plot element's fill color option.
        /// </summary>
        /// <param name="value">Fill color option.</param>
        void _setFill(IColorOption value);
        #endregion
    }
}
