/*
 * Holds the encodings of a parallel plot: one category encoding, the detail encodings and the
 * value encodings, beside the legend and content encodings that the base class keeps. Every legend
 * slot of the base class is typed as IEncodingLegendDefinition. The builder creates it from a
 * filled context, and the getters then hand out the stored category and the first detail.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelEncodingsDefinition
		: _BaseEncodingsDefinition<IEncodingLegendDefinition,
		  IEncodingLegendDefinition, IEncodingLegendDefinition,
		  IEncodingLegendDefinition, IEncodingLegendDefinition>, IParallelEncodingsDefinition
	{
		public _ParallelEncodingsDefinition(
	IPlotDefinition owner,
	ISingleFieldCategoryEncodingDefinition categoryEncodingDefinition,
	List<ISingleFieldDetailEncodingDefinition> detailEncodingDefinitions,
	List<IValueEncodingDefinition> valueEncodingDefinitions,
	IEncodingLegendDefinition colorEncodingDefinition,
	IEncodingLegendDefinition shapeEncodingDefinition,
	IEncodingLegendDefinition sizeEncodingDefinition,
	IEncodingLegendDefinition backgroundColorEncodingDefinition,
	IEncodingLegendDefinition lightnessEncodingDefinition,
	List<IAggregateContentEncodingDefinition> textEncodingDefinitions,
	List<IAggregateContentEncodingDefinition> tooltipEncodingDefinitions,
	List<IAggregateContentEncodingDefinition> extendEncodingDefinitions,
	IFilterDefinition filterEncodingDefinition)
			: base(owner, colorEncodingDefinition, shapeEncodingDefinition, sizeEncodingDefinition,
				  backgroundColorEncodingDefinition, lightnessEncodingDefinition,
				  textEncodingDefinitions, tooltipEncodingDefinitions, extendEncodingDefinitions, filterEncodingDefinition)
		{
			// The category may be null, because the builder passes null when the options define no
			// category.
			this._parallelCategoryEncodingDefinition = categoryEncodingDefinition;
			// Detail and value encodings are kept as arrays, so later readers index them rather
			// than grow them.
			this._parallelDetailEncodingDefinitions = detailEncodingDefinitions.toArray();
			this._parallelValueEncodingDefinitions = valueEncodingDefinitions.toArray();
		}

		// region static properties

		public ISingleFieldCategoryEncodingDefinition _parallelCategoryEncodingDefinition { get; private set; }

		public IValueEncodingDefinition[] _parallelValueEncodingDefinitions { get; private set; }

		public ISingleFieldDetailEncodingDefinition[] _parallelDetailEncodingDefinitions { get; private set; }

		// endregion static properties

		// region interface members

		public ISingleFieldCategoryEncodingDefinition _getCategoryEncodingDefinition()
		{
			return this._parallelCategoryEncodingDefinition;
		}

		/// <summary>
		/// Only the first detail encoding is exposed. An empty array gives null instead of an
		/// out-of-range read.
		/// </summary>
		public ISingleFieldDetailEncodingDefinition _getSingleFieldDetailDefinition()
		{
			if (this._parallelDetailEncodingDefinitions.Length != 0)
			{
				return this._parallelDetailEncodingDefinitions.@get(0);
			}
			return null;
		}

		// endregion interface members
	}
}
