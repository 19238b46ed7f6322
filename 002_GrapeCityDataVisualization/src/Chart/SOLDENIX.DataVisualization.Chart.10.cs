/*
 * Declares shared chart contracts: int-backed enums for bubble pointer sides, color kinds, font
 * styles and numbered error codes, a key/value enumeration callback, and interfaces that views,
 * shapes, definitions and transforms implement. None of it has method bodies, so each interface
 * only fixes the members that implementations must provide and that callers may rely on. These
 * include paired _measure and _layout methods on axis and label views, traversal methods that hand
 * a caller-supplied context to callbacks, and getter/setter pairs for mutable state. Every enum
 * member carries an explicit value, so its number defines it, not its position in the declaration.
 */
namespace GrapeCity.DataVisualization.Chart {

    /// <summary>
    /// Values run 0 to 3, so default(BubblePointerType), as in an unassigned field, is Bottom.
    /// Casting an int outside 0..3 still compiles and yields an unnamed value, so a switch over
    /// this enum needs a default branch to cover it.
    /// </summary>
    public enum BubblePointerType: int {
        Bottom = 0,
        Top = 1,
        Left = 2,
        Right = 3,
    }

    /// <summary>
    /// LinearGradient is 0 and therefore the default value. Because the values are explicit,
    /// (ColorType)2 is CssColor no matter where the members are declared.
    /// </summary>
    public enum ColorType: int {
        LinearGradient = 0,
        RadialGradient = 1,
        CssColor = 2,
        Pattern = 3,
    }

    /// <summary>
    /// The value comes before the key in the parameter list, so a lambda written as (v, k) =&gt;
    /// ... receives the value in v. The void return gives the callback no way to signal through its
    /// result that enumeration should stop.
    /// </summary>
    public delegate void EnumerateObjectCallback<T>(T value, string key);

