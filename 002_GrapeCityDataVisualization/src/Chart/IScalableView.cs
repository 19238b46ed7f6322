namespace GrapeCity.DataVisualization.Chart
{
    internal interface IScalableView :IView
    {
        /// <summary>
        /// Scale is a plain double, and this contract places no range on it.
        /// </summary>
        double _getScale();
        void _setScale(double value);
    }
}
