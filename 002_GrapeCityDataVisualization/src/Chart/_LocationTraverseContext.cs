/*
 * Carries the state of a location-based traversal: the location being tested, a hit flag and a
 * handled flag. The constructor sets both flags to false and the location to null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal class _LocationTraverseContext
        : _TraverseContext
        , ILocationTraverseContext
        , ITraverseContext
    {
        #region constructor
        public _LocationTraverseContext()
        {
            this.hit = false;
            this.handled = false;
            this.location = null;
        }
        #endregion

        #region properties
        /// <summary>
        /// The hit and handled properties are plain wrappers over these backing fields and do no
        /// validation.
        /// </summary>
        private bool _found;
        public bool hit
        {
            get { return this._found; }
            set { this._found = value; }
        }

        private bool _stopped;
        public bool handled
        {
            get { return this._stopped; }
            set { this._stopped = value; }
        }

        private IXyLocation _location;
        public IXyLocation location
        {
            get { return this._location; }
            set { this._location = value; }
        }
        #endregion
    }
}