    /// <summary>
    /// Values fall into numbered blocks: 0 for None, 1 to 12 for general codes, blocks led by
    /// marker members at 2000, 3000, 4000 and 5000, a lone code at 6001, and named codes from 7001
    /// on. A stored or transmitted code keeps its meaning only while these numbers stay fixed. A
    /// new member therefore takes an unused number rather than shifting the others.
    /// </summary>
    public enum ErrorCode: int {
        /// <summary>
        /// None is 0, so default(ErrorCode) and any zero-initialized ErrorCode field read as None.
        /// </summary>
        None = 0,
        AssertPrompt = 1,
        OptionPrompt = 2,
        PluginPrompt = 3,
        RuntimePrompt = 4,
        InvalidArgument = 5,
        LegalNumberValueRequired = 6,
        IntegerValueRequired = 7,
        LowerThanOrEqualToNumberValueRequired = 8,
        GreaterThanOrEqualToNumberValueRequired = 9,
        /// <summary>
        /// Unknown sits at 10, between the numeric-bound codes at 9 and 11. Related codes are
        /// therefore not guaranteed to be contiguous, and range tests over the 1 to 12 block should
        /// not assume they are.
        /// </summary>
        Unknown = 10,
        LowerThanNumberValueRequired = 11,
        GreaterThanNumberValueRequired = 12,
        /// <summary>
        /// This marker equals the block's lower bound, and the codes after it count up from it. For
        /// example, ParsingXMLError is CoreBegin + 7 = 2007, and a test such as code &gt; CoreBegin
        /// &amp;&amp; code &lt; OptionBegin selects this block.
        /// </summary>
        CoreBegin = 2000,
        CoreUnexpectedValue = 2001,
        NumberRequired = 2002,
        BooleanRequired = 2003,
        StringRequired = 2004,
        DateRequired = 2005,
        UnexpectedValueType = 2006,
        ParsingXMLError = 2007,
        FormatInvalid = 2008,
        TooManyPercent = 2009,
        TooManyPermill = 2010,
        MethodNotImplemented = 2011,
        InvalidRectangle = 2012,
        InvalidRefParameter = 2013,
        MissingTemplatePart = 2014,
        CreateControlFailed = 2015,
        FunctionExpected = 2016,
        CoordinateSystemTypeNotFound = 2017,
        Invalid_URL = 2018,
        Invalid_Base64Image = 2019,
        /// <summary>
        /// The option block's codes run from 3001 to 3018 and resume at 3020, so (ErrorCode)3019
        /// has no name and prints as the bare number.
        /// </summary>
        OptionBegin = 3000,
        UnexpectedValue = 3001,
        UnexpectedNullValue = 3002,
        UnexpectedNaNValue = 3003,
        DuplicatedRowColumn = 3004,
        PositiveOrZeroExpected = 3005,
        MaxLessThanMin = 3006,
        UnexpectedNegativeValue = 3007,
        UnitIntervalExpected = 3008,
        PositiveIntegerExpected = 3009,
        PositiveNumberExpected = 3010,
        UnexpectedLogBaseValue = 3011,
        WrongLegendMerge = 3012,
        WrongGraphJson = 3013,
        TextStyleRequired = 3014,
        OverlayStyleRequired = 3015,
        StyleRequired = 3016,
        PathAnnotationRequired = 3017,
        WrongGradientPosition = 3018,
        NonNullablePropertyValueRequired = 3020,
        UnexpectedDuplicatedOrExistingFieldName = 3021,
        /// <summary>
        /// The plugin block holds five codes, 4001 to 4005.
        /// </summary>
        PluginBegin = 4000,
        PluginNullType = 4001,
        PluginInvalidType = 4002,
        PluginNull = 4003,
        PluginTypeExist = 4004,
        PluginNullName = 4005,
        /// <summary>
        /// The assert block holds codes 5001 to 5006.
        /// </summary>
        AssertBegin = 5000,
        HslColorRequired = 5001,
        WrongDimensionMerge = 5002,
        NoMatchedPlace = 5003,
        UnexpectedEmptyArray = 5004,
        NotEqual = 5005,
        OperationIsNotPermitted = 5006,
        /// <summary>
        /// 6001 lies outside every marker-led block, and no member is declared at 6000. A range
        /// test anchored on the Begin members therefore does not capture it.
        /// </summary>
        CyclicDataExisted = 6001,
        /// <summary>
        /// Codes the chart code raises by name outside the blocks above, numbered from 7001.
        /// </summary>
        A0 = 7001,
        AN0103 = 7002,
        A_ERROR = 7003,
        /// <summary>
        /// Names in this range look alike but have different values. ArgumentInvalid is 7004,
        /// Argument_IllegalArgument is 7006, and the general InvalidArgument is 5. Comparisons are
        /// by value, so a check for one of them never matches another.
        /// </summary>
        ArgumentInvalid = 7004,
        ArgumentNull = 7005,
        Argument_IllegalArgument = 7006,
        Argument_IncorrectValue = 7007,
        Argument_ValueCannotNull = 7008,
        /// <summary>
        /// AssertFailed (7009), Assert_Failed (7010), AssertionError (7011) and AssertionFailed
        /// (7012) are four distinct values. Treating them as one requires comparing against each.
        /// </summary>
        AssertFailed = 7009,
        Assert_Failed = 7010,
        AssertionError = 7011,
        AssertionFailed = 7012,
        AxisUnit_UnitError = 7013,
        CannotFindChart = 7014,
        Chart_Calculate_DescendingSequence_Error = 7015,
        Chart_InvalidCategoryEncoding = 7016,
        Chart_InvalidInput = 7017,
        ConversionError = 7018,
        CoordinateSystemNotFound = 7019,
        Core_0401 = 7020,
        D3106 = 7021,
        DUPLICATE_PARAMETER_VALUE = 7022,
        DataBindingFieldNotFound = 7023,
        DuplicateAggregateAlias = 7024,
        DuplicateFieldName = 7025,
        DuplicatedDataFieldName = 7026,
        E_INVALID_OPTION = 7027,
        EmptyDataOption = 7028,
        EmptyStringNotAllowed = 7029,
        ErrLD_CssColorFormat = 7030,
        Error_Unexpected = 7031,
        ExpectBoolean = 7032,
        ExpectIBarCartesianPointView = 7033,
        ExpectNumber = 7034,
        ExpectString = 7035,
        FlowsDataNoDropOff = 7036,
        FontSize_ValueError = 7037,
        Givl7ab8yntjjh5l4ujtA = 7038,
        INVALID_LOG_BASE = 7039,
        INVALID_RANGE = 7040,
        INVALID_VALUE = 7041,
        /// <summary>
        /// IntegerRequired (7042) is a separate value from IntegerValueRequired (7) in the general
        /// block, and the two never compare equal.
        /// </summary>
        IntegerRequired = 7042,
        InternalError = 7043,
        Internal_EncodingDefinitionUndefined = 7044,
        Internal_Error_0006 = 7045,
        Internal_Error_0008 = 7046,
        /// <summary>
        /// InvalidArg (7047) differs from InvalidArgument (5) and _invalidArgument (7183). A
        /// handler keyed on one of them does not see the others.
        /// </summary>
        InvalidArg = 7047,
        InvalidAxisType = 7048,
        InvalidCartesianPlot_XAxis_NotExist = 7049,
        InvalidColorStops = 7050,
        InvalidDataAxisSeries = 7051,
        InvalidEnumValue = 7052,
        InvalidFieldName = 7053,
        InvalidFormat = 7054,
        InvalidGradientPosition = 7055,
        InvalidJsonType = 7056,
        /// <summary>
        /// InvalidLogBase (7057), INVALID_LOG_BASE (7039) and UnexpectedLogBaseValue (3011) are
        /// three separate codes, so a test for log-base errors has to list each one it means to
        /// cover.
        /// </summary>
        InvalidLogBase = 7057,
        InvalidMergeLegendTypeFormat = 7058,
        InvalidMergeLegendTypeString = 7059,
        InvalidNumber = 7060,
        InvalidNumberType = 7061,
        InvalidOption = 7062,
        InvalidOptionValue = 7063,
        InvalidPadding = 7064,
        InvalidParam = 7065,
        InvalidParameters = 7066,
        InvalidSingleMergeLegendTypeOption = 7067,
        InvalidStrokeWidth = 7068,
        InvalidTickNumber = 7069,
        InvalidType = 7070,
        InvalidValue = 7071,
        Invalid_partition_type = 7072,
        JSON_INVALID_VALUE = 7073,
        JS_Error = 7074,
        JsonPropertyTypeNotMatch = 7075,
        JsonValueNotFound = 7076,
        KeyNotFoundError = 7077,
        L0 = 7078,
        LegalBooleanValueRequired = 7079,
        LegalStringValueRequired = 7080,
        LinearAxisScaleError = 7081,
        MarkerCustomPathGeneratorNotFound = 7082,
        Model_属性不存在 = 7083,
        NegativeValue = 7084,
        NegativeValueNotAllowed = 7085,
        NoAxisDataModelBuilder = 7086,
        NonIntegralNumberNotAllowed = 7087,
        NullNumberNotAllowed = 7088,
        Number_TypeMismatch = 7089,
        OPTION_INVALID_TYPE = 7090,
        OptionDataFieldNameIsIncorrect = 7091,
        OptionImcompatibleValueError = 7092,
        OptionInvalidValueError = 7093,
        OptionSection_01 = 7094,
        OptionSection_03 = 7095,
        OptionSection_07 = 7096,
        OptionValueShouldBePositive = 7097,
        Option_InvalidValue = 7098,
        Option_Property_Invalid = 7099,
        Option_Type_Required = 7100,
        Options_Error = 7101,
        Options_InvalidOption = 7102,
        PARAMETER_VALUE_MISMATCH = 7103,
        PaletteItemOption_RequiredProperty = 7104,
        ParallelSeriesExpectedError = 7105,
        Path_Error = 7106,
        PiecewiseBoxRangeOptionIncorrectType = 7107,
        PluginError = 7108,
        PropertyType = 7109,
        Runtime_AssignValueAsWidth = 7110,
        Service_PluginMustBeSpecified = 7111,
        Service_PluginNameCanNotBeEmpty = 7112,
        Service_PluginTypeCanNotBeEmpty = 7113,
        ShapeGraphPathException = 7114,
        ShouldNotEnterHere = 7115,
        SpecifiedValueIsInvalid = 7116,
        StockChartNotEnoughValue = 7117,
        StrictModeInvalidNestedField = 7118,
        TextIsNotInRange = 7119,
        TextIsNotInteger = 7120,
        TextIsNotNumber = 7121,
        TextIsNotObject = 7122,
        TooFewItem = 7123,
        TypeIsNotOfSpecifiedType = 7124,
        TypeMissMatch = 7125,
        TypeNotSupported = 7126,
        UnexpectedMemberType = 7127,
        UnknowOption = 7128,
        UnknownError = 7129,
        Unreachable = 7130,
        UnsupportedType = 7131,
        /// <summary>
        /// VALUE_GREATER_THAN_MAX (7132) and VALUE_LESS_THAN_MIN (7133) are distinct from the
        /// ValueIsNot... and ValueOptionExpected... codes that follow, despite the overlapping
        /// wording.
        /// </summary>
        VALUE_GREATER_THAN_MAX = 7132,
        VALUE_LESS_THAN_MIN = 7133,
        ValueIsNotBiggerThan = 7134,
        ValueIsNotBiggerThanOrEqualTo = 7135,
        ValueIsNotSmallerThan = 7136,
        ValueIsNotSmallerThanOrEqualTo = 7137,
        ValueOptionExpectedEqualOrGreaterThan = 7138,
        ValueOptionExpectedEqualOrLessThan = 7139,
        ValueOptionExpectedGreaterThan = 7140,
        ValueOptionExpectedLessThan = 7141,
        ValueOption_DataType_Required = 7142,
        ValueOutOfRange = 7143,
        WrongPlot = 7144,
        XXX_I_am_lazy = 7145,
        /// <summary>
        /// A leading underscore is required here because a C# identifier cannot start with a digit.
        /// The digits are part of the name and bear no relation to the value, which for _800321 is
        /// 7146.
        /// </summary>
        _800321 = 7146,
        _800323 = 7147,
        _800324 = 7148,
        _800325 = 7149,
        _800326 = 7150,
        _800327 = 7151,
        _ASSERT_ERROR = 7152,
        _ArgumentError = 7153,
        _AssertFailure = 7154,
        _ChartElement_Invalid_style = 7155,
        _Chart_ParametersCheck = 7156,
        _ColorUtility_buildColorByAlpha_UnknownColorType = 7157,
        _ColorUtility_buildColorByTint_UnknownColorType = 7158,
        _ColorUtility_isTransparent_UnknownColorType = 7159,
        _Common_ValueIsInvalid = 7160,
        _Ex_Assert = 7161,
        _ImpossibleException = 7162,
        _InvalidChartOption = 7163,
        _InvalidParam = 7164,
        _JsonConverter_ReadFailed_InvalidKeyValue = 7165,
        _NumberTicksGenerator_CountError = 7166,
        _NumberTicksGenerator_MinMaxError = 7167,
        _Option_Style_SymbolPath_IsInvalid = 7168,
        _PointViewArgumentTypeMismatch = 7169,
        _PropertyValueError = 7170,
        _RUNTIME_ERROR = 7171,
        _TooManyOptions = 7172,
        _UnexpectedInternalError = 7173,
        _Unexpected_object_value = 7174,
        _Unknown = 7175,
        _Unmatch_Array_Error = 7176,
        _ViewParameterIsInconsistent = 7177,
        _YAxisModel__MajorUnit_Exception = 7178,
        _argumentUndefined = 7179,
        _arguments_is_empty = 7180,
        _functionCalledWithABadValue = 7181,
        _indexOutOfBound = 7182,
        _invalidArgument = 7183,
        _invalidArgumentToNumber = 7184,
        _invalidArgumentToString = 7185,
        _invalidArugmentToDate = 7186,
        _invalidJSONValue = 7187,
        _pointDataModel_InvalidHLOC = 7188,
        _vds_F5005 = 7189,
        axisError = 7190,
        com_invalidDataValueType = 7191,
        conversion_needed = 7192,
        dimentions_0 = 7193,
        expectedAnInstanceOfOneOf = 7194,
        fields_requires_two_fields = 7195,
        general_value_false = 7196,
        groupBoundCondition_angleIsInvalid = 7197,
        groupBoundCondition_referPointIsInvalid = 7198,
        invalidColorOptionObject = 7199,
        option_type_wrong = 7200,
        wrong_format = 7201,
        wrong_range = 7202,
        не_получена_литерал_выражения_синтаксического_дерева = 7203,
        /// <summary>
        /// The final four members continue the sequence up to 7208. C# allows duplicate enum
        /// values, so keeping every value unique depends on giving each new member the next unused
        /// number.
        /// </summary>
        UnpivotedFieldNameExist = 7204,
        NotAvalue = 7205,
        _OPTION_ARRAY_LENGTH_NOT_EQUAL = 7206,
        _OPTION_ARRAY_INVALID_ITEM = 7207,
        _OPTION_ERROR = 7208,
    }

