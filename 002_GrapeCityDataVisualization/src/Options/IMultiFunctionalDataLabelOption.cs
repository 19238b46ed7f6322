namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// multi-functional data label.
    /// </summary>
    public interface IMultiFunctionalDataLabelOption : IDataLabelOption
    {
        /// <summary>
        /// The relative position of mark to data label anchor point.
        /// 'Left', 'Top', 'Right', 'Bottom', 'Center'.
        /// </summary>
        AnnotationPosition position { get; set; }

        /// <summary>
        /// the position of the data label relative to the data mark.
        /// </summary>
        Placement placement { get; set; }   // outside,outsideEnd,insideEnd,passing, ... horizontal:left,center,right,vertical:top,center,bottom.

        /// <summary>
        /// distance between plot element and data label.
        /// string format, e.g  "12px". 
        /// </summary>
        string offset { get; set; }      // "5px".

        /// <summary>
        /// rotate angle of orientation.
        /// </summary>
        double? angle { get; set; }

        /// <summary>
        /// the relative rotate angle of data label only for RadialCartesian plot.
        /// </summary>
        double? relativeAngle { get; set; }

        /// <summary>
        /// shape of text.
        /// </summary>
        DataLabelShapeType? shape { get; set; }

        /// <summary>
        /// position of the connect line's end.
        /// </summary>
        IStyleOption connectingLineStyle { get; set; }
    }
}
