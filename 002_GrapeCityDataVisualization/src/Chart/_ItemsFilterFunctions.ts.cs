using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsFilterFunctions
    {
        private static _ItemsFilterFunctions _defaultInstance = null;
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
        public IFilterFunction _getFilterFunction(string filter)
        {
            return this.functions._get(filter);
        }

        protected _Map<string, IFilterFunction> _createFilterFunctions()
        {
            var a = new _Map<string, IFilterFunction>();
            a._set(FilterOperators.equalsTo, _EqualsTo._defaultFilter);
            a._set(FilterOperators.greaterThan, _GreaterThan._defaultFilter);
            a._set(FilterOperators.greaterThanOrEqualsTo, _GreaterThanOrEqualsTo._defaultFilter);
            a._set(FilterOperators.lessThan, _LessThan._defaultFilter);
            a._set(FilterOperators.lessThanOrEqualsTo, _LessThanOrEqualsTo._defaultFilter);
            a._set(FilterOperators.notEqualsTo, _NotEqualsTo._defaultFilter);
            a._set(FilterOperators.contains, _Contains._defaultFilter);
            a._set(FilterOperators.doesNotContain, _DoesNotContain._defaultFilter);
            a._set(FilterOperators.beginsWith, _BeginsWith._defaultFilter);
            a._set(FilterOperators.endsWith, _EndsWith._defaultFilter);
            a._set(FilterOperators.doesNotBeginWith, _DoesNotBeginWith._defaultFilter);
            a._set(FilterOperators.doesNotEndWith, _DoesNotEndWith._defaultFilter);
            return a;
        }
    }

}
