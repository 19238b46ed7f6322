/*
 * Wraps a legend definition as a legend data model. The constructor seeds the labels with the
 * definition's title, marks the model available and derives an integer kind from the legend type.
 * Adopter, option and visual type are read through the definition, and _init picks a legend
 * initializer from the plot area's plugins before running it on that view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseSingleLegendDataModel<TDefinition> : ISingleLegendDataModel where TDefinition : class, ILegendDefinition
	{
		protected readonly TDefinition _definition;

		public List<string> _labels
		{
			get;
			private set;
		}

		public _BaseSingleLegendDataModel(TDefinition definition)
		{
			this._definition = definition;
			_labels = new List<string> { definition._getTitle() };
			_available = true;
			// The kind starts from the legend type and only gains bits later through _applyKind.
			_kindValue = (int)_LegendUtility._typeToKind(definition._legendType);
		}

		public ILegendDefinition _definition1111
		{
			get
			{
				return this._legendDefinition;
			}
		}

		protected virtual ILegendInitializer _getDefaultLegendInitializer()
		{
			return null;
		}

		public ILegendAdopter _getLegendAdopter()
		{
			return this._getDefinition()._getPlotDefinition()._legendAdopter;
		}

		public ILegendOption _getLegendOption()
		{
			return this._getDefinition()._getLegendOption();
		}

		private ILegendDefinition _legendDefinition;

		public ILegendDefinition _getDefinition()
		{
			return this._definition;
		}

		public void _init(IPlotAreaView plotAreaView)
		{
			var plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
			var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
			// Null means no built-in builder or configured plugin offered an initializer, so the
			// subclass default is used.
			var legendInitializer = _BuildInLegendInitializerBuilderCollection._buildInLegnedInitializerBuilders()._findLegendInitializer(this, plugins, pluginCollection);
			if (legendInitializer == null)
			{
				legendInitializer = this._getDefaultLegendInitializer();
			}
			legendInitializer._init(plotAreaView);
		}

		public _LegendVisualType _visualType()
		{
			return _definition._getVisualType();
		}

		public List<IPlotView> _findRelatedPlotViews(IPlotAreaView plotAreaView)
		{
			// With interface operands == is a reference comparison, so only views built from this
			// exact plot definition are kept.
			return plotAreaView._getPlotViews().filter(a => a._getPlotDefinition() == _definition._getPlotDefinition());
		}

		private bool _available;

		public void _applyKind(int kind)
		{
			// Bitwise OR only adds flags: a kind of 1 followed by _applyKind(4) gives 5, and
			// applying the same kind again changes nothing.
			this._kindValue |= kind;
		}

		private int _kindValue;

		public int _kind()
		{
			return this._kindValue;
		}

		public bool _getAvailable()
		{
			return _available;
		}

		public void _setAvailable(bool value)
		{
			this._available = value;
		}

		public virtual void _refresh(IPlotAreaView plotAreaView)
		{
		}

		public virtual IQueryInterface queryInterface(string name)
		{
			return null;
		}
	}
}
