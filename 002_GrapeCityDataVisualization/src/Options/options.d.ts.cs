/*
 * Holds two option types: a style option with four independently settable borders (left, top,
 * right, bottom), and a filter option that pairs a filter definition with its data field
 * definitions. A quadrangle style is built empty, optionally filled from a JSON element after its
 * borders are reset. It can be deep-copied through clone, which rebuilds each border separately.
 * The filter option is immutable from outside once constructed.
 */
using System;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Extends the base style with four border styles, each stored as a separate IStyleOption that
    /// may be null when no border style is set.
    /// </summary>
    public class _QuadrangleStyleOption : global::GrapeCity.DataVisualization.Options._BaseStyleOption, global::GrapeCity.DataVisualization.Options.IQuadrangleStyleOption, global::GrapeCity.DataVisualization.Chart.ICloneable<global::GrapeCity.DataVisualization.Options.IQuadrangleStyleOption>
    {
        /// <summary>
        /// Backing field for leftBorder; the other three borders follow the same pattern with their
        /// own fields.
        /// </summary>
        private global::GrapeCity.DataVisualization.Options.IStyleOption _leftBorder;
        /// <summary>
        /// Both deserializer converter attributes apply to each border property, so every border
        /// reads from JSON through the same pair of converters.
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Options._JsonObjectStyleOptionConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        public global::GrapeCity.DataVisualization.Options.IStyleOption leftBorder
        {
            get
            {
                return this._leftBorder;
            }
            // Stores the value only when it is a different reference; assigning the same instance
            // leaves the field untouched.
            set
            {
                if (!ReferenceEquals(this._leftBorder, (value)))
                    this._leftBorder = value;
            }
        }

        private global::GrapeCity.DataVisualization.Options.IStyleOption _topBorder;
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Options._JsonObjectStyleOptionConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        public global::GrapeCity.DataVisualization.Options.IStyleOption topBorder
        {
            get
            {
                return this._topBorder;
            }
            set
            {
                if (!ReferenceEquals(this._topBorder, (value)))
                    this._topBorder = value;
            }
        }

        private global::GrapeCity.DataVisualization.Options.IStyleOption _rightBorder;
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Options._JsonObjectStyleOptionConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        public global::GrapeCity.DataVisualization.Options.IStyleOption rightBorder
        {
            get
            {
                return this._rightBorder;
            }
            set
            {
                if (!ReferenceEquals(this._rightBorder, (value)))
                    this._rightBorder = value;
            }
        }

        private global::GrapeCity.DataVisualization.Options.IStyleOption _bottomBorder;
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Options._JsonObjectStyleOptionConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        public global::GrapeCity.DataVisualization.Options.IStyleOption bottomBorder
        {
            get
            {
                return this._bottomBorder;
            }
            set
            {
                if (!ReferenceEquals(this._bottomBorder, (value)))
                    this._bottomBorder = value;
            }
        }

        /// <summary>
        /// The base receives no JSON element, only the strict mode, so the base is built empty and
        /// the option is applied later by JsonOption.to on this fully initialised object.
        /// </summary>
        public _QuadrangleStyleOption(System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            // All four borders are reset before the option is applied, so any border values the
            // option supplies are not overwritten afterwards.
            this._leftBorder = null;
            this._topBorder = null;
            this._rightBorder = null;
            this._bottomBorder = null;
            // With a null option the object keeps its four null borders and whatever defaults the
            // base sets.
            if (option != null)
                GrapeCity.DataVisualization.Chart.JsonOption.to(this, option, strictMode);
        }

        /// <summary>
        /// Produces an independent copy: same strict mode, same option, the base style copied over,
        /// and each non-null border replaced by its own clone rather than a shared reference.
        /// </summary>
        public global::GrapeCity.DataVisualization.Options.IQuadrangleStyleOption clone()
        {
            // Created without a JSON element so the constructor does not apply any option; the
            // copy's state is filled in by the steps below.
            var obj = new global::GrapeCity.DataVisualization.Options._QuadrangleStyleOption(default(System.Text.Json.JsonElement?), this._strictMode);
            obj._setOption(this.option());
            // Copies the base style fields before the borders are set, so the border assignments
            // that follow are not affected by this step.
            this._copyStyleTo(obj);
            // A null border stays null in the copy; a set border goes through the shared clone
            // maker. For example, with only leftBorder set, the copy gets a cloned leftBorder and
            // three null borders.
            obj._leftBorder = this._leftBorder == null ? null : global::GrapeCity.DataVisualization.Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._leftBorder);
            obj._topBorder = this._topBorder == null ? null : global::GrapeCity.DataVisualization.Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._topBorder);
            obj._rightBorder = this._rightBorder == null ? null : global::GrapeCity.DataVisualization.Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._rightBorder);
            obj._bottomBorder = this._bottomBorder == null ? null : global::GrapeCity.DataVisualization.Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._bottomBorder);
            return obj;
        }
    }
}
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Bundles a filter definition with the data field definitions it works on; both are fixed at
    /// construction because their setters are private.
    /// </summary>
    public class _QueryFilterOption : global::GrapeCity.DataVisualization.Options.IQueryFilterOption
    {
        /// <summary>
        /// The list passed to the constructor is stored as the same reference, so later changes the
        /// caller makes to that list show through dataFieldDefinitions.
        /// </summary>
        private List<global::GrapeCity.DataVisualization.Chart.IDataFieldDefinition> _dataFieldDefinitions;
        public List<global::GrapeCity.DataVisualization.Chart.IDataFieldDefinition> dataFieldDefinitions
        {
            get
            {
                return this._dataFieldDefinitions;
            }
            private set
            {
                this._dataFieldDefinitions = value;
            }
        }

        private global::GrapeCity.DataVisualization.Chart.IFilterDefinition _filterDefinition;
        public global::GrapeCity.DataVisualization.Chart.IFilterDefinition filterDefinition
        {
            get
            {
                return this._filterDefinition;
            }
            private set
            {
                this._filterDefinition = value;
            }
        }

        /// <summary>
        /// Stores both arguments as given, with no null checks, so either property can be null if
        /// the caller passes null.
        /// </summary>
        public _QueryFilterOption(global::GrapeCity.DataVisualization.Chart.IFilterDefinition filterDefinition, List<global::GrapeCity.DataVisualization.Chart.IDataFieldDefinition> dataFieldDefinitions)
        {
            this.dataFieldDefinitions = dataFieldDefinitions;
            this.filterDefinition = filterDefinition;
        }

    }
}
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
}
