/*
 * Groups the encoding definitions of a Cartesian plot: one hierarchical category encoding, detail
 * encodings and value encodings, with color, shape, size, background color, lightness, text,
 * tooltip, extend and filter definitions handed to the base class. The constructor stores the raw
 * value list and then derives the effective value array once, which later calls of
 * _getValueEncodingDefinitions return. Lookup methods pick detail encodings by their group: the
 * mirror detail only when the owning plot supports mirroring, or a detail in either the cluster or
 * the stack group.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.TypeScript;
	
	public class _CartesianEncodingsDefinition : _BaseEncodingsDefinition<IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition>, ICartesianEncodingsDefinition
	{
		public _CartesianEncodingsDefinition(IPlotDefinition owner, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition, List<ISingleFieldDetailEncodingDefinition> detailEncodingDefinitions, List<IValueEncodingDefinition> valueEncodingDefinitions, IEncodingLegendDefinition colorEncodingDefinition, IEncodingLegendDefinition shapeEncodingDefinition, IEncodingLegendDefinition sizeEncodingDefinition, IEncodingLegendDefinition backgroundColorEncodingDefinition, IEncodingLegendDefinition lightnessEncodingDefinition, List<IAggregateContentEncodingDefinition> textEncodingDefinitions, List<IAggregateContentEncodingDefinition> tooltipEncodingDefinitions, List<IAggregateContentEncodingDefinition> extendEncodingDefinitions, IFilterDefinition filterEncodingDefinition): base(owner, colorEncodingDefinition, shapeEncodingDefinition, sizeEncodingDefinition, backgroundColorEncodingDefinition, lightnessEncodingDefinition, textEncodingDefinitions, tooltipEncodingDefinitions, extendEncodingDefinitions, filterEncodingDefinition)
		{
			this._cartesianCategoryEncodingDefinition = categoryEncodingDefinition;
			this._cartesianValueEncodingDefinitions = valueEncodingDefinitions;
			this._detailEncodingDefinitions = detailEncodingDefinitions;
			// Must run after the category and value assignments above, because the derivation
			// reads both; the array is built once here and is not rebuilt if those properties
			// change later.
			this._valueEncodingDefinitions = this._createCartesianValueEncodingDefinitions().toArray<IValueEncodingDefinition>();
		}
		
		private readonly List<ISingleFieldDetailEncodingDefinition> _detailEncodingDefinitions;
		
		private IValueEncodingDefinition[] _valueEncodingDefinitions;
		
		/// <summary>
		/// With a category encoding, the value list is kept as given. Without one, style value
		/// encodings win: if any item is an IXyStyleValueEncodingDefinition, only those are kept,
		/// otherwise all the others. For example [plain A, style B, plain C] with no category gives
		/// [B], and [A, C] gives [A, C].
		/// </summary>
		protected List<IValueEncodingDefinition> _createCartesianValueEncodingDefinitions()
		{
			if (this._cartesianValueEncodingDefinitions.Count > 0)
			{
				if (((object)this._cartesianCategoryEncodingDefinition) != null)
				{
					// Returns the stored list instance itself, not a new list.
					return this._cartesianValueEncodingDefinitions;
				}
				List<IValueEncodingDefinition> normalValueEncodingDefinitions = new List<IValueEncodingDefinition>();
				List<IValueEncodingDefinition> styleValueEncodingDefinitions = new List<IValueEncodingDefinition>();
				foreach (IValueEncodingDefinition a in this._cartesianValueEncodingDefinitions)
				{
					if (!(((object)a) is IXyStyleValueEncodingDefinition))
					{
						normalValueEncodingDefinitions.push<IValueEncodingDefinition>(new IValueEncodingDefinition[]{a});
					}
					else
					{
						styleValueEncodingDefinitions.push<IValueEncodingDefinition>(new IValueEncodingDefinition[]{a});
					}
				}
				// Style and plain value encodings are never mixed in the result; any style item
				// drops every plain one.
				if (styleValueEncodingDefinitions.Count > 0)
				{
					return styleValueEncodingDefinitions;
				}
				return normalValueEncodingDefinitions;
			}
			// An empty value list gives a new empty list, whether or not a category exists.
			return new List<IValueEncodingDefinition>();
		}
		
		public ICartesianHierarchicalCategoryEncodingDefinition _cartesianCategoryEncodingDefinition {get; private set;}
		
		public List<IValueEncodingDefinition> _cartesianValueEncodingDefinitions {get; private set;}
		
		public ICartesianHierarchicalCategoryEncodingDefinition _getCartesianCategoryEncodingDefinition()
		{
			return this._cartesianCategoryEncodingDefinition;
		}
		
		public ISingleFieldDetailEncodingDefinition _getMirrorDetailEncodingDefinition()
		{
			// Both checks are needed: a plot that is not an IPlotDefinitionWithSupportMirror, or
			// one whose _supportMirror returns false, yields null even when a Mirror-group detail
			// is present.
			if ((this._owner is IPlotDefinitionWithSupportMirror) && (((object)this._owner as IPlotDefinitionWithSupportMirror))._supportMirror())
			{
				return _Utility._find<ISingleFieldDetailEncodingDefinition>(this._detailEncodingDefinitions, delegate (ISingleFieldDetailEncodingDefinition a)
				{
					return a._group == Options.Group.Mirror;
				});
			}
			return null;
		}
		
		public ISingleFieldDetailEncodingDefinition _getClusterOrStackDetailEncodingDefinition()
		{
			return _Utility._find<ISingleFieldDetailEncodingDefinition>(this._detailEncodingDefinitions, delegate (ISingleFieldDetailEncodingDefinition a)
			{
				// A detail matches when its group is Cluster or Stack; any other group, Mirror
				// included, is passed over.
				if (a._group != Options.Group.Cluster)
				{
					return a._group == Options.Group.Stack;
				}
				return true;
			});
		}
		
		public IValueEncodingDefinition[] _getValueEncodingDefinitions()
		{
			return this._valueEncodingDefinitions;
		}
	}
}
