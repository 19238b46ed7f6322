/*
 * Builds and holds the encodings of one chart plot: legend-style encodings (color, shape, size,
 * background color, lightness), lists of text and tooltip content encodings, a filter, and a
 * category encoding. _EncodingsDefinitionBuilder runs a fixed sequence. It asks a subclass for a
 * fresh context, fills the context's properties one after another from an IPlotEncodingsOption,
 * then passes the filled context to a subclass factory that produces the final definition.
 * _EncodingsDefinition is the result holder: readonly fields set once in the constructor and
 * exposed through getters. _AggregateValueEncodingDefinitionBuilder separately turns a field-based
 * value option into an aggregate value encoding, using only its first field, first label and first
 * sort.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Generic over each legend encoding type so a subclass can keep concrete types in its
    /// protected fields while the getters expose only the interface types.
    /// </summary>
    public class _EncodingsDefinition<
        TCategoryEncodingDefinition,
        TColorEncodingDefinition,
        TShapeEncodingDefinition,
        TSizeEncodingDefinition,
        TBackgroundColorEncodingDefinition,
        TLightnessEncodingDefinition
        > : IEncodingsDefinition
        where TCategoryEncodingDefinition : ICategoryEncodingDefinition
        where TColorEncodingDefinition : IEncodingLegendDefinition
        where TShapeEncodingDefinition : IEncodingLegendDefinition
        where TSizeEncodingDefinition : IEncodingLegendDefinition
        where TBackgroundColorEncodingDefinition : IEncodingLegendDefinition
        where TLightnessEncodingDefinition : IEncodingLegendDefinition
    {
        /// <summary>
        /// Readonly, so every encoding is fixed once construction ends; nothing in this class
        /// replaces them.
        /// </summary>
        protected readonly TCategoryEncodingDefinition _categoryEncodingDefinition;
        protected readonly TColorEncodingDefinition _colorEncodingDefinition;
        protected readonly TShapeEncodingDefinition _shapeEncodingDefinition;
        protected readonly TSizeEncodingDefinition _sizeEncodingDefinition;
        protected readonly TBackgroundColorEncodingDefinition _backgroundColorEncodingDefinition;
        protected readonly TLightnessEncodingDefinition _lightnessEncodingDefinition;

        /// <summary>
        /// Built from the plot's filter option and data schema, not from any single field encoding.
        /// </summary>
        protected readonly IFilterDefinition _filterEncodingDefinition;

        /// <summary>
        /// Takes every encoding already built; it does no building or validation itself, so null
        /// arguments are stored as given.
        /// </summary>
        public _EncodingsDefinition(
            TCategoryEncodingDefinition categoryEncodingDefinition,
            TColorEncodingDefinition colorEncodingDefinition,
            TShapeEncodingDefinition shapeEncodingDefinition,
            TSizeEncodingDefinition sizeEncodingDefinition,
            TBackgroundColorEncodingDefinition backgroundColorEncodingDefinition,
            TLightnessEncodingDefinition lightnessEncodingDefinition,

            List<IAggregateFieldEncodingDefinition> textEncodingDefinitions,
            List<IAggregateFieldEncodingDefinition> tooltipEncodingDefinitions,

            IFilterDefinition filterEncodingDefinition
            )
        {
            this._categoryEncodingDefinition = categoryEncodingDefinition;
            this._colorEncodingDefinition = colorEncodingDefinition;
            this._shapeEncodingDefinition = shapeEncodingDefinition;
            this._sizeEncodingDefinition = sizeEncodingDefinition;
            this._backgroundColorEncodingDefinition = backgroundColorEncodingDefinition;
            this._lightnessEncodingDefinition = lightnessEncodingDefinition;
            // The text and tooltip lists are stored by reference, so later changes to the caller's
            // list objects show through these properties.
            this._textEncodingDefinitions = textEncodingDefinitions;
            this._tooltipEncodingDefinitions = tooltipEncodingDefinitions;

            this._filterEncodingDefinition = filterEncodingDefinition;

        }

        /// <summary>
        /// Returns the stored category encoding as the interface type; the base builder's sequence
        /// never sets a category encoding, and the context has no property for one.
        /// </summary>
        public ICategoryEncodingDefinition _getCategoryEncodingDefinition()
        {
            return this._categoryEncodingDefinition;
        }

        public IEncodingLegendDefinition _getColorEncodingDefinition()
        {
            return this._colorEncodingDefinition;

        }

        public IEncodingLegendDefinition _getShapeEncodingDefinition()
        {
            return this._shapeEncodingDefinition;
        }

        public IEncodingLegendDefinition _getSizeEncodingDefinition()
        {
            return this._sizeEncodingDefinition;

        }

        public IEncodingLegendDefinition _getBackgroundColorEncodingDefinition()
        {
            return this._backgroundColorEncodingDefinition;

        }

        public IEncodingLegendDefinition _getLightnessEncodingDefinition()
        {
            return this._lightnessEncodingDefinition;

        }
        /// <summary>
        /// The setter is private, but the list itself is not read-only, so callers can still add or
        /// remove items.
        /// </summary>
        public List<IAggregateFieldEncodingDefinition> _textEncodingDefinitions { get; private set; }

        public List<IAggregateFieldEncodingDefinition> _tooltipEncodingDefinitions { get; private set; }

        public IFilterDefinition _getFilterEncodingDefinition()
        {
            return _filterEncodingDefinition;
        }
    }

    /// <summary>
    /// Template for building encodings: subclasses supply the context type and the final-object
    /// factory, and may override the virtual steps.
    /// </summary>
    public abstract class _EncodingsDefinitionBuilder<TEncodingsDefinition, TEncodingsDefinitionContext> : IEncodingsDefinitionBuilder<TEncodingsDefinition> where TEncodingsDefinition : IEncodingsDefinition where TEncodingsDefinitionContext : IEncodingsDefinitionContext
    {
        /// <summary>
        /// Must return a new, empty context for each build, since the build writes its results into
        /// it.
        /// </summary>
        protected abstract TEncodingsDefinitionContext _createEncodingsDefinitionContext();

        protected abstract TEncodingsDefinition _createEncodingsDefinition(TEncodingsDefinitionContext context);

        /// <summary>
        /// The order matters: the context must exist before the steps fill it, and the factory must
        /// run last so it sees every filled property.
        /// </summary>
        public TEncodingsDefinition _buildEncodingsDefinition(IPlotDefinition plotDefinition, IPlotEncodingsOption option)
        {
            var context = this._createEncodingsDefinitionContext();

            this._buildEncodingDefinitions(plotDefinition, option, context);

            return this._createEncodingsDefinition(context);
        }

        /// <summary>
        /// Steps run in the listed order, so each legend lookup gets a context that already holds
        /// the encodings set above it. The category encoding is not set here.
        /// </summary>
        protected virtual void _buildEncodingDefinitions(IPlotDefinition plotDefinition, IPlotEncodingsOption option, TEncodingsDefinitionContext context)
        {
            context._colorEncodingDefinition = this._createColorLegendEncodingDefinition(plotDefinition, option.color, context);
            context._shapeEncodingDefinition = this._createShapeLegendEncodingDefinition(plotDefinition, option.shape, context);
            context._sizeEncodingDefinition = this._createSizeLegendEncodingDefinition(plotDefinition, option.size, context);
            context._backgroundColorEncodingDefinition = this._createBackgroundColorLegendEncodingDefinition(plotDefinition, option.backgroundColor, context);
            context._lightnessEncodingDefinition = this._createLightnessLegendEncodingDefinition(plotDefinition, option.lightness, context);
            // Replaces the empty list the context constructor created with a newly built list.
            context._textEncodingDefinitions = this._createTextContentEncodingDefinitions(plotDefinition, option.text, context);
            context._tooltipEncodingDefinitions = this._createTooltipContentEncodingDefinitions(plotDefinition, option.tooltip, context);
            // The filter step takes no context and is not virtual, so subclasses cannot change it
            // through this method.
            context._filterEncodingDefinition = this._createFilterEncodingDefinition(plotDefinition, option.filter);
        }

        /// <summary>
        /// Reads the plot-area plugins and the plugin collection, then asks the shared built-in
        /// legend-builder collection to find a definition matching this option. The four methods
        /// below use the same lookup and differ only in the option type.
        /// </summary>
        protected virtual IEncodingLegendDefinition _createColorLegendEncodingDefinition(IPlotDefinition plotDefinition, IColorEncodingOption encodingOption, TEncodingsDefinitionContext context)
        {
            // Fetched on each call rather than cached, so each encoding sees the plot's current
            // plot-area option.
            var plugins = plotDefinition._getPlotAreaOption().plugins;
            var pluginCollection=plotDefinition._pluginCollection;
            return _BuildInEncodingLegendDefinitionBuilderCollection._buildInEncodingLegendDefinitionBuilders()._findEncodingLegendDefinition(plotDefinition, encodingOption, context, plugins, pluginCollection);
        }

        protected virtual IEncodingLegendDefinition _createShapeLegendEncodingDefinition(IPlotDefinition plotDefinition, IShapeEncodingOption encodingOption, TEncodingsDefinitionContext context)
        {
            var plugins = plotDefinition._getPlotAreaOption().plugins;
            var pluginCollection=plotDefinition._pluginCollection;
            return _BuildInEncodingLegendDefinitionBuilderCollection._buildInEncodingLegendDefinitionBuilders()._findEncodingLegendDefinition(plotDefinition, encodingOption, context, plugins, pluginCollection);
        }

        protected virtual IEncodingLegendDefinition _createSizeLegendEncodingDefinition(IPlotDefinition plotDefinition, ISizeEncodingOption encodingOption, TEncodingsDefinitionContext context)
        {
            var plugins = plotDefinition._getPlotAreaOption().plugins;
            var pluginCollection=plotDefinition._pluginCollection;
            return _BuildInEncodingLegendDefinitionBuilderCollection._buildInEncodingLegendDefinitionBuilders()._findEncodingLegendDefinition(plotDefinition, encodingOption, context, plugins, pluginCollection);
        }

        protected virtual IEncodingLegendDefinition _createBackgroundColorLegendEncodingDefinition(IPlotDefinition plotDefinition, IBackgroundColorEncodingOption encodingOption, TEncodingsDefinitionContext context)
        {
            var plugins = plotDefinition._getPlotAreaOption().plugins;
            var pluginCollection=plotDefinition._pluginCollection;
            return _BuildInEncodingLegendDefinitionBuilderCollection._buildInEncodingLegendDefinitionBuilders()._findEncodingLegendDefinition(plotDefinition, encodingOption, context, plugins, pluginCollection);
        }

        protected virtual IEncodingLegendDefinition _createLightnessLegendEncodingDefinition(IPlotDefinition plotDefinition, ILightnessEncodingOption encodingOption, TEncodingsDefinitionContext context)
        {
            var plugins = plotDefinition._getPlotAreaOption().plugins;
            var pluginCollection=plotDefinition._pluginCollection;
            return _BuildInEncodingLegendDefinitionBuilderCollection._buildInEncodingLegendDefinitionBuilders()._findEncodingLegendDefinition(plotDefinition, encodingOption, context, plugins, pluginCollection);
        }

        /// <summary>
        /// A null options list gives an empty list, not null; per-option results that come back
        /// null are dropped. Example: three options where one builds to null give a two-item list.
        /// </summary>
        protected virtual List<IAggregateFieldEncodingDefinition> _createTextContentEncodingDefinitions(IPlotDefinition plotDefinition, List<IContentEncodingOption> encodingOptions, TEncodingsDefinitionContext context)
        {
            var encodingDefinitions = new List<IAggregateFieldEncodingDefinition>();

            if (encodingOptions != null)
            {
                foreach (var encodingOption in encodingOptions)
                {
                    var encodingDefinition = this._createTextContentEncodingDefinition(plotDefinition, encodingOption, context);

                    if (encodingDefinition != null)
                    {
                        // Only non-null definitions are added, so every item in the returned list
                        // can be used without a null check.
                        encodingDefinitions.push(encodingDefinition);
                    }
                }
            }

            return encodingDefinitions;
        }

        /// <summary>
        /// Not virtual; every text option goes through the shared aggregate content builder, using
        /// only the plot and the option.
        /// </summary>
        protected IAggregateFieldEncodingDefinition _createTextContentEncodingDefinition(IPlotDefinition plotDefinition, IContentEncodingOption encodingOption, TEncodingsDefinitionContext context)
        {
            return _AggregateContentEncodingDefinitionBuilder._contentEncodingDefinitionBuilder._buildContentEncodingDefinition(plotDefinition, encodingOption);
        }

        /// <summary>
        /// Same null handling as the text list. This method is not virtual, so subclasses change
        /// per-item tooltip building by overriding _createTooltipContentEncodingDefinition.
        /// </summary>
        protected List<IAggregateFieldEncodingDefinition> _createTooltipContentEncodingDefinitions(IPlotDefinition plotDefinition, List<IContentEncodingOption> encodingOptions, TEncodingsDefinitionContext context)
        {
            var encodingDefinitions = new List<IAggregateFieldEncodingDefinition>();
            if (encodingOptions != null)
            {
                foreach (var encodingOption in encodingOptions)
                {
                    var encodingDefinition = this._createTooltipContentEncodingDefinition(plotDefinition, encodingOption, context);
                    if (encodingDefinition != null)
                    {
                        encodingDefinitions.push(encodingDefinition);
                    }
                }
            }

            return encodingDefinitions;
        }

        /// <summary>
        /// Virtual hook for each tooltip item; the base version uses the same shared content
        /// builder as the text path.
        /// </summary>
        protected virtual IAggregateFieldEncodingDefinition _createTooltipContentEncodingDefinition(IPlotDefinition plotDefinition, IContentEncodingOption encodingOption, TEncodingsDefinitionContext context)
        {
            return _AggregateContentEncodingDefinitionBuilder._contentEncodingDefinitionBuilder._buildContentEncodingDefinition(plotDefinition, encodingOption);
        }

        /// <summary>
        /// Builds against the plot's data schema so the filter's field references can be resolved.
        /// </summary>
        protected IFilterDefinition _createFilterEncodingDefinition(IPlotDefinition plotDefinition, IFilterEncodingOption filterOption)
        {
            return _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(filterOption, plotDefinition._dataSchema);
        }

    }

    /// <summary>
    /// Mutable holder filled in step by step by the builder and then read by the subclass factory
    /// that creates the final encodings object.
    /// </summary>
    public abstract class _EncodingsDefinitionContext : IEncodingsDefinitionContext
    {
        public IEncodingLegendDefinition _colorEncodingDefinition { get; set; }

        public IEncodingLegendDefinition _shapeEncodingDefinition { get; set; }

        public IEncodingLegendDefinition _sizeEncodingDefinition { get; set; }

        public IEncodingLegendDefinition _backgroundColorEncodingDefinition { get; set; }

        public IEncodingLegendDefinition _lightnessEncodingDefinition { get; set; }

        public List<IAggregateFieldEncodingDefinition> _textEncodingDefinitions { get; set; }

        public List<IAggregateFieldEncodingDefinition> _tooltipEncodingDefinitions { get; set; }

        public IFilterDefinition _filterEncodingDefinition { get; set; }

        /// <summary>
        /// The content lists start empty, so a context read before or without a build holds lists
        /// instead of null.
        /// </summary>
        public _EncodingsDefinitionContext()
        {
            this._textEncodingDefinitions = new List<IAggregateFieldEncodingDefinition>();
            this._tooltipEncodingDefinitions = new List<IAggregateFieldEncodingDefinition>();
        }
    }

    /// <summary>
    /// Builds a value encoding from a field expression using an aggregate, with a default aggregate
    /// given at construction.
    /// </summary>
    public class _AggregateValueEncodingDefinitionBuilder : IValueEncodingDefinitionBuilder
    {
        /// <summary>
        /// Default aggregate; used only when the option sets no aggregate of its own, and it may
        /// itself be null.
        /// </summary>
        private readonly Aggregate? _aggregate;
        /// <summary>
        /// Changes the strict-mode field count check: with this flag set, one or two fields are
        /// allowed; without it, exactly one.
        /// </summary>
        private readonly bool _isXyValue;

        public _AggregateValueEncodingDefinitionBuilder(Aggregate? defaultAggregate, bool isXyValue = false)
        {
            this._aggregate = defaultAggregate;
            this._isXyValue = isXyValue;
        }

        /// <summary>
        /// Returns null when the option is not field-based, when it has no field names, or when the
        /// first field cannot be built.
        /// </summary>
        public IValueEncodingDefinition _buildValueEncodingDefinition(IPlotDefinition plotDefinition, IValueEncodingOption option)
        {
            List<ISortEncodingOption> sorts = null;
            List<string> fieldNames = null;
            if (option is IFieldsValueEncodingOption)
            {
                var fieldsValueEncodingOption = option as IFieldsValueEncodingOption;
                // Several fields in one expression are separated by "|"; only the first one ends
                // up in the result.
                fieldNames = fieldsValueEncodingOption.field._split("|");

                sorts = fieldsValueEncodingOption.sort;
                // Labels are split on "|" in the same way and matched by position; a missing label
                // gives an empty list, and the first field then gets a null label.
                var fieldLabels = fieldsValueEncodingOption.label != null ?
                    fieldsValueEncodingOption.label.split("|") :
                    new List<string>();

                // Options that do not implement the strict-mode interface, or that leave it null,
                // skip the field count check.
                var strict = option is IOptionStrictMode ? (option as IOptionStrictMode)._strictMode : null;
                if (strict != null)
                {
                    // Traced: without the XY flag this throws unless there is exactly one field
                    // ("a|b" throws). With the XY flag it throws only for zero fields or more than
                    // two ("a|b" passes, "a|b|c" throws).
                    if (strict == true && (fieldNames.Count == 0 ||
                        (this._isXyValue == true || fieldNames.Count != 1) &&
                        (this._isXyValue == false || fieldNames.Count > 2)
                        ))
                        throw new OptionError(ErrorCode.InvalidFieldExpression, fieldsValueEncodingOption.field);
                }

                if (fieldNames.Count > 0)
                {
                    // Only the first field name and first label are used, resolved against the
                    // plot's data schema.
                    var dataField = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(fieldNames[0], plotDefinition._dataSchema, fieldLabels.Count > 0 ? fieldLabels[0] : null);

                    if (dataField != null)
                    {

                        // The option's own aggregate takes priority; the constructor default is
                        // only the fallback.
                        var defaultAggregate = fieldsValueEncodingOption.aggregate != null ? fieldsValueEncodingOption.aggregate : this._aggregate;

                        ISortDefinition sort = null;

                        // Only the first sort entry is used. It is given the field name and the
                        // resolved aggregate so sorting can refer to the aggregated value.
                        if (sorts != null && sorts.Count > 0)
                        {
                            sort = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(sorts[0], plotDefinition._dataSchema, dataField._dataField._name, defaultAggregate);
                        }

                        IFilterDefinition filter = null;
                        // The per-field filter is optional and stays null when the option sets
                        // none.
                        if (fieldsValueEncodingOption.filter != null)
                        {
                            filter = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldsValueEncodingOption.filter, plotDefinition._dataSchema);
                        }

                        // The excludeNulls flag is passed through unchanged from the option.
                        return new _AggregateValueEncodingDefinition(plotDefinition, dataField, defaultAggregate, fieldsValueEncodingOption.excludeNulls, filter, sort);
                    }
                }
            }

            // Reached for non-field options, empty field lists, or a field that could not be
            // built; callers must handle null.
            return null;
        }
    }
}