    /// <summary>
    /// Normal is 0, so it is the default font style.
    /// </summary>
    public enum FontStyle: int {
        Normal = 0,
        Italic = 1,
        Oblique = 2,
    }

    /// <summary>
    /// The returned List is mutable, and the signature does not say whether it is fresh or shared.
    /// Callers that change it may therefore affect the view.
    /// </summary>
    public interface IAdornerSelectingView: ISelectingView, IView, IQueryInterface {
        System.Collections.Generic.List<IPoint> _getAdornerLocations();
    }

    /// <summary>
    /// Each aggregate legend definition interface adds one getter returning a more specific
    /// encoding definition, here the bin variant. Implementers still supply
    /// _getAggregateFieldLegendEncodingDefinition as a separate method, so the two getters can
    /// return different objects unless the implementation keeps them in step.
    /// </summary>
    public interface IAggregateBinFieldEncodingLegendDefinition: IAggregateFieldEncodingLegendDefinition, IEncodingLegendDefinition, ILegendDefinition, IDefinition, IWithPlotDefinition {
        IAggregateBinFieldLegendEncodingDefinition _getAggregateBinFieldLegendEncodingDefinition();
    }

    /// <summary>
    /// The IBinDataField type argument fixes the field kind at compile time, in parallel with the
    /// INumberDataField variant declared below.
    /// </summary>
    public interface IAggregateBinFieldLegendEncodingDefinition: IAggregateFieldLegendEncodingDefinition, ILegendEncodingDefinition, IEncodingDefinition, IAggregateFieldEncodingDefinition {
        IGenericDataFieldDefinition<IBinDataField> _getBinFieldDefinition();
    }

