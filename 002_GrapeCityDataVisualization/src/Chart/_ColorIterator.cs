/*
 * Hands out palette colors by a running index that starts at zero.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ColorIterator : IColorIterator
    {
        private readonly IPaletteColorProvider paletteColorProvider;
        private double currentIndex = 0;

        public _ColorIterator(IPaletteColorProvider provider)
        {
            this.paletteColorProvider = provider;
        }

        public IColor _next(bool take)
        {
            var currentIndex = this.currentIndex;
            // The color is taken at the index before it advances: from index 0, _next(false)
            // returns color 0 and stays at 0, while _next(true) returns color 0 and moves to 1.
            if(take)
            {
                this.currentIndex++;
            }
            return this.paletteColorProvider._colorWithIndex(currentIndex);
        }

        public bool _equalsWith(IColorIterator iterator)
        {
            if (iterator == this)
                return true;

            // Two iterators match when their palettes compare equal; their current indexes are not
            // compared.
            if (iterator is _ColorIterator)
                return _PaletteColorProviderEqualityComparer._paletteColorProviderEqualityComparer._equalsWith(paletteColorProvider, (iterator as _ColorIterator).paletteColorProvider);
            return false;
        }
    }
}
