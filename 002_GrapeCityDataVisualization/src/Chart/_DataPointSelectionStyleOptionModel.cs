/*
 * Holds the selection style for a data point: it extends the data-point style options with an
 * adorners flag. The constructor copies that flag from a source option, or sets it to false when
 * none is given.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Resource.Attribute;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataPointSelectionStyleOptionModel : _DataPointStyleOptionModel, ISelectionStyleOption, IInternalSelectionStyleOption
    {
        /// <summary>
        /// Passes no source option, so adorners is false and the base class gets null.
        /// </summary>
        public static _DataPointSelectionStyleOptionModel _buildEmptySelectionStyleOption()
        {
            return new _DataPointSelectionStyleOptionModel(null);
        }

        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool adorners
        {
            get => this._getAdorners();
            set
            {
                // Comparing first means assigning the current value raises no change notification.
                if (this.adorners != value)
                {
                    this._setAdorners(value);
                    this._onPropertyChanged("adorners");
                }
            }
        }

        private bool _Adorners;

        public bool _getAdorners()
        {
            return this._Adorners;
        }

        /// <summary>
        /// Writes the field directly and raises no notification, unlike the adorners setter.
        /// </summary>
        public void _setAdorners(bool value)
        {
            this._Adorners = value;
        }

        public _DataPointSelectionStyleOptionModel(ISelectionStyleOption option) : base(option)
        {
            this._Adorners = false;
            if (option != null)
            {
                this._Adorners = option.adorners;
            }
        }
    }
}
