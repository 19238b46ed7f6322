namespace  GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Represents the line attach information.
    /// </summary>
    public class _LineAttachInfo : ILineAttachInfo {
        /// <summary>
        /// Get the start point of the line attachment.
        /// </summary>
        private IPoint _start;
        public IPoint start {
            get {
                return this._start;
            }

            set {
                this._start = value;
            }
        }

        /// <summary>
        /// Get the end point of the line attachment.
        /// </summary>
        private IPoint _end;
        public IPoint end {
            get {
                return this._end;
            }

            set {
                this._end = value;
            }
        }
    }
}
