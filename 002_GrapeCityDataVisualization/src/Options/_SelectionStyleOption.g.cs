using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <exclude/>
    public class _SelectionStyleOption : _BaseDataPointStyleOption,ISelectionStyleOption, IInternalSelectionStyleOption
    {
        private bool _adorners;
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool adorners
        {
           get{ return _adorners;}
           set{ if (_adorners != value)
                {
                   _adorners = ((bool)value);
                }
           }
        }

        public bool _getAdorners()
        {
            return _adorners;
        }

        public void _setAdorners(bool value)
        {
            _adorners = value;
        }

        public _SelectionStyleOption(JsonElement? option = null, bool? strictMode = null):base(null, strictMode)
        {
            _adorners = false;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
