/*
 * Holds the parent, clipping region and transform shared by every drawable element, and declares
 * the abstract draw that each concrete element implements.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _RenderEngineElement :
        IRenderEngineElement
    {
        public abstract void draw(IRenderEngineApi renderEngine);

        public _RenderEngineElement(IRenderEngineElementParent parent, IRegion clipping, IMatrix transform)
        {
            // The constructor writes the clipping and transform fields directly, bypassing the
            // setters, so building an element raises no change notification.
            this.parent = parent;
            this._clipping = clipping;
            this._transform = transform;
        }

        /// <summary>
        /// The parent is fixed at construction and may be null, which is what the surface passes.
        /// </summary>
        IRenderEngineElementParent _parent = null;
        public IRenderEngineElementParent parent
        {
            get
            {
                return this._parent;
            }
            private set
            {
                this._parent = value;
            }
        }

        IMatrix _transform = null;
        public IMatrix transform
        {
            get
            {
                return this._transform;
            }
            set
            {
                // Interface-typed operands compare by reference here, so assigning the same matrix
                // object again does not notify, while an equal but distinct matrix does.
                if(this._transform != value)
                {
                    this._transform = value;
                    this._onPropertyChanged("transform");
                }
            }
        }

        IRegion _clipping = null;
        public IRegion clipping
        {
            get
            {
                return this._clipping;
            }
            set
            {
                if(this._clipping != value)
                {
                    this._clipping = value;
                    this._onPropertyChanged("clipping");
                }
            }
        }

        protected void _onPropertyChanged(string propName)
        {
        }
    }
}