    public interface IAggregateContentEncodingDefinition: IAggregateFieldEncodingDefinition, IEncodingDefinition {
        string _getAlias();
    }

    public interface IAggregateFieldEncodingLegendDefinition: IEncodingLegendDefinition, ILegendDefinition, IDefinition, IWithPlotDefinition {
        IAggregateFieldLegendEncodingDefinition _getAggregateFieldLegendEncodingDefinition();
    }

    /// <summary>
    /// This interface has the same shape as the bin variant above, and its added getter yields the
    /// number-field encoding definition.
    /// </summary>
    public interface IAggregateNumberFieldEncodingLegendDefinition: IAggregateFieldEncodingLegendDefinition, IEncodingLegendDefinition, ILegendDefinition, IDefinition, IWithPlotDefinition {
        IAggregateNumberFieldLegendEncodingDefinition _getAggregateNumberFieldLegendEncodingDefinition();
    }

    public interface IAggregateNumberFieldLegendEncodingDefinition: IAggregateFieldLegendEncodingDefinition, ILegendEncodingDefinition, IEncodingDefinition, IAggregateFieldEncodingDefinition {
        IGenericDataFieldDefinition<INumberDataField> _getNumberFieldDefinition();
    }

    /// <summary>
    /// _aggregate is a nullable enum, so an implementation can report null for no aggregate, which
    /// stays distinct from every Aggregate member, including one whose value is 0.
    /// </summary>
    public interface IAggregateValueEncodingDefinition: IValueEncodingDefinition, IIdentifierEncodingDefinition, IEncodingDefinition {
        IDataFieldDefinition _fieldDefinition { get; }
        System.Nullable<GrapeCity.DataVisualization.Options.Aggregate> _aggregate { get; }
    }

