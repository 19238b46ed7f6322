/*
 * Pairs a legend item view with the width and height set aside for it. The constructor clamps
 * negative sizes to zero, so a size of (-5, 12) gives width 0 and height 12. The setters accept
 * any value afterwards.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart {
  public class _LegendItemLayoutRect {
    private double _width;
    private double _height;
    private ILegendItemView _view;


    public _LegendItemLayoutRect(ISize size, ILegendItemView view)
    {
            width = size.width;
            height = size.height;
            if (size.width < 0)
                width = 0;
            if (size.height < 0)
                height = 0;
            this.view = view;
    }

    public double width
    {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
    }

    public double height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }
        public ILegendItemView view
        {
            get
            {
                return _view;
            }
            set
            {
                _view = value;
            }
        }

    }
}
