namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// krew radar's annotation position offset config.
    /// </summary>
    public interface IKrewRadarReferenceLineLabelOffsetOption : IOption
    {
        /// <summary>
        /// offset of annotation in date axis.
        /// </summary>
        string offset { get; set; }
    }
}
