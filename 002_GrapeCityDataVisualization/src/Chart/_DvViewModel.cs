/*
 * Presents the view as the root model: type Control, no parent, the config as option, and the
 * header, footer and plot areas exposed through their model interfaces. Each property is computed
 * when read, so plotAreas builds a new list on every access.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    public partial class _DvView : IDvView
    {
        public ElementType type { get { return ElementType.Control; } }

        public IViewModel? parent { get { return null; } }

        public IConfigOption option { get { return _getDvConfigOption(); } }

        public IHeaderFooterModel? header
        {
            get
            {
                if (null != _headerView && _headerView is IHeaderFooterModel)
                {
                    return _headerView as IHeaderFooterModel;
                }

                return null;
            }
        }

        public IHeaderFooterModel? footer
        {
            get
            {
                if (null != _footerView && _footerView is IHeaderFooterModel)
                {
                    return _footerView as IHeaderFooterModel;
                }

                return null;
            }
        }

        public List<IPlotAreaModel> plotAreas
        {
            get
            {
                // Views that do not implement IPlotAreaModel are dropped rather than left as null
                // entries; _select walks this list.
                var result = this._plotAreaViews.map<IPlotAreaModel, IPlotAreaView>(a => a is IPlotAreaModel ? a as IPlotAreaModel : null).filter(a => a != null);
                return result;
            }
        }
    }
}
