namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Where a smart pie/donut label stands after <see cref="_RadialBarDataLabelViewEx._setSmartLabelPosition"/>.
    /// </summary>
    public enum _RadialBarLabelPosition
    {
        /// <summary>
        /// Inside its own slice, without a connecting line.
        /// </summary>
        inside,
        /// <summary>
        /// Outside the pie, joined to its slice by a connecting line; such labels take part in the
        /// collision handling around the pie.
        /// </summary>
        wra
    }
}
