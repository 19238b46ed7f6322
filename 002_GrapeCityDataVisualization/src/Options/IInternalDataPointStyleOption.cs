namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents internal style option collection for datapoint.
    /// Use internal properties is only for internal usage, plugins and other configuration shouldn't use this.
    /// </summary>
    public interface IInternalDataPointStyleOption : IInternalStyleOption
    {
        #region internal

        /// <summary>
        /// Gets datapoint's background options. 
        /// Only for Warterfall currently, give background's style for the start, end, total point.
        /// </summary>
        /// <returns><see cref="IStyleOption" />.</returns>
        IStyleOption _getBackgroundStyle();

        /// <summary>
        /// Sets datapoint's background options. 
        /// Only for Warterfall currently, give background's style for the start, end, total point.
        /// </summary>
        /// <param name="value">Background style.</param>
        void _setBackgroundStyle(IStyleOption value);

        /// <summary>
        /// Gets datapoint's symbol element stroke style option. 
        /// </summary>
        /// <returns><see cref="IStyleOption" />.</returns>
        IStyleOption _getSymbolStyle();

        /// <summary>
        /// Sets datapoint's symbol element style option. 
        /// </summary>
        /// <param name="value">Symbol style.</param>
        void _setSymbolStyle(IStyleOption value);

        /// <summary>
        /// Gets datapoint's symbol shape, and for waterfall, its "all" point's first symbol shape. 
        /// It can be different to the datapoint's actual symbol shape, because the actual symbol shape can be varied for post-processing.
        /// </summary>
        /// <returns>Symbol shape.</returns>
        string _getSymbolShape();

        /// <summary>
        /// Sets datapoint's symbol shape, and for waterfall, its "all" point's first symbol shape. 
        /// It can be different to the datapoint's actual symbol shape, because the actual symbol shape can be varied for post-processing.
        /// </summary>
        /// <param name="value">Symbol shape.</param>
        void _setSymbolShape(string value);

        /// <summary>
        /// Gets datapoint's symbol size. 
        /// It can be different to the datapoint's actual symbol size, because the actual symbol size can be varied for post-processing.
        /// </summary>
        /// <returns>Symbol size.</returns>
        double? _getSymbolSize();

        /// <summary>
        /// Sets datapoint's symbol size. 
        /// It can be different to the datapoint's actual symbol size, because the actual symbol size can be varied for post-processing.
        /// </summary>
        /// <param name="value">Symbol size.</param>
        void _setSymbolSize(double? value);

        /// <summary>
        /// Gets datapoint's bar's border radius. 
        /// </summary>
        /// <returns><see cref="IBorderRadiusOption" />.</returns>
        IBorderRadiusOption _getBorderRadius();

        /// <summary>
        /// Sets datapoint's bar's border radius. 
        /// </summary>
        /// <param name="value">Border radius</param>
        void _setBorderRadius(IBorderRadiusOption value);

        /// <summary>
        /// Gets quadrangle stroke option.
        /// </summary>
        /// <returns><see cref="IQuadrangleStyleOption" />.</returns>
        IQuadrangleStyleOption _getQuadrangleStyle();

        /// <summary>
        /// Sets quadrangle stroke option.
        /// </summary>
        /// <param name="value">The quadrangle stroke option.</param>
        void _setQuadrangleStyle(IQuadrangleStyleOption value);

        /// <summary>
        /// Gets line's stroke style option.
        /// Only for Sankey plot .
        /// </summary>
        /// <returns><see cref="IStyleOption" />.</returns>
        IStyleOption _getLineStyle();

        /// <summary>
        /// Sets line's stroke style option.
        /// Only for Sankey plot .
        /// </summary>
        /// <param name="value">Stroke style option.</param>
        void _setLineStyle(IStyleOption value);

        IStyleOption _getAltStyle();

        void _setAltStyle(IStyleOption value);

        #endregion
    }
}
