/*
 * Builds the chart's coordinate-system definitions from plot and axis options the first time they
 * are read, then caches them. Each plot option is first paired with the axis options that list its
 * name in their plots. Each plot option then becomes a plot definition, which joins a coordinate
 * system shared by plots with the same type, hAlign and vAlign. Axis definitions are attached to
 * the plot, and a plot that lacks an X or Y axis gets the fallback axis option for that type. If
 * no plot yields a coordinate system, one default system is built from a placeholder plot option.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// The owner supplies the config, plot area option and plugins that the builders below read.
	/// </summary>
	public abstract class _BasePlotListLayoutDefinition<TOwnerDefinition> : _BaseLayoutDefinition<TOwnerDefinition>,
		IPlotListLayoutDefinition
		where TOwnerDefinition : class, IDefinition, IWithDvConfigOption, IWithPlotAreaOption, IWithLegendOptionPicker,
		IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
	{
		/// <summary>
		/// Picked once in the constructor from axis options that name no plot; attached to every
		/// plot that has no X-type axis option of its own.
		/// </summary>
		private readonly IAxisOption _emptyXAxisOption;
		private readonly IAxisOption _emptyYAxisOption;
		/// <summary>
		/// Stays null until _coordinateSystemDefinitions is first read, and is never rebuilt after
		/// that.
		/// </summary>
		private List<ICoordinateSystemDefinition> _coordinateSystemDefinitionsValue ;
		/// <summary>
		/// May be null, in which case _createView builds the default _PlotListLayoutView.
		/// </summary>
		protected readonly ILayoutViewBuilderCallback<IPlotListLayoutDefinition> _layoutViewBuilderCallback;

		private List<IAxisOption> _axisOptionsValue;

		public _BasePlotListLayoutDefinition(TOwnerDefinition owner, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions,ILayoutViewBuilderCallback<IPlotListLayoutDefinition> layoutViewBuilderCallback)
			: base(owner, plotOptions)
		{
			// Must be set before the two fallback lookups below, which read _axisOptions.
			_axisOptions = axisOptions;
			_layoutViewBuilderCallback = layoutViewBuilderCallback;
			_emptyXAxisOption = GetEmptyXAxisOption(_axisOptions);
			_emptyYAxisOption = GetEmptyYAxisOption(_axisOptions);
		}

		public List<IAxisOption> _axisOptions
		{
			get => _axisOptionsValue;
			private set => _axisOptionsValue = value;
		}

		/// <summary>
		/// Returns one entry per plot option that some axis option names, in the order plots are
		/// first named. When the axis list is not empty, a plot option that no axis names is left
		/// out. Example: axes A{plots:[p1,p2]} and B{plots:[p2]} give [p1:[A], p2:[A,B]].
		/// </summary>
		protected  List<IPlotOptionWithAxisOptions> _createPlotOptionWithAxisOptionsList(List<IPlotOption> plotOptions, List<IAxisOption> axisOptions)
		{
			var map = default(Dictionary<string,IPlotOptionWithAxisOptions>);
			var result = new List<IPlotOptionWithAxisOptions>();
			// With no axis options at all, every plot option is kept with an empty axis list, so
			// axes come only from the fallbacks later.
			if (axisOptions.Count == 0)
			{
				foreach(var plotOption in plotOptions)
				    result.push(new _PlotOptionWithAxisOptions(plotOption,new List<IAxisOption>()));
                return result;
            }

			map = new Dictionary<string, IPlotOptionWithAxisOptions>();
			foreach (var axisOption in axisOptions)
			{
				if (axisOption != null)
				{
					// Axis options with null plots name no plot, so they are skipped here; they
					// can still be picked as fallback axes.
					if (axisOption.plots != null)
					{
						foreach (var plotName in axisOption.plots)
						{
							if (!map.ContainsKey(plotName))
							{
								var plotOption = _Utility._find(plotOptions, option => option.name == plotName);
								// A name that matches no plot option adds nothing to the map, and
								// the ContainsKey check below then skips it.
								if (plotOption != null)
								{
									var axisOptionList = new List<IAxisOption>();
									map.set(plotName, new _PlotOptionWithAxisOptions(plotOption, axisOptionList));
									result.push(map.get(plotName));
								}
							}
							if (map.ContainsKey(plotName))
							{
								var list = map.get(plotName)._axisOptions;
								// Keeps one axis option from being added twice to the same plot
								// when its plots list repeats a name.
								if (list.indexOf(axisOption) == -1)
									list.push(axisOption);
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Coordinate systems are built in the order their first plot is met, and each plot's axis
		/// options are filled in as this method goes.
		/// </summary>
		private List<ICoordinateSystemDefinition> getCoordinateSystemDefinitions(List<IPlotOption> plotOptions, List<IAxisOption> axisOptions)
		{
			_PlotOption fakePlotOption = default;
			IPlotDefinition plotDefinition = default;
			IAxisDefinition axisDefinition = default;
			var coordinateSystemDefinitions = new List<ICoordinateSystemDefinition>();
			var plotOptionWithAxisOptionsList = _createPlotOptionWithAxisOptionsList(plotOptions, axisOptions);
			var xAxisOption = _emptyXAxisOption;
			var yAxisOption = _emptyYAxisOption;

			foreach (var plotOptionWithAxisOptions in plotOptionWithAxisOptionsList)
			{
				// Looks for an existing plot definition by reference to the same option object
				// before asking the builder for a new one.
				var plotDefinition0 = findPlotDefinitionByPlotOption(plotOptionWithAxisOptions._plotOption, coordinateSystemDefinitions);

				if (plotDefinition0 == null)
					plotDefinition0 = createPlotDefinition(plotOptionWithAxisOptions._plotOption, coordinateSystemDefinitions);

				if (plotDefinition0 != null)
				{
					// The first existing system with the same type, hAlign and vAlign is reused,
					// so such plots share one system and its axes.
					var coordinateSystemDefinition = findCoordinateSystemDefinitionByPlotDefinition(plotDefinition0, coordinateSystemDefinitions);

					if (coordinateSystemDefinition == null)
					{
						// If the builder returns null, the plot is dropped: it joins no system and
						// gets no axes.
						coordinateSystemDefinition = createCoordinateSystemDefinition(plotDefinition0._getCoordinateSystemType(), plotDefinition0._plotConfigOption.hAlign, plotDefinition0._plotConfigOption.vAlign);

						if (coordinateSystemDefinition != null)
							coordinateSystemDefinitions.push(coordinateSystemDefinition);
					}

					if (coordinateSystemDefinition != null)
					{
						// Links both ways, so the plot can reach its system and the system lists
						// the plot.
						coordinateSystemDefinition._plotDefinitions.push(plotDefinition0);
						plotDefinition0.coordinateSystemDefinition = coordinateSystemDefinition;

						foreach (var plotOptionAxisOption in plotOptionWithAxisOptions._axisOptions)
						{
							// Matching is by option reference and orientation, so an axis option
							// shared by two plots in one system gets only one definition. If
							// swapAxes differs between those plots, each gets its own definition.
							var axisDefinition0 = findOwnAxisDefinition(coordinateSystemDefinition, plotDefinition0, plotOptionAxisOption);
							if (axisDefinition0 == null)
							{
								axisDefinition0 = CreateAxisDefinition(coordinateSystemDefinition, plotDefinition0, plotOptionAxisOption);
							}

							if (axisDefinition0 != null)
							{
								if (coordinateSystemDefinition._axisDefinitions.indexOf(axisDefinition0) == -1)
									coordinateSystemDefinition._axisDefinitions.push(axisDefinition0);

								// The option is recorded on the plot so the X and Y checks below
								// can see it.
								plotDefinition0._axisOptions.push(plotOptionAxisOption);
							}
						}



						// The same fallback object is used for every plot, so plots in one system
						// with matching orientation share a single fallback axis definition.
						if (plotDefinition0._axisOptions.some(axisOption => axisOption.type == AxisType.X) == false)
						{
							axisDefinition = findOwnAxisDefinition(coordinateSystemDefinition, plotDefinition0, xAxisOption);
							if (axisDefinition == null)
							{
								axisDefinition = CreateAxisDefinition(coordinateSystemDefinition, plotDefinition0, xAxisOption);
							}

							if (axisDefinition != null)
							{
								if (coordinateSystemDefinition._axisDefinitions.indexOf(axisDefinition) == -1)
									coordinateSystemDefinition._axisDefinitions.push(axisDefinition);
								plotDefinition0._axisOptions.push(xAxisOption);
							}
						}


						// Same as the X case above, using the Y fallback.
						if (plotDefinition0._axisOptions.some(axisOption => axisOption.type == AxisType.Y) == false)
						{
							axisDefinition = findOwnAxisDefinition(coordinateSystemDefinition, plotDefinition0, yAxisOption);
							if (axisDefinition == null)
							{
								axisDefinition = CreateAxisDefinition(coordinateSystemDefinition, plotDefinition0, yAxisOption);
							}

							if (axisDefinition != null)
							{
								if (coordinateSystemDefinition._axisDefinitions.indexOf(axisDefinition) == -1)
									coordinateSystemDefinition._axisDefinitions.push(axisDefinition);
								plotDefinition0._axisOptions.push(yAxisOption);
							}
						}
					}
				}
			}

			// The placeholder has type "" rather than null, so createPlotDefinition still calls
			// the builder. If the builder returns no plot, a cartesian system with null alignments
			// is built.
			if (coordinateSystemDefinitions.Count == 0)
			{
				fakePlotOption = new _PlotOption(default(JsonElement?), default(bool?));
				fakePlotOption.type = "";
				plotDefinition = createPlotDefinition(fakePlotOption, new List<ICoordinateSystemDefinition>());
				var type = plotDefinition != null ? plotDefinition._getCoordinateSystemType() : "cartesian";
				var hAlign = plotDefinition != null ? plotDefinition._plotConfigOption.hAlign : null;
				var vAlign = plotDefinition != null ? plotDefinition._plotConfigOption.vAlign : null;
				var coordinateSystemDefinition = createCoordinateSystemDefinition(type, hAlign, vAlign);

                if (coordinateSystemDefinition != null)
                {
                    coordinateSystemDefinitions.push(coordinateSystemDefinition);

                    if (plotDefinition != null)
                    {
                        coordinateSystemDefinition._plotDefinitions.push(plotDefinition);
                        plotDefinition.coordinateSystemDefinition = coordinateSystemDefinition;

                        // No lookup is needed because the new system has no axes yet.
                        axisDefinition = CreateAxisDefinition(coordinateSystemDefinition, plotDefinition, xAxisOption);
                        if (axisDefinition != null)
                        {
                            coordinateSystemDefinition._axisDefinitions.push(axisDefinition);
                            plotDefinition._axisOptions.push(xAxisOption);
                        }

                        axisDefinition = CreateAxisDefinition(coordinateSystemDefinition, plotDefinition, yAxisOption);
                        if (axisDefinition != null)
                        {
                            coordinateSystemDefinition._axisDefinitions.push(axisDefinition);
                            plotDefinition._axisOptions.push(yAxisOption);
                        }
                    }
                }
            }
			return coordinateSystemDefinitions;
		}

		private IAxisDefinition CreateAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition,
			IAxisOption axisOption)
		{
			return _BuildInAxisDefinitionBuilderCollection._defaultBuildInAxisDefinitionBuilders()._axisDefinition(coordinateSystemDefinition, plotDefinition, axisOption, axisOption.plugins);
		}

		private IPlotDefinition createPlotDefinition(IPlotOption plotOption, List<ICoordinateSystemDefinition> coordinateSystemDefinitions)
		{
			// A null type gives no plot definition, which is why the placeholder option sets type
			// to "".
			return plotOption.type != null ? _BuildInPlotDefinitionBuilderCollection._buildInPlotDefinitionBuilders()._findPlotDefinition(this, plotOption, coordinateSystemDefinitions, _getDvConfigOption().plugins, _pluginCollection) : null;
		}

		private IAxisOption GetEmptyXAxisOption(List<IAxisOption> axisOptions)
		{
			// Takes the first X-type option whose plots list is null or empty, or builds an empty
			// X axis if there is none. Such options are never paired with a plot in
			// _createPlotOptionWithAxisOptionsList.
			var filter = axisOptions.filter(axisOption => axisOption != null && (axisOption.plots == null || axisOption.plots.Count == 0) && axisOption.type == AxisType.X);
			if (filter.Count > 0)
			{
				return filter.get(0);
			}

			return _AxisUtility._buildEmptyAxis(AxisType.X);
		}

		private IAxisOption GetEmptyYAxisOption(List<IAxisOption> axisOptions)
		{
			// Same rule as the X fallback, for type Y.
			var filter = axisOptions.filter(axisOption => axisOption != null && (axisOption.plots == null || axisOption.plots.Count == 0) && axisOption.type == AxisType.Y);
			if (filter.Count > 0)
			{
				return filter.get(0);
			}

			return _AxisUtility._buildEmptyAxis(AxisType.Y);
		}

		private ICoordinateSystemDefinition createCoordinateSystemDefinition(string type, HAlign? hAlign, VAlign? vAlign)
		{
			// The builder receives the plugins of the owner's plot area option.
			return _BuildInCoordinateSystemDefinitionBuilderCollection._defaultBuildInCoordinateSystemBuilders()._coordinateSystemDefinition(this, type, hAlign, vAlign, _getPlotAreaOption().plugins, _pluginCollection);
		}

		private IPlotDefinition findPlotDefinitionByPlotOption(IPlotOption plotOption,
			List<ICoordinateSystemDefinition> coordinateSystemDefinitions)
		{
			foreach (var coordinateSystemDefinition in coordinateSystemDefinitions)
			{
				foreach (var plotDefinition in coordinateSystemDefinition._plotDefinitions)
				{
					if (plotDefinition._plotOption == plotOption)
					{
						return plotDefinition;
					}
				}
			}

			return null;
		}

		private ICoordinateSystemDefinition findCoordinateSystemDefinitionByPlotDefinition(
			IPlotDefinition plotDefinition, List<ICoordinateSystemDefinition> coordinateSystemDefinitions)
		{
			foreach (var coordinateSystemDefinition in coordinateSystemDefinitions)
			{
				if (coordinateSystemDefinition._getType() == plotDefinition._getCoordinateSystemType() &&
				    coordinateSystemDefinition._hAlign == plotDefinition._plotConfigOption.hAlign &&
				    coordinateSystemDefinition._vAlign == plotDefinition._plotConfigOption.vAlign)
				{
					return coordinateSystemDefinition;
				}
			}

			return null;
		}

		private IAxisDefinition findOwnAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition,
			IAxisOption axisOption)
		{
			// X maps to Horizontal and Y to Vertical unless the plot swaps axes. Example: with
			// swapAxes true, an X-type option is matched as Vertical.
			Orientation orientation;
			if (!plotDefinition._plotConfigOption.swapAxes)
			{
				orientation = axisOption.type == AxisType.X ? Orientation.Horizontal :  Orientation.Vertical;
			}
			else
			{
				orientation = axisOption.type== AxisType.X ?  Orientation.Vertical :Orientation.Horizontal;
			}

			foreach (var axisDefinition in coordinateSystemDefinition._axisDefinitions)
			{
				if (axisDefinition._option == axisOption && axisDefinition._orientation == orientation) return axisDefinition;
			}

			return null;
		}

		public List<ICoordinateSystemDefinition> _coordinateSystemDefinitions
		{
			get
			{
				// The first read triggers the whole build from _plotOptions and _axisOptions;
				// later reads return the same list.
				if (_coordinateSystemDefinitionsValue == null)
				{
					_coordinateSystemDefinitionsValue = getCoordinateSystemDefinitions(_plotOptions, _axisOptions);
				}

				return _coordinateSystemDefinitionsValue;
			}
		}

		/// <summary>
		/// Plots are visited system by system, in the order they were attached. The first call also
		/// triggers the lazy build.
		/// </summary>
		public override void _traversePlotDefinition(ITraverseDefinitionCallBack<IPlotDefinition> callback)
		{
			foreach (var coordinateSystemDefinition in _coordinateSystemDefinitions)
			{
				foreach (var plotDefinition in coordinateSystemDefinition._plotDefinitions)
				{
					callback(plotDefinition);
				}
			}
		}

		public void _traversePlotDefinitions(ITraverseDefinitionCallBack<IPlotDefinition> callback)
		{
			_traversePlotDefinition(callback);
		}

		public override ITooltipDefinition _getTooltipDefinition()
		{
			// Gives null when the owner does not implement IWithTooltipDefinition.
			return (_owner as IWithTooltipDefinition)?._getTooltipDefinition();
		}

		public override ILayoutView _createView(ILayoutListView ownerView)
		{
			// When a callback is given, it fully replaces the default view.
			if (_layoutViewBuilderCallback != null) return _layoutViewBuilderCallback(ownerView,  this);
			return new _PlotListLayoutView<ILayoutListView,IPlotListLayoutDefinition>(ownerView, this);
		}
	}
}
