/*
 * Base for coordinate system definitions. It stores the type name, the optional horizontal and
 * vertical alignment, and empty lists of plot and axis definitions. Config and plot-area option
 * lookups are forwarded to the owning plot list layout definition. Derived classes supply the view
 * they create.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCoordinateSystemDefinition : _BaseDefinition<IPlotListLayoutDefinition>, ICoordinateSystemDefinition
    {
        private readonly string _type;
        public HAlign? _hAlign { get; private set; }
        public VAlign? _vAlign { get; private set; }
        public List<IPlotDefinition> _plotDefinitions { get; private set; }
        private readonly List<IAxisDefinition> _axes;
        /// <summary>
        /// Returns the same list instance each time, so adding to it changes this definition's
        /// axes.
        /// </summary>
        public List<IAxisDefinition> _axisDefinitions
        {
            get
            {
                return this._axes;
            }
        }

        // Presented by derived coordinate system definition by own rule.
        public abstract ICoordinateSystemView _createView(ILayoutView ownerView);

        public _BaseCoordinateSystemDefinition(IPlotListLayoutDefinition owner, string type, HAlign? hAlign, VAlign? vAlign) : base(owner)
        {
            this._plotDefinitions = new List<IPlotDefinition>();
            this._axes = new List<IAxisDefinition>();
            this._type = type;
            this._hAlign = hAlign;
            this._vAlign = vAlign;
        }

        public string _getType()
        {
            return this._type;
        }

        /// <summary>
        /// Both option lookups return whatever the owner returns; this definition keeps no copy.
        /// </summary>
        public IConfigOption _getDvConfigOption()
        {
            return this._owner._getDvConfigOption();
        }

        public IPlotAreaOption _getPlotAreaOption()
        {
            return this._owner._getPlotAreaOption();
        }
    }
}
