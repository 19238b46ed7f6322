namespace GrapeCity.DataVisualization.Chart {

    using System.Collections.Generic;

    /// <summary>
    /// Data label view with elbow connector points.
    /// </summary>
    public interface IEChartsDataLabelView : IDataLabelView, IOverlapLabelView {
        /// <summary>
        /// Elbow connector points of label to plot points
        /// </summary>
        List<IPoint> linePoints {
            get;
            set;
        }

        IBarRadialCartesianPointView _radialBarPointView();

        /// <summary>
        /// Measure and set size.
        /// </summary>
        /// <param name="render">
        /// instance of IRender.
        /// </param>
        void _refresh(IRender render);

        /// <summary>
        /// Measured size of this label.
        /// </summary>
        /// <returns>
        /// Returns size of this view.
        /// </returns>
        ISize _getSize();

        /// <summary>
        /// Measured location and size of this label.
        /// </summary>
        /// <returns>
        /// Returns rectangle of this view.
        /// </returns>
        IRectangle _getRectangle();
    }
}
