/*
 * Defines the field descriptors of a data schema. A base class stores the name, data type and
 * source name, and one subclass per kind (boolean, date, null, number, string) fixes the DataType
 * and reports a type string. The date kind also carries the parser used to read its values as
 * dates. The name accessors return the stored name unless overridden, and equality is decided by
 * kind plus name.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    //_BaseDataField
    public abstract class _BaseDataField: IDataField {
        /// <summary>
        /// Backing value of _type(), fixed at construction.
        /// </summary>
        private readonly DataType _type22;

        //_name
        // readonly
        public string _name { get; private set; }
        //_dataSource
        // readonly
        public string _dataSource { get; private set; }

        //_BaseDataField
        public _BaseDataField(
            string       name,
            DataType type,
            string       dataSource
            ) {
            _name = name;
            _type22 = type;
            _dataSource = dataSource;
        }

        /// <summary>
        /// Leaves the type unset, so _type() returns DataType's default value for fields built this
        /// way.
        /// </summary>
        public _BaseDataField(string name, string dataSource)
        {
            _name = name;
            _dataSource = dataSource;
        }

        //[IDataField]
        //_type
        public DataType _type() {
            return _type22;
        }

        public virtual string _getName()
        {
            return _name;
        }

        /// <summary>
        /// The encoding and display names equal _name here; subclasses may override each one
        /// separately.
        /// </summary>
        public virtual string _getEncodingName()
        {
            return _name;
        }

        public virtual string _getDisplayName()
        {
            return _name;
        }

        /// <summary>
        /// Each subclass returns a fixed lowercase tag for its kind, for example "date" for
        /// _DateDataField.
        /// </summary>
        public abstract string _getDataType();

        //[IEquatable<IDataField>]
        //equalsWith
        public virtual bool equalsWith(IDataField other) {
            // The same reference is equal without further checks.
            if (this == other) {
                return true;
            } else if (!(other != null)) {
                return false;
            } else if (other is _BaseDataField && (other as _BaseDataField)._type() == _type()) {
                // The data source is not compared, so two number fields named "price" from
                // different sources count as equal.
                return _name == other._name;
            } else {
                return false;
            }
        }
    }

    //BooleanDataField
    public class _BooleanDataField: _BaseDataField, IBooleanDataField {
        //_BooleanDataField
        public _BooleanDataField(
            string name,
            string dataSource
        ): base(name, DataType.Boolean, dataSource) {
        }

        public override string _getDataType()
        {
            return "boolean";
        }
    }

    //DateDataField
    public class _DateDataField: _BaseDataField, IDateDataField {
        /// <summary>
        /// Parser supplied when the field is created; it lets string values of this field be read
        /// as dates.
        /// </summary>
        private readonly IDateStringParser _dateParser33;
        
        //_dateParser
        public IDateStringParser _dateParser() {
            return _dateParser33;
        }
        
        //_DateDataField
        public _DateDataField(
            string name,
            string dataSource,
            IDateStringParser dateParser
        ): base(name, DataType.Date, dataSource) {
            _dateParser33 = dateParser;
        }

        public override string _getDataType()
        {
            return "date";
        }
    }

    //NullDataField
    public class _NullDataField: _BaseDataField, INullDataField {
        //_NullDataField
        public _NullDataField(
            string name,
            string dataSource
        ): base(name, DataType.Unknown, dataSource) {
        }

        /// <summary>
        /// The schema builder keeps a property at this kind while none of its values so far fit
        /// another kind; DataType.Unknown marks that.
        /// </summary>
        public override string _getDataType()
        {
            return "null";
        }
    }

    //NumberDataField
    public class _NumberDataField: _BaseDataField, INumberDataField {
        //_NumberDataField
        public _NumberDataField(
            string name,
            string dataSource
        ): base(name, DataType.Number, dataSource) {
        }

        public override string _getDataType()
        {
            return "number";
        }
    }

    //StringDataField
    public class _StringDataField: _BaseDataField, IStringDataField {
        //_StringDataField
        public _StringDataField(
            string name,
            string dataSource
        ): base(name, DataType.String, dataSource) {
        }

        public override string _getDataType()
        {
            return "string";
        }
    }
}
