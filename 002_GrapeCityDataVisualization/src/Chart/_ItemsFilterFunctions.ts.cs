/*
 * Maps filter operator keys to the shared filter-function singletons that the condition filter
 * uses to test field values. A default instance is created on first use by
 * _getDefaultFilterFunctions and reused after that. Each instance builds its map once in its
 * constructor, and lookups afterwards only read it.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsFilterFunctions
    {
        private static _ItemsFilterFunctions _defaultInstance = null;
        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls still
        /// create just one default instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _ItemsFilterFunctions _getDefaultFilterFunctions()
        {
            if (_defaultInstance == null)
            {
                _defaultInstance = new _ItemsFilterFunctions();
            }
            return _defaultInstance;
        }

        public _ItemsFilterFunctions()
        {
            this.functions = this._createFilterFunctions();
        }
        private readonly _Map<string, IFilterFunction> functions;
        /// <summary>
        /// The condition filter treats a null result as an operator it cannot evaluate and keeps
        /// the item.
        /// </summary>
        public IFilterFunction _getFilterFunction(string filter)
        {
            return this.functions._get(filter);
        }

        /// <summary>
        /// Registers twelve comparison and text operators, each under its own _key and mapped to
        /// its shared _defaultFilter instance.
        /// </summary>
        protected _Map<string, IFilterFunction> _createFilterFunctions()
        {
            var a = new _Map<string, IFilterFunction>();
            a._set(_EqualsTo._key, _EqualsTo._defaultFilter);
            a._set(_GreaterThan._key, _GreaterThan._defaultFilter);
            a._set(_GreaterThanOrEqualsTo._key, _GreaterThanOrEqualsTo._defaultFilter);
            a._set(_LessThan._key, _LessThan._defaultFilter);
            a._set(_LessThanOrEqualsTo._key, _LessThanOrEqualsTo._defaultFilter);
            a._set(_NotEqualsTo._key, _NotEqualsTo._defaultFilter);
            a._set(_Contains._key, _Contains._defaultFilter);
            a._set(_DoesNotContain._key, _DoesNotContain._defaultFilter);
            a._set(_BeginsWith._key, _BeginsWith._defaultFilter);
            a._set(_EndsWith._key, _EndsWith._defaultFilter);
            a._set(_DoesNotBeginWith._key, _DoesNotBeginWith._defaultFilter);
            a._set(_DoesNotEndWith._key, _DoesNotEndWith._defaultFilter);
            return a;
        }
    }

}
