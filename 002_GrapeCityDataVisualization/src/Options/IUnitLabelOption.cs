using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Label shown for the value unit, with text and background styled separately.
    /// </summary>
    public interface IUnitLabelOption : IOption
    {
        /// label text.
        string text { get; set; }

        /// label text style.
        ILabelStyleOption textStyle { get; set; }

        /// label background style.
        IStyleOption style { get; set; }

        /// label angle.
        System.Nullable<double> labelAngle { get; set; }

    }
}