    /// <summary>
    /// The connection and junction point setters take separate x and y values while their getters
    /// return an IPoint, so the get/set pairs are not symmetric. Equality and cloning are typed
    /// against the base ITransformInfo, which means Equals compares against any transform info and
    /// not only anchored ones.
    /// </summary>
    public interface IAnchoredTransformInfo: IMatrixTransformInfo, ITransformInfo, IEquatable<ITransformInfo>, ICloneable<ITransformInfo> {
        double _getLeft();
        void _setLeft(double value);
        double _getTop();
        void _setTop(double value);
        double _getWidth();
        void _setWidth(double value);
        double _getHeight();
        void _setHeight(double value);
        IPoint _getConnectionPoint();
        void _setConnectionPoint(double x, double y);
        IPoint _getJunctionPoint();
        void _setJunctionPoint(double x, double y);
        /// <summary>
        /// translate is the only member here without a leading underscore.
        /// </summary>
        void translate(double dx, double dy);
    }

    public interface IAnimationGraphicsShapeView: IGraphicsShapeView, IView, IQueryInterface {
        /// <summary>
        /// The only addition over IGraphicsShapeView is access to an IAnimationViewCache.
        /// </summary>
        IAnimationViewCache _getCache();
    }

    public interface IAnnotationOverlayDefinition: IOverlayDefinition, IDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, IWithPlotDefinition, ILegendOverlayDefinition {
        GrapeCity.DataVisualization.Options.IAnnotationOverlayOption _getAnnotationOverlayOption();
    }

