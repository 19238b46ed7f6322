/*
 * Presents a multi-functional data label option as an IAnnotationPosition, answering one query
 * name. Position and placement are read from the wrapped option on every access rather than
 * copied. Later changes to the option therefore show through this proxy.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataLabelAttachmentAgentProxy : IQueryInterface, IAnnotationPosition
    {
        public _DataLabelAttachmentAgentProxy(IMultiFunctionalDataLabelOption option)
        {
            this._option = option;
        }

        public IQueryInterface queryInterface(string name)
        {
            // This is the query name the point attachment agents use to fetch an
            // IAnnotationPosition.
            if (name == "Vrm8LcXYlYDgqk6T6VrrDARglAWCoj")
            {
                return this;
            }

            return null;
        }

        public AnnotationPosition position
        {
            get
            {
                return this._option.position;
            }
        }

        public Placement placement
        {
            get
            {
                return this._option.placement;
            }
        }

        private readonly IMultiFunctionalDataLabelOption _option;
    }
}
