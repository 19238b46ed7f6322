/*
 * Holds the encodings of a hierarchical plot. The shared color, shape, size, background color,
 * lightness, text, tooltip, extend and filter encodings go to the base class, while the lists of
 * detail and value encodings are kept here. Callers read only the first entry of each list through
 * the two getters, which return null when a list is empty.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _HierarchicalEncodingsDefinition :
		_BaseEncodingsDefinition<IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition>,
		IHierarchicalEncodingsDefinition
	{
		private List<IAggregateValueEncodingDefinition> _valueEncodings;

		public List<IAggregateValueEncodingDefinition> _hierarchicalValueEncodingDefinitions
		{
			get => _valueEncodings;
			private set => _valueEncodings = value;
		}

		private List<IHierarchicalFieldsDetailEncodingDefinition> _detailEncodings;

		public List<IHierarchicalFieldsDetailEncodingDefinition> _hierarchicalDetailEncodingDefinitions
		{
			get => _detailEncodings;
			private set => _detailEncodings = value;
		}

		public _HierarchicalEncodingsDefinition(
			IPlotDefinition owner, 
			List<IHierarchicalFieldsDetailEncodingDefinition> detailEncodingDefinitions,
			List<IAggregateValueEncodingDefinition> valueEncodingDefinitions,
			IEncodingLegendDefinition colorEncodingDefinition,
			IEncodingLegendDefinition shapeEncodingDefinition,
			IEncodingLegendDefinition sizeEncodingDefinition,
			IEncodingLegendDefinition backgroundColorEncodingDefinition,
			IEncodingLegendDefinition lightnessEncodingDefinition, 
			List<IAggregateContentEncodingDefinition> textEncodingDefinitions, 
			List<IAggregateContentEncodingDefinition> tooltipEncodingDefinitions, 
			List<IAggregateContentEncodingDefinition> extendEncodingDefinitions, 
			IFilterDefinition filterEncodingDefinition) : base(owner,
			colorEncodingDefinition,
			shapeEncodingDefinition,
			sizeEncodingDefinition,
			backgroundColorEncodingDefinition,
			lightnessEncodingDefinition,
			textEncodingDefinitions,
			tooltipEncodingDefinitions,
			extendEncodingDefinitions,
			filterEncodingDefinition)
		{
			// Both lists are stored as given, with no copy and no null check; the getters read
			// Count directly, so a null list here would make them throw.
			this._hierarchicalValueEncodingDefinitions = valueEncodingDefinitions;
			this._hierarchicalDetailEncodingDefinitions = detailEncodingDefinitions;
		}

		/// <summary>
		/// Returns the entry at index 0, or null for an empty list; this accessor ignores any
		/// further detail encodings.
		/// </summary>
		public IHierarchicalFieldsDetailEncodingDefinition _getHierarchicalFieldsDetailEncodingDefinition()
		{
			if (_hierarchicalDetailEncodingDefinitions.Count > 0)
			{
				return _hierarchicalDetailEncodingDefinitions.@get(0);
			}

			return null;
		}

		/// <summary>
		/// The same rule applies to value encodings; the hierarchical builder puts at most one
		/// entry in this list.
		/// </summary>
		public IAggregateValueEncodingDefinition _getAggregateValueEncodingDefinition()
		{
			if (_hierarchicalValueEncodingDefinitions.Count > 0)
			{
				return _hierarchicalValueEncodingDefinitions.@get(0);
			}

			return null;
		}
	}
}