    /// <summary>
    /// The annotation is read through _getAnnotation and replaced through _updateAnnotation rather
    /// than a property, so a setter-based caller has to use the method.
    /// </summary>
    public interface IAnnotationOverlayItemView: IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel {
        IAnnotationOverlayView _getAnnotationOverlayView();
        IAnnotation _getAnnotation();
        void _updateAnnotation(IAnnotation value);
    }

    public interface IAnnotationOverlayView: IOverlayView, IPlotAdditionView, IView, IQueryInterface, IIdentityView, IViewModel, IModel {
        IAnnotationOverlayDefinition _getAnnotationOverlayDefinition();
        GrapeCity.DataVisualization.Options.IAnnotationOverlayOption _getAnnotationOverlayOption();
        /// <summary>
        /// _type returns a string rather than an enum, so comparisons against it are string
        /// comparisons.
        /// </summary>
        string _type();
        System.Collections.Generic.List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews();
        IStyle _annotationStyle();
    }

    /// <summary>
    /// All three members are get-only, so the interface offers no way to change an arc command's
    /// radii or rotation in place.
    /// </summary>
    public interface IArcPathCommand: IPathCommand, ICloneable<IPathCommand>, IEquatable<IPathCommand> {
        double rx { get; }
        double ry { get; }
        double rotation { get; }
    }

    /// <summary>
    /// radius is exposed alongside separate xRadius and yRadius values. All eight members are
    /// get-only.
    /// </summary>
    public interface IArcShape: IShape, IQueryInterface, IEquatable<IShape>, ICloneable<IShape> {
        IPoint center { get; }
        double xRadius { get; }
        double yRadius { get; }
        double radius { get; }
        double width { get; }
        double strokeWidth { get; }
        double startAngle { get; }
        double sweepAngle { get; }
    }

    public interface IAreaCartesianGroupView: ICartesianGroupView, IView, IQueryInterface {
        IBaseLine _getBaseLine();
    }

    /// <summary>
    /// _traverseAreaSeriesSegment constrains TContext to a class that implements ITraverseContext,
    /// so value-type contexts are rejected at compile time. The segment lookup and the segment
    /// length sit beside it for callers that do not traverse.
    /// </summary>
    public interface IAreaCartesianSeriesView: ICartesianSeriesView, ISeriesView, IView, IQueryInterface, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption {
        System.Collections.Generic.List<ISymbolCartesianPointView> _getSymbolCartesianPointViews();
        System.Collections.Generic.List<IShape> _shapes();
        IShapeSegment _findSegment(IPoint point);
        double _getAreaSeriesSegmentLength();
        void _traverseAreaSeriesSegment<TContext>(ITraverseCallbackWithContextAndIndex<ICrossPointSplitSeriesArea<IXyLocation>, TContext> callback, TContext context) where TContext : class, ITraverseContext;
    }

