/*
 * A small holder pairing a name and a text with a point; the name can only be written, while the
 * text and point can be read and written.
 */
using GrapeCity.DataVisualization.Chart;

internal class _NamedTextPoint
{
    private string _name;
    private string _text;
    private IPoint _point;

    /// <summary>
    /// The constructor assigns through the property setters rather than the fields directly.
    /// </summary>
    public _NamedTextPoint(string name, string text, IPoint point)
    {
        this.name = name;
        this.text = text;
        this.point = point;
    }

    public string name
    {
        set
        {
            _name = value;
        }
    }

    public string text
    {
        get
        {
            return _text;
        }
        set
        {
            _text = value;
        }
    }

    public IPoint point
    {
        get
        {
            return _point;
        }
        set
        {
            _point = value;
        }
    }
}
