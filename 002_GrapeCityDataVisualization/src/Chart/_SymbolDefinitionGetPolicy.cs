/*
 * Chooses a symbol definition from a list of providers in a fixed fallback order, through a shared
 * instance that a synchronized factory creates. getSymbolDefinition first asks the providers to
 * match the data value. It then asks them by name for symbolShape, then shape, then defaultShape,
 * and stops at the first non-null result.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
 
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolDefinitionGetPolicy
    {
        static _SymbolDefinitionGetPolicy _defaultSymbolDefinitionGetPolicy_ = null;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _SymbolDefinitionGetPolicy defaultSymbolDefinitionGetPolicy()
        {
            if (_defaultSymbolDefinitionGetPolicy_ == null)
                _defaultSymbolDefinitionGetPolicy_ = new _SymbolDefinitionGetPolicy();
            return _defaultSymbolDefinitionGetPolicy_;
        }

        /// <summary>
        /// Each step scans every provider before the next step starts, so a value match from the
        /// last provider beats a name match from the first. Example: if no provider matches the
        /// value or symbolShape but one knows shape, that definition is returned and defaultShape
        /// is never looked up. All four steps failing gives null.
        /// </summary>
        public ISymbolDefinition getSymbolDefinition(List<ISymbolDefinitionProvider> symbolDefinitionProviders, DataValueType value, string symbolShape, string shape, string defaultShape)
        {
            ISymbolDefinition symbolDefinition = getSymbolDefinitionWithValue(symbolDefinitionProviders, value);
            if (symbolDefinition != null)
            {
                return symbolDefinition;
            }
            symbolDefinition = getSymbolDefinitionWithName(symbolDefinitionProviders, symbolShape);
            if (symbolDefinition != null)
            {
                return symbolDefinition;
            }
            symbolDefinition = getSymbolDefinitionWithName(symbolDefinitionProviders, shape);
            if (symbolDefinition != null)
            {
                return symbolDefinition;
            }
            symbolDefinition = getSymbolDefinitionWithName(symbolDefinitionProviders, defaultShape);
            return symbolDefinition;
        }

        /// <summary>
        /// Providers are asked in list order and the first non-null definition wins. An empty list
        /// gives null, and the list itself must not be null because foreach would throw.
        /// </summary>
        public ISymbolDefinition getSymbolDefinitionWithValue(List<ISymbolDefinitionProvider> symbolDefinitionProviders, DataValueType value)
        {
            ISymbolDefinition symbolDefinition = null;
            foreach (ISymbolDefinitionProvider provider in symbolDefinitionProviders)
            {
                symbolDefinition = provider.getSymbolDefinitionWithValue(value);
                if (symbolDefinition != null)
                {
                    break;
                }
            }
            return symbolDefinition;
        }

        /// <summary>
        /// Uses the same first-match scan as the value lookup; a null name is passed to each
        /// provider unchanged.
        /// </summary>
        public ISymbolDefinition getSymbolDefinitionWithName(List<ISymbolDefinitionProvider> symbolDefinitionProviders, string name)
        {
            ISymbolDefinition symbolDefinition = null;
            foreach (ISymbolDefinitionProvider provider in symbolDefinitionProviders)
            {
                symbolDefinition = provider.getSymbolDefinitionWithName(name);
                if (symbolDefinition != null)
                {
                    break;
                }
            }
            return symbolDefinition;
        }
    }
}
