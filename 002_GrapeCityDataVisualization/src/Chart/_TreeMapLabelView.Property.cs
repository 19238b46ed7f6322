/*
 * Exposes the label as a view-model element: its text is read-only, visibility reads and writes
 * _visible, the parent is the owning point view, and the element type is always label.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapLabelView
    {
        public string text
        {
            get
            {
                return _text;
            }
        }

        public bool visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }

        /// <summary>
        /// Returns the point view passed to the constructor.
        /// </summary>
        public IViewModel parent
        {
            get
            {
                return _owner;
            }
        }

        public ElementType type
        {
            get
            {
                return ElementType.label;
            }
        }
    }
}
