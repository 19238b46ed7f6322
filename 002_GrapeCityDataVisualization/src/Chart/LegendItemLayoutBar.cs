/*
 * Defines the shared shape of one legend layout bar: an ordered list of item rectangles plus the
 * bar's width and height, with subclasses supplying cloning and the pop, push and insert
 * operations that change the list.
 */
namespace GrapeCity.DataVisualization.Chart
{
    #region using

    using System.Collections.Generic;
    using System.Text.Json;
    using System.Text.Json.Serialization;

    #endregion

    public abstract class LegendItemLayoutBar
    {
        public LegendItemLayoutBar()
        {
            this.items = new List<_LegendItemLayoutRect>();
            this.width = 0.0;
            this.height = 0.0;
        }

        public List<_LegendItemLayoutRect> items { get; set; }

        public double width { get; set; }

        public double height { get; set; }

        public abstract object _clone();


        public abstract _LegendItemLayoutRect pop();

        public abstract void push(_LegendItemLayoutRect rect);

        public abstract void insert(_LegendItemLayoutRect rect);

        /// <summary>
        /// Reads the margin from the item's own view; LegendItemLayoutColumn.margin treats a null
        /// result as a request for computed defaults.
        /// </summary>
        protected IMargin _itemMargin(_LegendItemLayoutRect element)
        {
            return element.view._itemMargin();
        }
    }

}
