/*
 * Picks the symbol definition to draw by asking a list of providers in turn. A lazily created
 * shared instance is handed out. Lookup first tries the bound data value, then falls back through
 * three shape names. Within each step the first provider to return a non-null definition wins, so
 * provider order decides which one is used.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class SymbolDefinitionGetPolicy
    {
        private static SymbolDefinitionGetPolicy _symbolDefinitionGetPolicy = null;
        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls still
        /// create only one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static SymbolDefinitionGetPolicy defaultSymbolDefinitionGetPolicy()
        {
            if (_symbolDefinitionGetPolicy == null)
            {
                _symbolDefinitionGetPolicy = new SymbolDefinitionGetPolicy();
            }
            return _symbolDefinitionGetPolicy;
        }

        public ISymbolDefinition getSymbolDefinition(
        List<ISymbolDefinitionProvider> symbolDefinitionProviders,
        DataValueType value,
        string symbolShape,
        string shape,
        string defaultShape
        )
        {
            // Fallback order is data value, then symbolShape, then shape, then defaultShape; if
            // all four miss, null is returned.
            ISymbolDefinition symbolDefinition = getSymbolDefinitionWithValue(
              symbolDefinitionProviders,
              value
            );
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

        // Get the symbolDefinition by the value of the bound data field
        public ISymbolDefinition getSymbolDefinitionWithValue(
          List<ISymbolDefinitionProvider> symbolDefinitionProviders,
          DataValueType value
        )
        {
            // An empty provider list skips the loop and returns null, while a null list throws
            // NullReferenceException at the foreach.
            ISymbolDefinition symbolDefinition = null;

            foreach (var symbolDefinitionProvider in symbolDefinitionProviders)
            {
                symbolDefinition = symbolDefinitionProvider.getSymbolDefinitionWithValue(value);

                if (symbolDefinition != null)
                {
                    break;
                }
            }
            return symbolDefinition;
        }

        // Get the symbolDefinition by the options symbolShape or shape
        public ISymbolDefinition getSymbolDefinitionWithName(
          List<ISymbolDefinitionProvider> symbolDefinitionProviders,
          string name
        )
        {
            ISymbolDefinition symbolDefinition = null;

            // The name goes to each provider unchanged, including null, so how a null or unknown
            // name is handled rests with the providers.
            foreach (var symbolDefinitionProvider in symbolDefinitionProviders)
            {
                symbolDefinition = symbolDefinitionProvider.getSymbolDefinitionWithName(name);

                if (symbolDefinition != null)
                {
                    break;
                }
            }
            return symbolDefinition;
        }
    }
}
