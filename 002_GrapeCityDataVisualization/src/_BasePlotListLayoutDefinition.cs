/*
 * Builds, on first use, a tree of coordinate system, plot and axis definitions from plot options
 * and axis options. Plot options are first paired with the axis options that list them by name.
 * Each pair then gets a plot definition, which is placed in a coordinate system shared by plots
 * with the same coordinate system type and alignment. Each plot also gets its listed axes plus a
 * default primary and secondary axis where it has none of that type. The result is cached, walked
 * by plot traversal, and the view is made by an optional callback or a default list layout view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization;
using System.Text.Json.Serialization;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BasePlotListLayoutDefinition<TOwnerDefinition> : _BaseLayoutDefinition<TOwnerDefinition>, IPlotListLayoutDefinition
		where TOwnerDefinition : class, IDefinition, IWithDvConfigOption, IWithPlotAreaOption, IWithTooltipDefinition, IWithLegendOptionPicker, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
		{
		/// <summary>
		/// Fallback primary axis, fixed in the constructor: the first non-null Primary axis option
		/// with no plots list, or a built empty Primary axis.
		/// </summary>
		private readonly IAxisOption _primaryAxisOption;
		private readonly IAxisOption _secondaryAxisOption;
		/// <summary>
		/// Cache for the lazily built coordinate systems; stays null until the
		/// _coordinateSystemDefinitions getter first runs.
		/// </summary>
		private List<ICoordinateSystemDefinition> __coordinateSystemDefinitions;
		/// <summary>
		/// Optional; when null, _createView falls back to the default plot list layout view.
		/// </summary>
		protected readonly ILayoutViewBuilderCallback<IPlotListLayoutDefinition> _layoutViewBuilderCallback;
		/// <summary>
		/// A collection of plot axis option definitions.
		/// </summary>
		public List<IAxisOption> _axisOptions { get; private set; }

		public _BasePlotListLayoutDefinition(TOwnerDefinition owner, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions, ILayoutViewBuilderCallback<IPlotListLayoutDefinition> layoutViewBuilderCallback): base(owner, plotOptions)
		{
			this._axisOptions = axisOptions;
			this._layoutViewBuilderCallback = layoutViewBuilderCallback;
			
			// The default axes are chosen once here, so axisOptions must be non-null, and later
			// edits to _axisOptions do not change them.
			this._primaryAxisOption = this.__getPrimaryAxisOption(this._axisOptions);
			this._secondaryAxisOption = this.__getSecondaryAxisOption(this._axisOptions);
		}

		/// <summary>
		/// With any axis options present, the result holds only plot options named in some axis
		/// option's plots list, ordered by first mention. Example: axis A lists ["p1","p2"] and
		/// axis B lists ["p2"]; the result is p1 with [A], then p2 with [A, B]. A plot option named
		/// by no axis is left out. With no axis options, every plot option is paired with an empty
		/// list, in input order.
		/// </summary>
		protected List<IPlotOptionWithAxisOptions> _createPlotOptionWithAxisOptionsList(List<IPlotOption> plotOptions, List<IAxisOption> axisOptions)
		{
			Dictionary<string, IPlotOptionWithAxisOptions> plotOptionNameToPlotOptionWithAxisOptions = null;
			List<IPlotOptionWithAxisOptions> result = new List<IPlotOptionWithAxisOptions>();
			if ((axisOptions.Count > 0))
			{
				plotOptionNameToPlotOptionWithAxisOptions = new Dictionary<string, IPlotOptionWithAxisOptions>();
				foreach (IAxisOption axisOption in axisOptions)
				{
					if ((axisOption != null))
					{
						if ((axisOption.plots != null))
						{
							foreach (string plotOptionName in axisOption.plots)
							{
								// Only the first mention of a name creates an entry; names with no
								// matching plot option get no entry, so the check below skips
								// them.
								if ((!plotOptionNameToPlotOptionWithAxisOptions.ContainsKey(plotOptionName)))
								{
									IPlotOption plotOption20023 = _Utility._find(plotOptions, (IPlotOption plotOption) => ((plotOption.name == plotOptionName)));
									if ((plotOption20023 != null))
									{
										List<IAxisOption> axisOptions20023 = new List<IAxisOption>();
										plotOptionNameToPlotOptionWithAxisOptions.set(plotOptionName, new _PlotOptionWithAxisOptions(plotOption20023, axisOptions20023));
										result.push(plotOptionNameToPlotOptionWithAxisOptions.get(plotOptionName));
									}
								}
								if (plotOptionNameToPlotOptionWithAxisOptions.ContainsKey(plotOptionName))
								{
									List<IAxisOption> plotAxisOptions = plotOptionNameToPlotOptionWithAxisOptions.get(plotOptionName)._axisOptions;
									// Keeps an axis from being attached twice to the same plot
									// when its plots list repeats a name.
									if ((plotAxisOptions.indexOf(axisOption) == -1))
									{
										plotAxisOptions.push(axisOption);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				foreach (IPlotOption plotOption in plotOptions)
				{
					List<IAxisOption> axisOptions20023 = new List<IAxisOption>();
					result.push(new _PlotOptionWithAxisOptions(plotOption, axisOptions20023));
				}
			}
			return result;
		}

		
		private List<ICoordinateSystemDefinition> __createCoordinateSystemDefinitions(List<IPlotOption> plotOptions, List<IAxisOption> axisOptions)
		{
			_PlotOption plotOptionForCreateDefaultPlot = null;
			IPlotDefinition preferredPlotDefinition = null;
			List<ICoordinateSystemDefinition> coordinateSystemDefinitions = new List<ICoordinateSystemDefinition>();
			List<IPlotOptionWithAxisOptions> plotOptionWithAxisOptions = this._createPlotOptionWithAxisOptionsList(plotOptions, axisOptions);
			IAxisOption primaryAxisOption = this._primaryAxisOption;
			IAxisOption secondaryAxisOption = this._secondaryAxisOption;
			foreach (IPlotOptionWithAxisOptions plotOptionWithAxisOption in plotOptionWithAxisOptions)
			{
				// A plot definition is reused only when one already placed in a coordinate system
				// holds this same plot option object.
				IPlotDefinition plotDefinition = this.__findPlotDefinition(plotOptionWithAxisOption._plotOption, coordinateSystemDefinitions);
				if (plotDefinition == null)
				{
					plotDefinition = this.__createPlotDefinition(plotOptionWithAxisOption._plotOption, coordinateSystemDefinitions);
				}
				
				// A null plot definition (for example a plot option with a null type) drops that
				// plot option from the layout.
				if ((plotDefinition != null))
				{
					// Plots share a coordinate system only when the type, horizontal alignment and
					// vertical alignment all match; otherwise a new one is appended.
					ICoordinateSystemDefinition coordinateSystemDefinition = this.__findCoordinateSystemDefinition(plotDefinition, coordinateSystemDefinitions);
					if (coordinateSystemDefinition == null)
					{
						coordinateSystemDefinition = this.__createCoordinateSystemDefinition(plotDefinition._getCoordinateSystemType(), plotDefinition._plotConfigOption.hAlign, plotDefinition._plotConfigOption.vAlign);
						if (coordinateSystemDefinition != null)
						{
							coordinateSystemDefinitions.push(coordinateSystemDefinition);
						}
					}
					if ((coordinateSystemDefinition != null))
					{
						coordinateSystemDefinition._plotDefinitions.push(plotDefinition);
						plotDefinition.coordinateSystemDefinition = coordinateSystemDefinition;
						foreach (IAxisOption axisOption in plotOptionWithAxisOption._axisOptions)
						{
							// Axis definitions are shared within a coordinate system by option
							// object and orientation, so two plots naming the same axis reuse one
							// definition.
							IAxisDefinition axisDefinition = this.__findAxisDefinition(coordinateSystemDefinition, plotDefinition, axisOption);
							if (axisDefinition == null)
							{
								axisDefinition = this.__createAxisDefinition(coordinateSystemDefinition, plotDefinition, axisOption);
							}
							if ((axisDefinition != null))
							{
								// An axis should be added to a coordinate system only once even if new axis definition is created.
								if ((coordinateSystemDefinition._axisDefinitions.indexOf(axisDefinition) == -1))
								{
									coordinateSystemDefinition._axisDefinitions.push(axisDefinition);
								}
								// The option is recorded on the plot even when the definition was
								// reused; the checks below rely on this list to decide whether
								// defaults are needed.
								plotDefinition._axisOptions.push(axisOption);
							}
						}
						// A plot that named no Primary axis gets the fallback primary axis, so
						// each plot ends up with a primary axis whenever the builder returns one.
						if ((!plotDefinition._axisOptions.some((IAxisOption axisOption) => (axisOption.type == AxisType.Primary))))
						{
							IAxisDefinition axisDefinition = this.__findAxisDefinition(coordinateSystemDefinition, plotDefinition, primaryAxisOption);
							if (axisDefinition == null)
							{
								axisDefinition = this.__createAxisDefinition(coordinateSystemDefinition, plotDefinition, primaryAxisOption);
							}
							if ((axisDefinition != null))
							{
								if ((coordinateSystemDefinition._axisDefinitions.indexOf(axisDefinition) == -1))
								{
									coordinateSystemDefinition._axisDefinitions.push(axisDefinition);
								}
								plotDefinition._axisOptions.push(primaryAxisOption);
							}
						}
						// Same rule for the secondary side: the fallback secondary axis is
						// attached only if no Secondary axis option is already on the plot.
						if ((!plotDefinition._axisOptions.some((IAxisOption axisOption) => (axisOption.type == AxisType.Secondary))))
						{
							IAxisDefinition axisDefinition = this.__findAxisDefinition(coordinateSystemDefinition, plotDefinition, secondaryAxisOption);
							if (axisDefinition == null)
							{
								axisDefinition = this.__createAxisDefinition(coordinateSystemDefinition, plotDefinition, secondaryAxisOption);
							}
							if ((axisDefinition != null))
							{
								if ((coordinateSystemDefinition._axisDefinitions.indexOf(axisDefinition) == -1))
								{
									coordinateSystemDefinition._axisDefinitions.push(axisDefinition);
								}
								plotDefinition._axisOptions.push(secondaryAxisOption);
							}
						}
					}
				}
			}
			
			// With no plot definitions placed at all, a single coordinate system is still built so
			// the layout is not empty.
			if ((coordinateSystemDefinitions.Count == 0))
			{
				plotOptionForCreateDefaultPlot = new _PlotOption(default(JsonElement?), default(bool?));
				// An empty type rather than null gets past the null check in
				// __createPlotDefinition, so the plot builders are still asked for a default plot.
				plotOptionForCreateDefaultPlot.type = "";
				// A fresh empty list is passed because no coordinate systems exist yet to search.
				preferredPlotDefinition = this.__createPlotDefinition(plotOptionForCreateDefaultPlot, new List<ICoordinateSystemDefinition>());
				string coordinateSystemType = (preferredPlotDefinition != null)?preferredPlotDefinition._getCoordinateSystemType():"";
				// Without a default plot, the coordinate system is requested with an empty type
				// and no alignment.
				ICoordinateSystemDefinition coordinateSystemDefinition = this.__createCoordinateSystemDefinition(coordinateSystemType, preferredPlotDefinition == null ? default(HAlign?) : preferredPlotDefinition._plotConfigOption.hAlign, preferredPlotDefinition == null ? default(VAlign?) : preferredPlotDefinition._plotConfigOption.vAlign);
				if ((coordinateSystemDefinition != null))
				{
					coordinateSystemDefinitions.push(coordinateSystemDefinition);
					if ((preferredPlotDefinition != null))
					{
						coordinateSystemDefinition._plotDefinitions.push(preferredPlotDefinition);
						
						// The coordinate system is brand new, so no lookup or duplicate check is
						// needed before adding the primary and secondary axis definitions.
						IAxisDefinition axisDefinition = this.__createAxisDefinition(coordinateSystemDefinition, preferredPlotDefinition, primaryAxisOption);
						preferredPlotDefinition.coordinateSystemDefinition = coordinateSystemDefinition;
						if ((axisDefinition != null))
						{
							coordinateSystemDefinition._axisDefinitions.push(axisDefinition);
							preferredPlotDefinition._axisOptions.push(primaryAxisOption);
						}
						
						axisDefinition = this.__createAxisDefinition(coordinateSystemDefinition, preferredPlotDefinition, secondaryAxisOption);
						if ((axisDefinition != null))
						{
							coordinateSystemDefinition._axisDefinitions.push(axisDefinition);
							preferredPlotDefinition._axisOptions.push(secondaryAxisOption);
						}
					}
				}
			}
			return coordinateSystemDefinitions;
		}

		private IAxisDefinition __createAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption)
		{
			// Uses the default built-in axis builders and passes along the axis option's own
			// plugins.
			return _BuildInAxisDefinitionBuilderCollection._defaultBuildInAxisDefinitionBuilders()._axisDefinition(coordinateSystemDefinition, plotDefinition, axisOption, axisOption.plugins);
		}

		/// <summary>
		/// Returns null for a null type without asking the builders; otherwise the plot builders
		/// receive this layout, the already built coordinate systems, the plugins from the
		/// configuration option, and the plugin collection.
		/// </summary>
		private IPlotDefinition __createPlotDefinition(IPlotOption plotOption, List<ICoordinateSystemDefinition> coordinateSystemDefinitions)
		{
			if ((plotOption.type != null))
			{
				return _BuildInPlotDefinitionBuilderCollection._buildInPlotDefinitionBuilders()._findPlotDefinition(this, plotOption, coordinateSystemDefinitions, this._getDvConfigOption().plugins, this._pluginCollection);
			}
			else
			{
				return default(IPlotDefinition);
			}
		}

		private IAxisOption __getPrimaryAxisOption(List<IAxisOption> axisOptions)
		{
			// Axes bound to specific plots through a non-empty plots list are excluded, so only
			// unbound Primary axes can become the fallback.
			List<IAxisOption> primaryAxisOptions = axisOptions.filter((IAxisOption axisOption) => (axisOption != null && (axisOption.plots == null || axisOption.plots.Count == 0) && axisOption.type == AxisType.Primary));
			if ((primaryAxisOptions.Count > 0))
			{
				// take only first primary axis
				return primaryAxisOptions.get(0);
			}
			// add primary empty axis if no primary axis provided
			return _AxisUtility._buildEmptyAxis(AxisType.Primary);
		}

		private IAxisOption __getSecondaryAxisOption(List<IAxisOption> axisOptions)
		{
			// Same selection as for the primary axis, but for Secondary type.
			List<IAxisOption> secondaryAxisOptions = axisOptions.filter((IAxisOption axisOption) => (axisOption != null && (axisOption.plots == null || axisOption.plots.Count == 0) && axisOption.type == AxisType.Secondary));
			if ((secondaryAxisOptions.Count > 0))
			{
				// take only first secondary axis
				return secondaryAxisOptions.get(0);
			}
			// add secondary empty axis if no secondary axis provided
			return _AxisUtility._buildEmptyAxis(AxisType.Secondary);
		}
		
		private ICoordinateSystemDefinition __createCoordinateSystemDefinition(string coordinateSystemType, HAlign? hAlign, VAlign? vAlign)
		{
			// Passes the plot area option's plugins and this layout's plugin collection to the
			// default coordinate system builders.
			return _BuildInCoordinateSystemDefinitionBuilderCollection._defaultBuildInCoordinateSystemBuilders()._coordinateSystemDefinition(this, coordinateSystemType, hAlign, vAlign, this._getPlotAreaOption().plugins, this._pluginCollection);
		}

		private IPlotDefinition __findPlotDefinition(IPlotOption plotOption, List<ICoordinateSystemDefinition> coordinateSystemDefinitions)
		{
			foreach (ICoordinateSystemDefinition coordinateSystemDefinition in coordinateSystemDefinitions)
			{
				foreach (IPlotDefinition plotDefinition in coordinateSystemDefinition._plotDefinitions)
				{
					// Compares by reference, so an equal but separate plot option object is not
					// matched.
					if (plotDefinition._plotOption == plotOption)
					{
						return plotDefinition;
					}
				}
			}
			return null;
		}
		
		private ICoordinateSystemDefinition __findCoordinateSystemDefinition(IPlotDefinition plotDefinition, List<ICoordinateSystemDefinition> coordinateSystemDefinitions)
		{
			foreach (ICoordinateSystemDefinition coordinateSystemDefinition in coordinateSystemDefinitions)
			{
				// Returns the first coordinate system in list order whose type and both alignments
				// equal the plot's.
				if (coordinateSystemDefinition._getType() == plotDefinition._getCoordinateSystemType())
				{
					if (coordinateSystemDefinition._hAlign == plotDefinition._plotConfigOption.hAlign
						&& coordinateSystemDefinition._vAlign == plotDefinition._plotConfigOption.vAlign)
					{
						return coordinateSystemDefinition;
					}
				}
			}
			return default(ICoordinateSystemDefinition);
		}

		private IAxisDefinition __findAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption)
		{
			Orientation orientation;
			// The orientation the axis would take for this plot: a Primary axis is horizontal and
			// a Secondary axis vertical, swapped when the plot swaps axes. So one axis option used
			// by a swapped and an unswapped plot yields two definitions.
			if (plotDefinition._plotConfigOption.swapAxes)
			{
				orientation = ((axisOption.type == AxisType.Primary))?Orientation.Vertical:Orientation.Horizontal;
			}else {
				orientation = ((axisOption.type == AxisType.Primary))?Orientation.Horizontal:Orientation.Vertical;
			}
			foreach (IAxisDefinition axisDefinition in coordinateSystemDefinition._axisDefinitions)
			{
				// Matches on the option's reference and orientation only, not on which plot
				// created the definition.
				if (((axisDefinition._option == axisOption)
					&&(axisDefinition._orientation == orientation)))
				{
					return axisDefinition;
				}
			}
			return default(IAxisDefinition);
		}

		/// <summary>
		/// A collection of coordinate system definitions.
		/// </summary>
		public List<ICoordinateSystemDefinition> _coordinateSystemDefinitions
		{
			get
			{
				// Built on the first read and then returned unchanged, so later changes to
				// _plotOptions or _axisOptions are not reflected.
				if ((this.__coordinateSystemDefinitions == null))
				{
					this.__coordinateSystemDefinitions = this.__createCoordinateSystemDefinitions(this._plotOptions, this._axisOptions);
				}
				return this.__coordinateSystemDefinitions;
			}
		}

		public override void _traversePlotDefinitions(ITraverseDefinitionCallBack<IPlotDefinition> callback)
		{
			// Reading the property here triggers the lazy build; plots are visited grouped by
			// coordinate system, in the order they were added.
			foreach (ICoordinateSystemDefinition coordinateSystemDefinition in this._coordinateSystemDefinitions)
			{
				foreach (IPlotDefinition plotDefinition in coordinateSystemDefinition._plotDefinitions)
				{
					callback(plotDefinition);
				}
			}
		}

		
		public override ILayoutView _createView(ILayoutListView ownerView)
		{
			// The callback, when set, fully replaces the default view; its result is returned as
			// is.
			if ((this._layoutViewBuilderCallback != null))
			{
				return this._layoutViewBuilderCallback(ownerView, this);
			}
			return new _PlotListLayoutView<ILayoutListView, IPlotListLayoutDefinition>(ownerView, this);
		}
	}
}
