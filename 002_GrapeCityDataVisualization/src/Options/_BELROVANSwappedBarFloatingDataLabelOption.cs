using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public partial class _BELROVANSwappedBarFloatingDataLabelOption:
        _BaseDataLabelOption,
        IGCESSwappedBarFloatingDataLabelOption,
        IDataLabelOption,
        IOption,
        ICloneable<IGCESSwappedBarFloatingDataLabelOption>{
        #region field
        private double minPaddingInsideValue=0;
        private double paddingOutsideValue=0;
        private IStyleOption connectLineStyleValue;
        #endregion 
        #region property
        ///<summary>
        /// A value in coordinate units along with. It is desirable that this value be greater than that specified by paddingOutside. Floating data labels are not allowed to be inside 
        ///</summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), true, 0, null, true)]
        public double minPaddingInside{
            get => this.minPaddingInsideValue;
            set {
                var newValue = new _NumberValidator(true, 0, null, true).validate(value, "minPaddingInside", this);
                if (newValue != this.minPaddingInsideValue) {
                    this.minPaddingInsideValue = newValue;
                }
            }
        }
        ///<summary>
        /// A value in coordinate units distance between data label and outside. The position between data label and outside.
        ///</summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), true, 0, null, true)]
        public double paddingOutside{
            get => this.paddingOutsideValue;
            set {
                var newValue = new _NumberValidator(true, 0, null, true).validate(value, "paddingOutside", this);
                if (newValue != this.paddingOutsideValue) {
                    this.paddingOutsideValue = newValue;
                }
            }
        }
        ///<summary>
        /// The style of the connecting line. The coordinates are indicated by the data labels as points. If you set the value “false”, the style setting value is ignored. 
        ///</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption connectingLineStyle{
            get => this.connectLineStyleValue;
            set {
               if (this.connectLineStyleValue != value) {
                   this.connectLineStyleValue = value;
               }
            }
        }
        #endregion
        public _BELROVANSwappedBarFloatingDataLabelOption(
            JsonElement? option = default,
            bool? strictMode = default):base(option:default, strictMode:strictMode) {
                if (option != null) {
                    JsonOption.to(this, option, strictMode);
                } 
        }
    }
}
