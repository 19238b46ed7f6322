namespace  GrapeCity.DataVisualization.Chart {
    /// <remarks>
    /// The line attachment agent.
    /// </remarks>
    public abstract class _LineAttachmentAgent : _AttachmentAgent {
        public abstract ILineAttachInfo lineAttachmentInfo(IQueryInterface obj );

        public override string _type() {
            return AttachmentTypes.line;
        }

        /// <summary>
        /// It returns a bool value to indicate whether the object is match this agent.
        /// </summary>
        /// <param name="obj">The object to match.</param>
        public override bool _filter(IQueryInterface obj ) {
            return true;
        }

        /// <summary>
        /// Called when a overlay item view attach to the agent.
        /// </summary>
        /// <param name="overlayItemView">The overlay item view to attach.</param>
        public override void _onAttached(IOverlayItemView overlayItemView ) {
        }
    }
}
