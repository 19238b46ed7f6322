namespace GrapeCity.DataVisualization.Options
{
    //!Suppress Warning 2070
    public enum HeaderFooterWidthOptionType
    {
        /// <summary>
        /// Has a single member, so the type carries only the Auto choice, which is zero.
        /// </summary>
        Auto,// "auto"
    }
}
