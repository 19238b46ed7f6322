namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents internal style option collection for datapoint.
    /// Use internal properties is only for internal usage, plugins and other configuration shouldn't use this.
    /// </summary>
    public interface IInternalSelectionStyleOption : IInternalDataPointStyleOption
    {
        #region internal
        /// <summary>
        /// Gets whether the datapoint's plot element have adorners. Adorners is used to mark selected plot element.
        /// </summary>
        /// <returns>true|false.</returns>
        bool _getAdorners();

        /// <summary>
        /// Sets whether the datapoint's plot element have adorners. Adorners is used to mark selected plot element.
        /// </summary>
        /// <param name="value">true|false</param>
        void _setAdorners(bool value);
        #endregion
    }
}
