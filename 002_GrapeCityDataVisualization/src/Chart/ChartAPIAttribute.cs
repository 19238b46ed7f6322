using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Tells the scope of an API and the version it stands in since.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class ChartAPIAttribute : Attribute
    {
        public ChartAPIAttribute(APIScope scope, string since = null)
        {
            Scope = scope;
            Since = since;
        }

        public APIScope Scope { get; private set; }

        public string Since { get; private set; }
    }
}
