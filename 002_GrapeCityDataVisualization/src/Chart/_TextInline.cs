/*
 * Holds one piece of text with its measured size and a location. The location stays null until it
 * is assigned through its property.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _TextInline {
        private string _text;
        public string text {
            get {
                return this._text;
            }
            set {
                this._text = value;
            }
        }
        private ISize _size;
        public ISize size {
            get {
                return this._size;
            }
            set {
                this._size = value;
            }
        }

        private IPoint _location;
        public IPoint location {
            get {
                return this._location;
            }
            set {
                this._location = value;
            }
        }

        /// <summary>
        /// The constructor takes no location, so callers must set location before anything reads
        /// it.
        /// </summary>
        public _TextInline(string text, ISize size) {
            this.text = text;
            this.size = size;
        }
    }
}