    /// <summary>
    /// The upper and lower point sequences each come with their own traversal and length methods,
    /// and the lengths are returned as double rather than int.
    /// </summary>
    public interface IAreaSeriesSegment: ISeriesSegment {
        /// <summary>
        /// Unlike the series-view traversal, TContext here needs only ITraverseContext, so struct
        /// contexts also compile.
        /// </summary>
        void _traverseUpperPoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context) where TContext: ITraverseContext;
        double _getUpperPointsLength();
        void _traverseLowerPoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context) where TContext: ITraverseContext;
        double _getLowerPointsLength();
    }

    /// <summary>
    /// _filter takes and returns a List&lt;T&gt;, and the signature does not fix whether the result
    /// is the input list or a new one.
    /// </summary>
    public interface IArrayFilter<T> {
        System.Collections.Generic.List<T> _filter(System.Collections.Generic.List<T> list);
    }

    public interface IAxisGroupGridLineView: IView, IQueryInterface {
        /// <summary>
        /// The grid line is exposed as a _RotatedLine, the same type IAxisTickView uses for its
        /// line.
        /// </summary>
        _RotatedLine _getRotateLine();
    }

    /// <summary>
    /// Each label is both a tree node of its own type and a label view, and _setParent wires the
    /// parent link. _keys holds the DataValueType path for the label.
    /// </summary>
    public interface IAxisHierarchicalLabelView: IAxisLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAxisLabelModel, IViewModel, IModel, ITreeNode<IAxisHierarchicalLabelView> {
        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> _keys { get; }
        void _setParent(IAxisHierarchicalLabelView parent);
    }

    /// <summary>
    /// _setRotatedRectangle has no matching getter on this interface. Text angle and overflow mode
    /// are nullable get/set pairs, while _textOverflow returns a non-nullable value.
    /// </summary>
    public interface IAxisLabelView: IOverlapLabelView, ILabelView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAxisLabelModel, IViewModel, IModel {
        IAxisView _getAxisView();
        GrapeCity.DataVisualization.Options.DataValueType _value { get; }
        string label { get; }
        System.Nullable<double> _getTextAngle();
        void _setTextAngle(System.Nullable<double> value);
        IPoint _getTextLocation();
        void _setTextLocation(IPoint value);
        void _setRotatedRectangle(IRectangleShape value);
        ITextView _textView();
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
        bool _canLabelWrap(IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize);
        System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> _getAutoOverflow();
        void _setAutoOverflow(System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> value);
        GrapeCity.DataVisualization.Options.TextOverflow _textOverflow();
    }

    public interface IAxisTickView: IView, IQueryInterface {
        /// <summary>
        /// _tick is a double, and the tick line is read-only through this interface.
        /// </summary>
        double _tick { get; }
        _RotatedLine _rotateLine { get; }
    }

    public interface IAxisTitleView: IView, IQueryInterface, ILabelView, IHoverView, IViewModel, IModel {
        IRectangle _rectangle();
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
        _RectangleShape _rotatedRectangle();
    }

    /// <summary>
    /// Scale model, auto angle and auto overflow are properties, while expand and forward direction
    /// use get/set method pairs. Forward direction is a nullable bool, so it has three states:
    /// true, false and null.
    /// </summary>
    public interface IAxisView: IView, IQueryInterface, IIdentityView, IAxisDimensionListModel, IAxisModel, IViewModel, IModel, ITickValueModelBuilder, IWithLabelViewTraversal {
        IAxisDefinition _getDefinition();
        ICoordinateSystemView _getCoordinateSystemView();
        IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize);
        IAxisScaleModel _scaleModel { get; set; }
        System.Nullable<double> _autoAngle { get; set; }
        System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> _autoOverflow { get; set; }
        IRectangle _rectangle();
        /// <summary>
        /// _adjustOrigin takes both the other axis's option and its view, so the adjustment can
        /// read either one.
        /// </summary>
        void _adjustOrigin(GrapeCity.DataVisualization.Options.IAxisOption otherOption, IAxisView otherAxisView);
        void _applyHierarchicalDimension(IDimension dimension);
        void _resetAxisDataModel();
        System.Collections.Generic.List<IDimension> _getDimensions();
        /// <summary>
        /// _getTokenValue and _getLabelFormat both take the key list of a hierarchical label,
        /// matching the _keys exposed by IAxisHierarchicalLabelView.
        /// </summary>
        GrapeCity.DataVisualization.Options.DataValueType _getTokenValue(string token, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
        void _applyOverlayDomain(IDataDomain overlayDomain);
        IDataDomain _getOverlayDomain();
        GrapeCity.DataVisualization.Options.ValueScaleType _getScaleType();
        IAxisScale _createAxisScale();
        bool _getExpand();
        void _setExpand(bool value);
        IAxisTitleView _titleView();
        System.Collections.Generic.List<IGridLineView> _majorGridLineViews();
        System.Collections.Generic.List<IGridLineView> _minorGridLineViews();
        System.Collections.Generic.List<IAxisLabelView> _labelViews();
        System.Collections.Generic.List<ICategoryValueView> _categoryValueViews();
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
        /// <summary>
        /// containTitle selects whether the title's shape is included in the returned layout
        /// shapes, while _getLayoutLabelShapes takes no such flag.
        /// </summary>
        System.Collections.Generic.List<_RectangleShape> _getLayoutShapes(bool containTitle);
        System.Collections.Generic.List<_RectangleShape> _getLayoutLabelShapes();
        string _title();
        System.Nullable<bool> _getIsForwardDirection();
        void _setIsForwardDirection(System.Nullable<bool> value);
        bool _isMirror();
        System.Nullable<double> _getAcutalOrigin();
        IRectangle _getLabelViewRectangle(IAxisLabelView labelView);
        GrapeCity.DataVisualization.Options.AxisPosition _position();
        System.Nullable<GrapeCity.DataVisualization.Options.AxisPosition> _labels();
        System.Nullable<double> _getCorrectAngle();
        System.Collections.Generic.List<IAxisTickLabelView> _majorTickLabelViews();
        string _getLabelFormat(GrapeCity.DataVisualization.Options.DataValueType value, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
    }

    /// <summary>
    /// _isPie, _isRectangleBar and _isFunnel are separate boolean queries, and nothing in the
    /// interface stops more than one of them from returning true.
    /// </summary>
    public interface IBarCartesianPlotView: ICartesianPlotView, IPlotView, IView, IQueryInterface, IIdentityView, IViewModel, IModel, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption {
        bool _isPie();
        /// <summary>
        /// The double leading underscore is part of this member's name. It returns a nullable width
        /// for one data series.
        /// </summary>
        System.Nullable<double> __getClusterWidth(ICartesianSeriesData dataSeries);
        double _barWidth();
        double _barTop();
        double _barBottom();
        double _neckHeight();
        /// <summary>
        /// clusterCount is a double rather than an int, and the result is nullable, so callers must
        /// handle a null width.
        /// </summary>
        System.Nullable<double> _getWidth(double clusterCount, double barWidth);
        bool _isRectangleBar();
        bool _isFunnel();
        /// <summary>
        /// _resetClusterGroups and _analysisClusterGroups take the same nested map type, keyed by
        /// string at two levels with double values.
        /// </summary>
        void _resetClusterGroups(_Map<string, _Map<string, double>> clusterGroups);
        void _analysisClusterGroups(_Map<string, _Map<string, double>> clusterGroups);
        /// <summary>
        /// Each entry of the returned list may be null.
        /// </summary>
        System.Collections.Generic.List<System.Nullable<double>> _getStackedValueByPoint(IBarCartesianPointView pointView);
        IViewRender _getBarPointViewRender();
        IPointSpacePolicy _getPointSpacePolicy();
    }

    public interface IBarCartesianPointView: ICartesianPointView, IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy {
        bool _isAlternate();
        /// <summary>
        /// The optional widthRate defaults to null, and C# bakes that default into each call site.
        /// Changing it therefore affects only callers compiled after the change.
        /// </summary>
        IDataDomain _getXDomainValues(System.Nullable<double> widthRate = default(System.Nullable<double>));
        IDataDomain _getYDomainValues();
    }

    /// <summary>
    /// The four border styles, one per side, and the quadrangle style are each fetched with a
    /// render context argument, so the style can vary with the context passed in.
    /// </summary>
    public interface IBarGraphicsShape: IGraphicsShape1, IWithStyle {
        IRectangle _getBarRectangle();
        GrapeCity.DataVisualization.Options.IBorderRadiusOption _getBorderRadius();
        IStyle _getQuadrangleStyle(IRenderContext content);
        IStyle _getTopBorderStyle(IRenderContext context);
        IStyle _getBottomBorderStyle(IRenderContext context);
        IStyle _getLeftBorderStyle(IRenderContext context);
        IStyle _getRightBorderStyle(IRenderContext context);
    }
}
