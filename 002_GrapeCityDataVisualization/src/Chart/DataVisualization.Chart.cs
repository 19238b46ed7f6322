/*
 * Compares plot configuration options, supplies a lazily built default set of query builders, and
 * defines the grouping and result shapes used by queries. For a data source, the option list and
 * plugin collection are handed to the inherited _objects lookup, and each resulting builder is
 * asked in turn for a query until one returns one. The two grouping definitions get their values
 * once, in their constructors, through private setters. QueryResult and QueryResultInfo start with
 * empty lists, so callers can append to them at once without null checks.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Encodings.Web;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

/// <summary>
/// Two options count as equal only when they pass every enabled check: the optional symbols check,
/// then the style check done by one of two style comparers.
/// </summary>
internal class PlotConfigOptionEqualityComparer : GrapeCity.DataVisualization.Chart.IEqualityComparer<IPlotConfigOption>
{
    /// <summary>
    /// Off by default, so the symbols flags are ignored unless a caller asks for them to be
    /// compared.
    /// </summary>
    private readonly bool compareSymbols;

    /// <summary>
    /// On by default, which picks the symbol style comparer; false switches to the style comparer.
    /// </summary>
    private readonly bool useSymbolStyleComparer;

    public PlotConfigOptionEqualityComparer(bool compareSymbols = false, bool useSymbolStyleComparer = true)
    {
        this.compareSymbols = compareSymbols;
        this.useSymbolStyleComparer = useSymbolStyleComparer;
    }

    public bool _equalsWith(IPlotConfigOption first, IPlotConfigOption second)
    {
        // The reference check also makes two nulls equal before the null test below can reject
        // them.
        if ((object)first == (object)second)
        {
            return true;
        }
        if (first == null || second == null)
        {
            return false;
        }
        if (this.compareSymbols)
        {
            bool? firstSymbols = first.symbols;
            bool? secondSymbols = second.symbols;
            // Lifted comparison of bool?: null equals null, but null differs from both true and
            // false.
            if (firstSymbols != secondSymbols)
            {
                return false;
            }
        }
        if (this.useSymbolStyleComparer)
        {
            // Once the earlier checks pass, the style comparison alone decides the result.
            return _SymbolDataPointStyleOptionEqualityComparer._symbolDataPointStyleOptionEqualityComparer._equalsWith(first.style, second.style);
        }
        return _StyleDataPointStyleOptionEqualityComparer._styleDataPointStyleOptionEqualityComparer._equalsWith(first.style, second.style);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInQueryBuilderCollection : _BuildInObjectCollection<IQueryBuilder>
    {
        /// <summary>
        /// Cache for the shared default collection; it stays null until the first call to
        /// _defaultBuildInQueryBuilders.
        /// </summary>
        private static _BuildInQueryBuilderCollection defaultCollection;

        public const string _pluginType = "Query";

        /// <summary>
        /// Synchronized locks for the whole static method, so concurrent first calls cannot build
        /// two different default collections.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInQueryBuilderCollection _defaultBuildInQueryBuilders()
        {
            if (_BuildInQueryBuilderCollection.defaultCollection == null)
            {
                // The default list holds only the items query builder, and the type string matches
                // _pluginType.
                _BuildInQueryBuilderCollection.defaultCollection = new _BuildInQueryBuilderCollection(new List<IQueryBuilder>()
                {
                    _ItemsQueryBuilder._defaultBuilder
                }, "Query");
            }
            return _BuildInQueryBuilderCollection.defaultCollection;
        }

        public _BuildInQueryBuilderCollection(List<IQueryBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins that are not query builders map to null.
        /// </summary>
        protected override IQueryBuilder _convert(IPlugin plugin)
        {
            if (plugin is IQueryBuilder)
            {
                return plugin as IQueryBuilder;
            }
            return null;
        }

        /// <summary>
        /// Builders are asked in the order _objects returns them, and the first non-null query
        /// wins. If the first builder returns null and the second returns a query, that query is
        /// returned and later builders are never asked. Null comes back when no builder applies or
        /// every builder declines.
        /// </summary>
        public IQuery _dataSourceQuery(IDataSource dataSource, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            using (List<_BuildInObjectInfo<IQueryBuilder>>.Enumerator enumerator = this._objects(options, pluginCollection).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IQuery query = enumerator.Current.item._buildQuery(dataSource, pluginCollection);
                    if (query != null)
                    {
                        return query;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Describes grouping by a single data field, with an optional sort, filter and date mode.
    /// </summary>
    public class _GroupingDefinition : IDataFieldQueryGroupingDefinition, IQueryGroupingDefinition
    {
        private IDataFieldDefinition groupingFieldDefinitionValue;

        private ISortDefinition sortDefinitionValue;

        private IFilterDefinition filterDefinitionValue;

        /// <summary>
        /// Nullable so that "no date mode given" stays distinct from any DateMode value.
        /// </summary>
        private DateMode? dateModeValue;

        /// <summary>
        /// Values are stored exactly as passed, with no checks, so a null grouping field is kept as
        /// null.
        /// </summary>
        public _GroupingDefinition(IDataFieldDefinition groupingFieldDefinition, ISortDefinition sortDefinition = null, IFilterDefinition filterDefinition = null, DateMode? dateMode = null)
        {
            this._groupingFieldDefinition = groupingFieldDefinition;
            this._sortDefinition = sortDefinition;
            this._filterDefinition = filterDefinition;
            this._dateMode = dateMode;
        }

        public IDataFieldDefinition _groupingFieldDefinition
        {
            get
            {
                return this.groupingFieldDefinitionValue;
            }
            private set
            {
                this.groupingFieldDefinitionValue = value;
            }
        }

        public ISortDefinition _sortDefinition
        {
            get
            {
                return this.sortDefinitionValue;
            }
            private set
            {
                this.sortDefinitionValue = value;
            }
        }

        public IFilterDefinition _filterDefinition
        {
            get
            {
                return this.filterDefinitionValue;
            }
            private set
            {
                this.filterDefinitionValue = value;
            }
        }

        public DateMode? _dateMode
        {
            get
            {
                return this.dateModeValue;
            }
            private set
            {
                this.dateModeValue = value;
            }
        }
    }


    /// <summary>
    /// Describes grouping by several data fields at once; unlike _GroupingDefinition, it has no
    /// date mode.
    /// </summary>
    public class _MultiDataFieldQueryGroupingDefinition : IMultiDataFieldQueryGroupingDefinition, IQueryGroupingDefinition
    {
        private ISortDefinition sortDefinitionValue;

        private List<IDataFieldDefinition> groupingFieldDefinitionsValue;

        private IFilterDefinition filterDefinitionValue;

        /// <summary>
        /// The caller's list itself is stored, so later changes to that list show through
        /// _groupingFieldDefinitions.
        /// </summary>
        public _MultiDataFieldQueryGroupingDefinition(List<IDataFieldDefinition> groupingFieldDefinitions, ISortDefinition sortDefinition = null, IFilterDefinition filterDefinition = null)
        {
            this._groupingFieldDefinitions = groupingFieldDefinitions;
            this._filterDefinition = filterDefinition;
            this._sortDefinition = sortDefinition;
        }

        public ISortDefinition _sortDefinition
        {
            get
            {
                return this.sortDefinitionValue;
            }
            private set
            {
                this.sortDefinitionValue = value;
            }
        }

        public List<IDataFieldDefinition> _groupingFieldDefinitions
        {
            get
            {
                return this.groupingFieldDefinitionsValue;
            }
            private set
            {
                this.groupingFieldDefinitionsValue = value;
            }
        }

        public IFilterDefinition _filterDefinition
        {
            get
            {
                return this.filterDefinitionValue;
            }
            private set
            {
                this.filterDefinitionValue = value;
            }
        }
    }


    /// <summary>
    /// Holds the output of a query: the groupings, the flat items, and info on which fields were
    /// used.
    /// </summary>
    public class QueryResult
    {
        private QueryResultInfo infoValue;

        private List<IQueryGrouping> groupsValue;

        private List<IQueryItem> itemsValue;

        public QueryResultInfo info
        {
            get
            {
                return this.infoValue;
            }
            set
            {
                this.infoValue = value;
            }
        }

        public List<IQueryGrouping> groups
        {
            get
            {
                return this.groupsValue;
            }
            set
            {
                this.groupsValue = value;
            }
        }

        public List<IQueryItem> items
        {
            get
            {
                return this.itemsValue;
            }
            set
            {
                this.itemsValue = value;
            }
        }

        /// <summary>
        /// Starting with empty lists and a fresh info object lets producers add to them directly;
        /// the public setters can still replace them, even with null.
        /// </summary>
        public QueryResult()
        {
            this.groups = new List<IQueryGrouping>();
            this.items = new List<IQueryItem>();
            this.info = new QueryResultInfo();
        }
    }

    /// <summary>
    /// Records the names of the fields used to group, aggregate and select in a query result.
    /// </summary>
    public class QueryResultInfo
    {
        private List<string> groupFieldsValue;

        private List<string> aggregateFieldsValue;

        private List<string> selectFieldsValue;

        public List<string> groupFields
        {
            get
            {
                return this.groupFieldsValue;
            }
            set
            {
                this.groupFieldsValue = value;
            }
        }

        public List<string> aggregateFields
        {
            get
            {
                return this.aggregateFieldsValue;
            }
            set
            {
                this.aggregateFieldsValue = value;
            }
        }

        public List<string> selectFields
        {
            get
            {
                return this.selectFieldsValue;
            }
            set
            {
                this.selectFieldsValue = value;
            }
        }

        /// <summary>
        /// All three name lists start empty rather than null.
        /// </summary>
        public QueryResultInfo()
        {
            this.groupFields = new List<string>();
            this.aggregateFields = new List<string>();
            this.selectFields = new List<string>();
        }
    }
}
