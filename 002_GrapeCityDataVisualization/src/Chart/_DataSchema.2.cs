// Plain copy, moved unchanged from _DataSchemaBuilder.cs (by way of _DataSchemaBuilder.out.cs); the other copy in _DataSchema.cs reads hidden constants.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    //_DataSchema
    public class _DataSchema: IDataSchema {
        // readonly
        protected readonly Dictionary< string, IDataField > _fields;
        // _name
        // readonly
        public string _name { get; private set; }

        //_DataSchema
        public _DataSchema(
            Dictionary<string, IDataField> fields,
            string name
        ) {
            _fields = fields;
            _name = name;
        }

        //_setDataField
        public void _setDataField(string fieldName, IDataField dataField) {
            if (fieldName == null) {
                return;
            }
            _fields.@set(fieldName, dataField);
        }

        //_getDataField
        public IDataField _getDataField(string fieldName) {
            if (fieldName == null) {
                return null;
            }
            return _fields.@get(fieldName);
        }

        //_getFieldNames
        public List<string> _getFieldNames() {
            return _Utility._getPropertyNames(_fields, false);
        }

        //equalsWith
		public bool equalsWith(IDataSchema other) {
			return this == other;
		}
	}
}
