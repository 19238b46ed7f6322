// Copies kept out of the build, moved unchanged from _DataFieldExtension.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    //_BaseBinding
    public class _DataFieldBinding: _BaseBinding<DataValueType> {
        /// <summary>
        /// Kept so _convert can decide whether values need date handling.
        /// </summary>
        private readonly IDataField _IdataField;

        //_DataFieldBinding
        public _DataFieldBinding(IDataField dataField): base(dataField._name) {
            _IdataField = dataField;
        }

        //@override _splitPath
        protected override System.Collections.Generic.List<string> _splitPath(string path) {
            // The whole path is one segment, so a name containing dots is not split into nested
            // steps; a null path gives no segments.
            if (path != null) {
                return new System.Collections.Generic.List<string>() {path};
            }
            return new System.Collections.Generic.List<string>(){};
        }

        //@override _convert
        protected override DataValueType _convert(object value) {
            // Values of a non-date field come back as the plain data value. For a date field, a
            // null value is returned through AsDate. A value whose type matches the check below is
            // parsed from its string form with the field's date parser, and a failed parse keeps
            // the plain value.
            var dataValue = value.AsDataValueType();
            // date
            if (_IdataField is IDateDataField) {
                var dateDataField = _IdataField as IDateDataField;
                if (dataValue._isNull()) {
                    return dataValue.AsDate();
                }

                if (Functions.TypeOf(dataValue) == dt.j("",62468)) {
                    var date = dateDataField._dateParser()._parseDate(dataValue.AsString());
                    if (date != null) {
                        return date;
                    }
                }
            }
            return dataValue;
        }
        
        //@override
        protected override object _getValueFromUnsupportedPath(object obj, string path) {
            // Returns null whatever object and path it receives.
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    //_BaseBinding
    public class _DataItemBinding : _BaseBinding<DataValueType> {
        
        //_DataItemBinding
        public _DataItemBinding(string path): base(path) {
        }

        //@override _splitPath
        protected override System.Collections.Generic.List<string> _splitPath(string path) {
            // Same single-segment rule as the field binding: dotted paths stay whole, and null
            // gives no segments.
            if (path != null) {
                return new System.Collections.Generic.List<string>() {path};
            }
            return new System.Collections.Generic.List<string>() {};
        }
        
        //@override _convert
        protected override DataValueType _convert(object value) {
            // Unlike the field binding, there is no date parsing; the value is only converted to a
            // data value.
            return value.AsDataValueType();
        }
        
        //@override
        protected override object _getValueFromUnsupportedPath(object obj, string path) {
            return null;
        }
    }
}
