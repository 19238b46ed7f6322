/*
 * Reports the outcome of one label positioning attempt as three independent settable values: a
 * success flag, a result code and whether a retry is allowed.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PositionLabelResult
    {
        private bool _success;

        private PositionLabelResultCode _resultCode;

        private bool _canRetry;

        public bool success
        {
            get
            {
                return this._success;
            }
            set
            {
                this._success = value;
            }
        }

        public PositionLabelResultCode resultCode
        {
            get
            {
                return this._resultCode;
            }
            set
            {
                this._resultCode = value;
            }
        }

        public bool canRetry
        {
            get
            {
                return this._canRetry;
            }
            set
            {
                this._canRetry = value;
            }
        }

        /// <summary>
        /// A new instance starts with success and canRetry false and resultCode at the enum's
        /// default value. Nothing keeps the three values consistent, so callers must set each one.
        /// </summary>
        public _PositionLabelResult()
        {
        }
    }
}
