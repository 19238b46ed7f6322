namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// How the members of a type marked with <see cref="JsonObjectAttribute"/> are serialized.
    /// </summary>
    public enum MemberSerialization
    {
        /// <summary>
        /// Every public member is serialized unless it is marked to be ignored.
        /// </summary>
        OptOut
    }
}
