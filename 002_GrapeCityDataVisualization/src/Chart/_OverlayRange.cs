/*
 * Stores an optional x and y window for an overlay as four nullable bounds, each read and written
 * straight through its backing field with no checks.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayRange : IOverlayRange
    {
        /// <summary>
        /// Null means no bound was set; nothing here checks that a min stays below its max, so
        /// swapped values are kept as given.
        /// </summary>
        private double? _minX;

        public double? minX
        {
            get
            {
                return this._minX;
            }
            set
            {
                this._minX = value;
            }
        }

        private double? _maxX;

        public double? maxX
        {
            get
            {
                return this._maxX;
            }
            set
            {
                this._maxX = value;
            }
        }

        private double? _minY;

        public double? minY
        {
            get
            {
                return this._minY;
            }
            set
            {
                this._minY = value;
            }
        }

        private double? _maxY;

        public double? maxY
        {
            get
            {
                return this._maxY;
            }
            set
            {
                this._maxY = value;
            }
        }
    }
}
