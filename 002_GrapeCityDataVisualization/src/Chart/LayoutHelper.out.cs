// Copies kept out of the build, moved unchanged from LayoutHelper.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plain mutable holders for label layout results. _LabelPositionInformation keeps a label's
    /// rotated rectangle, the points of its connecting line, the point where that line meets the
    /// label, and a radius and angle. _Location keeps one point with its radius and angle. Each
    /// property reads and writes its own backing field, with no checks.
    /// </summary>
    public class _LabelPositionInformation
    {
        public _RectangleShape rotatedRectangle { get => _rotatedRectangle; set => _rotatedRectangle = value; }
        private _RectangleShape _rotatedRectangle;
        public System.Collections.Generic.List<IPoint> linePoints { get => _linePoints; set => _linePoints = value; }
        private System.Collections.Generic.List<IPoint> _linePoints;
        public IPoint connectionPoint { get => _connectionPoint; set => _connectionPoint = value; }
        private IPoint _connectionPoint;
        public double radius { get => _radius; set => _radius = value; }
        private double _radius;
        public double angle { get => _angle; set => _angle = value; }
        private double _angle;
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _Location
    {
        public IPoint point { get => _point; set => _point = value; }
        private IPoint _point;
        public double radius { get => _radius; set => _radius = value; }
        private double _radius;
        public double angle { get => _angle; set => _angle = value; }
        private double _angle;
    }
}
