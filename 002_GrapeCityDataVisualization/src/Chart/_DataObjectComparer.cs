/*
 * Compares two data objects by the value each holds under a data field's name. The field is first
 * resolved through _DataFieldExtension._getDataField. Both values are then read as number, string,
 * date or boolean by the matching _DataItemExtension helper and passed to the shared
 * _DataValueTypeComparer. Date fields read with the field's own date parser.
 */
namespace GrapeCity.DataVisualization.Chart {
	public class _DataObjectComparer {
		public static readonly _DataObjectComparer _defaultComparer=new _DataObjectComparer();

		public double _compare(object a,object b,IDataField dataField) {
			dataField=_DataFieldExtension._getDataField(dataField);
			if (dataField is INumberDataField) {
				var numberDataField=dataField as INumberDataField;
				return _DataValueTypeComparer._defaultDataValueTypeComparer._compare(_DataItemExtension._numberValueOrNull(a,numberDataField._name),_DataItemExtension._numberValueOrNull(b,numberDataField._name));
			}
			else if (dataField is IStringDataField) {
				var stringDataField=dataField as IStringDataField;
				return _DataValueTypeComparer._defaultDataValueTypeComparer._compare(_DataItemExtension._stringValueOrNull(a,stringDataField._name),_DataItemExtension._stringValueOrNull(b,stringDataField._name));
			}
			else if (dataField is IDateDataField) {
				var dateDataField=dataField as IDateDataField;
				return _DataValueTypeComparer._defaultDataValueTypeComparer._compare(_DataItemExtension._dateValueOrNull(a,dateDataField._name,dateDataField._dateParser()),_DataItemExtension._dateValueOrNull(b,dateDataField._name,dateDataField._dateParser()));
			}
			else if (dataField is IBooleanDataField) {
				var booleanDataField=dataField as IBooleanDataField;
				return _DataValueTypeComparer._defaultDataValueTypeComparer._compare(_DataItemExtension._boolValueOrNull(a,booleanDataField._name),_DataItemExtension._boolValueOrNull(b,booleanDataField._name));
			}
			// A field of none of the four kinds makes the two objects compare as equal.
			return 0;
		}
	}
}
