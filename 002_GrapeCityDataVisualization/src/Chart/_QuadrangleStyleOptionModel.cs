/*
 * Models a style that adds four per-side border styles to the inherited fill and stroke settings.
 * Each border is held as a _StyleOptionModel produced by _buildOption, so after construction no
 * border field is null and each one can report whether it changed. Setting a border stores the
 * normalized value and raises a property-change notification, which marks this object as changed.
 * _isChanged then reports a change made anywhere in this object or in any of its borders.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _QuadrangleStyleOptionModel : _StyleOptionModel, IQuadrangleStyleOption
    {
        private _StyleOptionModel leftBorderField;
        private _StyleOptionModel topBorderField;
        private _StyleOptionModel rightBorderField;
        private _StyleOptionModel bottomBorderField;

        /// <summary>
        /// Same as calling the constructor with null, so all four borders start as new empty style
        /// models.
        /// </summary>
        public static _QuadrangleStyleOptionModel _buildEmptyQuadrangleStyleOption() {
            return new _QuadrangleStyleOptionModel(null);
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), canConvertFromString:true)]
        public IStyleOption leftBorder
        {
            get
            {
                return leftBorderField;
            }
            set
            {
                // This compares references against the stored model, so assigning the same model
                // instance does nothing. A plain IStyleOption that is not a model is always
                // unequal here and gets wrapped in a fresh model on every assignment. A null value
                // is stored as an empty model, so the getter never returns null.
                if(leftBorderField != value)
                {
                    leftBorderField = _buildOption(value);

                    _onPropertyChanged("leftBorder");
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), canConvertFromString:true)]
        public IStyleOption topBorder
        {
            get
            {
                return topBorderField;
            }
            set
            {
                if(topBorderField != value)
                {
                    // Same normalization and notification as leftBorder: null becomes an empty
                    // model and other options are wrapped or reused.
                    topBorderField = _buildOption(value);

                    _onPropertyChanged("topBorder");
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), canConvertFromString:true)]
        public IStyleOption rightBorder
        {
            get
            {
                return rightBorderField;
            }
            set
            {
                if(rightBorderField != value)
                {
                    rightBorderField = _buildOption(value);

                    _onPropertyChanged("rightBorder");
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), canConvertFromString:true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), canConvertFromString:true)]
        public IStyleOption bottomBorder
        {
            get
            {
                return bottomBorderField;
            }
            set
            {
                if(bottomBorderField != value)
                {
                    bottomBorderField = _buildOption(value);

                    _onPropertyChanged("bottomBorder");
                }
            }
        }

        /// <summary>
        /// Turns any input into a non-null model. Null becomes a new empty model. An existing
        /// _StyleOptionModel is reused as the same instance, so later edits to it show through this
        /// object. Any other implementation is wrapped with the _StyleOptionModel constructor.
        /// </summary>
        private _StyleOptionModel _buildOption(IStyleOption option) {
            if(option == null) {
                return _StyleOptionModel._buildEmptyStyleOption();
            }

            if(option is _StyleOptionModel) {
                return option as _StyleOptionModel;
            }

            return new _StyleOptionModel(option);
        }

        public _QuadrangleStyleOptionModel(IQuadrangleStyleOption option) : base(option) {
            // Borders are read from the source only when it exists, but _buildOption runs in every
            // case, which guarantees the non-null fields that _isChanged dereferences.
            leftBorderField = _buildOption(option == null ? null : option.leftBorder);
            topBorderField = _buildOption(option == null ? null : option.topBorder);
            rightBorderField = _buildOption(option == null ? null : option.rightBorder);
            bottomBorderField = _buildOption(option == null ? null : option.bottomBorder);
        }

        public override bool _isChanged()
        {
            // Stops at the first part that reports a change. For example, if only bottomBorder's
            // stroke was set through its setter, the first four operands are false and the last
            // one returns true.
            return base._isChanged()
            || leftBorderField._isChanged()
            || topBorderField._isChanged()
            || rightBorderField._isChanged()
            || bottomBorderField._isChanged()
            ;
        }
    }
}
