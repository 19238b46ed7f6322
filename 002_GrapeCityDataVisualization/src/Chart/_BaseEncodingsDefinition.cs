/*
 * Holds the encodings of one plot: color, shape, size, background color and lightness legends,
 * lists of text, tooltip and extend content encodings, and a filter. All of them are passed once
 * through the constructor and then only read back through getters and properties. The generic type
 * parameters let a subclass keep each legend encoding as its concrete type, while the getters
 * return it as IEncodingLegendDefinition. Nothing is validated or copied. Null arguments stay
 * null, and the lists are kept by reference, so later changes the caller makes to them show
 * through here.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines the encodings of a plot.
    /// </summary>
    public abstract class _BaseEncodingsDefinition<
        TColorEncodingDefinition, 
        TShapeEncodingDefinition, 
        TSizeEncodingDefinition, 
        TBackgroundColorEncodingDefinition,
        TLightnessEncodingDefinition
    > : IEncodingsDefinition
      where TColorEncodingDefinition : class, IEncodingLegendDefinition
      where TShapeEncodingDefinition : class, IEncodingLegendDefinition
      where TSizeEncodingDefinition : class, IEncodingLegendDefinition
      where TBackgroundColorEncodingDefinition : class, IEncodingLegendDefinition
      where TLightnessEncodingDefinition : class, IEncodingLegendDefinition
    {
        /// <summary>
        /// Owner plot definition
        /// </summary>
        protected readonly IPlotDefinition _owner;

        /// <summary>
        /// Each legend field keeps its concrete generic type, so subclasses can use members beyond
        /// IEncodingLegendDefinition without casting.
        /// </summary>
        protected readonly TColorEncodingDefinition _colorEncodingDefinition;

        protected readonly TShapeEncodingDefinition _shapeEncodingDefinition;

        protected readonly TSizeEncodingDefinition _sizeEncodingDefinition;

        protected readonly TBackgroundColorEncodingDefinition _backgroundColorEncodingDefinition;

        protected readonly TLightnessEncodingDefinition _lightnessEncodingDefinition;

        /// <summary>
        /// Unlike the legend encodings, the filter is held through its interface type, not a
        /// generic parameter.
        /// </summary>
        protected readonly IFilterDefinition _filterEncodingDefinition;

        public _BaseEncodingsDefinition(
            IPlotDefinition owner,
            TColorEncodingDefinition colorEncodingDefinition,
            TShapeEncodingDefinition shapeEncodingDefinition,
            TSizeEncodingDefinition sizeEncodingDefinition,
            TBackgroundColorEncodingDefinition backgroundColorEncodingDefinition,
            TLightnessEncodingDefinition lightnessEncodingDefinition,
            List<IAggregateContentEncodingDefinition> textEncodingDefinitions,
            List<IAggregateContentEncodingDefinition> tooltipEncodingDefinitions,
            List<IAggregateContentEncodingDefinition> extendEncodingDefinitions,
            IFilterDefinition filterEncodingDefinition
        )
        {
            // No argument is null-checked, so any of these fields may be null, and the getters
            // then return null.
            _owner = owner;

            _colorEncodingDefinition = colorEncodingDefinition;
            _shapeEncodingDefinition = shapeEncodingDefinition;
            _sizeEncodingDefinition = sizeEncodingDefinition;

            _backgroundColorEncodingDefinition = backgroundColorEncodingDefinition;
            _lightnessEncodingDefinition = lightnessEncodingDefinition;

            // The same list instances the caller passed are stored here, with no copy made.
            _textEncodingDefinitions = textEncodingDefinitions;
            _tooltipEncodingDefinitions = tooltipEncodingDefinitions;

            _extendEncodingDefinitions = extendEncodingDefinitions;
            _filterEncodingDefinition = filterEncodingDefinition;
        }

        public IEncodingLegendDefinition _getColorEncodingDefinition()
        {
            // The cast cannot fail, because the class constraint already requires
            // IEncodingLegendDefinition; a null field simply yields null.
            return (IEncodingLegendDefinition)_colorEncodingDefinition;
        }

        public IEncodingLegendDefinition _getShapeEncodingDefinition()
        {
            return (IEncodingLegendDefinition)_shapeEncodingDefinition;
        }

        public IEncodingLegendDefinition _getSizeEncodingDefinition()
        {
            return (IEncodingLegendDefinition)_sizeEncodingDefinition;
        }

        public IEncodingLegendDefinition _getBackgroundColorEncodingDefinition()
        {
            return (IEncodingLegendDefinition)_backgroundColorEncodingDefinition;
        }

        public IEncodingLegendDefinition _getLightnessEncodingDefinition()
        {
            return (IEncodingLegendDefinition)_lightnessEncodingDefinition;
        }

        public IFilterDefinition _getFilterEncodingDefinition()
        {
            return _filterEncodingDefinition;
        }

        /// <summary>
        /// The setter is private and only the constructor assigns it, so this property keeps
        /// pointing at the same list, although the list's contents can still change.
        /// </summary>
        public List<IAggregateContentEncodingDefinition> _textEncodingDefinitions { get; private set; }

        public List<IAggregateContentEncodingDefinition> _tooltipEncodingDefinitions { get; private set; }

        public List<IAggregateContentEncodingDefinition> _extendEncodingDefinitions { get; private set; }

    }
}
