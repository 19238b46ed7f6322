/*
 * Holds the full set of encoding definitions for one plot behind the IEncodingsDefinition
 * interface. A subclass picks the five concrete legend encoding types through the generic
 * parameters and passes every part to the constructor, which stores each one as given. The getters
 * then return the legend encodings as IEncodingLegendDefinition. Subclasses keep typed access
 * through the protected fields.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Each generic parameter must implement IEncodingLegendDefinition, which lets the five legend
    /// getters return the stored values without casts.
    /// </summary>
    public abstract class _BaseEncodingsDefinition<TColorEncodingDefinition, TShapeEncodingDefinition, TSizeEncodingDefinition, TBackgroundColorEncodingDefinition, TLightnessEncodingDefinition> : IEncodingsDefinition
        where TColorEncodingDefinition : IEncodingLegendDefinition
        where TShapeEncodingDefinition : IEncodingLegendDefinition
        where TSizeEncodingDefinition : IEncodingLegendDefinition
        where TBackgroundColorEncodingDefinition : IEncodingLegendDefinition
        where TLightnessEncodingDefinition : IEncodingLegendDefinition
    {
        protected readonly IPlotDefinition _owner;

        protected readonly TColorEncodingDefinition _colorEncodingDefinition;

        protected readonly TShapeEncodingDefinition _shapeEncodingDefinition;

        protected readonly TSizeEncodingDefinition _sizeEncodingDefinition;

        protected readonly TBackgroundColorEncodingDefinition _backgroundColorEncodingDefinition;

        protected readonly TLightnessEncodingDefinition _lightnessEncodingDefinition;

        protected readonly IFilterDefinition _filterEncodingDefinition;

        /// <summary>
        /// No argument is checked, so a null is stored and a getter later returns null. The three
        /// lists are kept by reference, not copied, so items the caller adds or removes afterwards
        /// show up here.
        /// </summary>
        public _BaseEncodingsDefinition(IPlotDefinition owner, TColorEncodingDefinition colorEncodingDefinition, TShapeEncodingDefinition shapeEncodingDefinition, TSizeEncodingDefinition sizeEncodingDefinition, TBackgroundColorEncodingDefinition backgroundColorEncodingDefinition, TLightnessEncodingDefinition lightnessEncodingDefinition, List<IAggregateContentEncodingDefinition> textEncodingDefinitions, List<IAggregateContentEncodingDefinition> tooltipEncodingDefinitions, List<IAggregateContentEncodingDefinition> extendEncodingDefinitions, IFilterDefinition filterEncodingDefinition)
        {
            _owner = owner;
            _colorEncodingDefinition = colorEncodingDefinition;
            _shapeEncodingDefinition = shapeEncodingDefinition;
            _sizeEncodingDefinition = sizeEncodingDefinition;
            _backgroundColorEncodingDefinition = backgroundColorEncodingDefinition;
            _lightnessEncodingDefinition = lightnessEncodingDefinition;
            _textEncodingDefinitions = textEncodingDefinitions;
            _tooltipEncodingDefinitions = tooltipEncodingDefinitions;
            _extendEncodingDefinitions = extendEncodingDefinitions;
            _filterEncodingDefinition = filterEncodingDefinition;
        }

        /// <summary>
        /// The return type is the interface rather than the generic parameter, so callers going
        /// through IEncodingsDefinition never see the concrete encoding type.
        /// </summary>
        public IEncodingLegendDefinition _getColorEncodingDefinition() { return _colorEncodingDefinition; }
        public IEncodingLegendDefinition _getShapeEncodingDefinition() { return _shapeEncodingDefinition; }
        public IEncodingLegendDefinition _getSizeEncodingDefinition() { return _sizeEncodingDefinition; }
        public IEncodingLegendDefinition _getBackgroundColorEncodingDefinition() { return _backgroundColorEncodingDefinition; }
        public IEncodingLegendDefinition _getLightnessEncodingDefinition() { return _lightnessEncodingDefinition; }
        public IFilterDefinition _getFilterEncodingDefinition() { return _filterEncodingDefinition; }
        /// <summary>
        /// The setter is private, so only the constructor assigns the list, but any holder can
        /// still change its contents.
        /// </summary>
        public List<IAggregateContentEncodingDefinition> _textEncodingDefinitions { get; private set; }
        public List<IAggregateContentEncodingDefinition> _tooltipEncodingDefinitions { get; private set; }
        public List<IAggregateContentEncodingDefinition> _extendEncodingDefinitions { get; private set; }
    }
}
