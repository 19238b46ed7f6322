namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A named join of a path annotation: the key it is looked up by, the path expression drawn for
    /// it and the relative point (0..1 of the annotation box) other parts join at.
    /// </summary>
    public class JoinPoint
    {
        public JoinPoint(string name, string expression, IPoint point)
        {
            this.name = name;
            this.expression = expression;
            this.point = point;
        }

        public string name { get; private set; }

        public string expression { get; private set; }

        public IPoint point { get; private set; }
    }
}
