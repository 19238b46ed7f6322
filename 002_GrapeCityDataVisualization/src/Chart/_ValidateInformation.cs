/*
 * Bundles the inputs for checking one label's placement: the label's position information, the pie
 * centre, the view rectangle, the drawing direction and the layout options. Every member is a
 * plain read/write property with no checks. The object only groups values that one caller fills in
 * and another reads.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ValidateInformation
    {
        private _LabelPositionInformation _posInfo;

        private IPoint _pieCenter;

        private IRectangle _viewRect;

        private bool _clockwise;

        private _LabelLayoutInfo _layoutOption;

        public _LabelPositionInformation posInfo
        {
            get
            {
                return this._posInfo;
            }
            set
            {
                this._posInfo = value;
            }
        }

        public IPoint pieCenter
        {
            get
            {
                return this._pieCenter;
            }
            set
            {
                this._pieCenter = value;
            }
        }

        public IRectangle viewRect
        {
            get
            {
                return this._viewRect;
            }
            set
            {
                this._viewRect = value;
            }
        }

        public bool clockwise
        {
            get
            {
                return this._clockwise;
            }
            set
            {
                this._clockwise = value;
            }
        }

        public _LabelLayoutInfo layoutOption
        {
            get
            {
                return this._layoutOption;
            }
            set
            {
                this._layoutOption = value;
            }
        }

        /// <summary>
        /// clockwise starts false, and the other properties keep their type defaults until a caller
        /// assigns them.
        /// </summary>
        public _ValidateInformation()
        {
        }
    }
}
