/*
 * Decides which chart data labels to hide and holds the per-label state used while labels are
 * moved. hideSomeLabels takes a plot view and a list of _SmartLabelPack wrappers and only writes
 * each pack's visible flag. For some bar plots it keeps labels whose shapes don't overlap labels
 * already kept. For radial and sunburst plots it groups labels into angular slots around the plot
 * centre and hides the surplus in crowded slots. _SmartLabelPack snapshots its label's shape and
 * bounding box; translate moves that snapshot, and update pushes the accumulated movement back to
 * the label.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public  class _BELROVANSmartPreLayouter
    {
         /// <summary>
         /// Picks one of two strategies from the plot kind and axis mode; leaves every label's
         /// position alone and changes visibility only.
         /// </summary>
         public  static  void  hideSomeLabels ( IPlotView plotView , List < _SmartLabelPack > labels )
        {
            // Short label lists are left exactly as they are.
            if ( labels . Count < dp . a ( 62 ) )
            {
                return ;
            }
            // The position option is read from the first pack only, so that one label decides for
            // the whole list.
            if ( ( int ) GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < _SmartLabelPack > ( labels , dp . a ( 0 ) ) . label . option . position == dp . a ( 1 ) )
            {
                return ;
            }
            // Greedy overlap pass: a label stays visible only if its shape misses every label kept
            // before it, so earlier labels in the list win.
            if ( plotView is IBarCartesianPlotView && _BELROVANSmartPreLayouter . hidesIntersectingLabels ( plotView as IBarCartesianPlotView ) )
            {
                List < _SmartLabelPack > shown = new List < _SmartLabelPack > ( ) ;
                foreach ( var pack in labels )
                {
                    _RectangleShape packShape = pack . shape ( ) ;
                    // Packs without a shape are skipped and keep whatever visible value they
                    // already had.
                    if ( packShape != null )
                    {
                        bool intersects = dp . a ( 0 ) != 0 ;
                        // Each pack is tested against every kept pack; the loop does not stop at
                        // the first hit.
                        foreach ( var other in shown )
                        {
                            if ( _ShapeUtil . _whetherIntersect ( other . shape ( ) , packShape ) )
                            {
                                intersects = dp . a ( 1 ) != 0 ;
                            }
                        }
                        if ( ! intersects )
                        {
                            GrapeCity . DataVisualization . TypeScript . ArrayExtension . push < _SmartLabelPack > ( shown , new _SmartLabelPack [ ] { pack } ) ;
                            pack . visible = dp . a ( 1 ) != 0 ;
                        }
                        else
                        {
                            pack . visible = dp . a ( 0 ) != 0 ;
                        }
                    }
                }
                return ;
            }
            // Builds an average label size from width plus height of each shaped pack.
            double sizeSum = dp . d ( 0 ) ;
            foreach ( var pack in labels )
            {
                _RectangleShape packShape = pack . shape ( ) ;
                if ( packShape != null )
                {
                    sizeSum += ( packShape . size . width + packShape . size . height ) / dp . d ( 24 ) ;
                }
            }
            // Divides by the full count, shapeless packs included, so they pull the average down:
            // two shaped packs contributing 10 and 20 plus one shapeless pack give 30 / 3 = 10,
            // not 15.
            double averageSize = sizeSum / labels . Count ;
            double radius ;
            IPoint center = plotView . _rectangle ( ) . center ;
            GrapeCity . DataVisualization . Options . AxisMode axisMode ;
            axisMode = plotView . _getPlotDefinition ( ) . _plotConfigOption . axisMode ;
            // Default radius comes from the plot rectangle's width and height; the rectangle's
            // centre serves as the angle origin.
            radius = GrapeCity . DataVisualization . TypeScript . Math . d ( plotView . _rectangle ( ) . width , plotView . _rectangle ( ) . height ) / dp . d ( 24 ) ;
            if ( plotView is ICartesianPlotView )
            {
                center = plotView . _rectangle ( ) . center ;
                // In the two tested axis modes the radius is taken from the x axis view, read as a
                // radial axis.
                if ( ( int ) axisMode == dp . a ( 2 ) || ( int ) axisMode == dp . a ( 1 ) )
                {
                    radius = ( ( plotView as ICartesianPlotView ) . _xAxisView ( ) as IRadialAxisView ) . _radius ;
                }
            }
            // Slot count grows with the radius and shrinks as labels get larger, then is combined
            // with a second constant.
            double slotCount = GrapeCity . DataVisualization . TypeScript . Math . d ( GrapeCity . DataVisualization . TypeScript . Math . PI * dp . d ( 122 ) * radius / averageSize , dp . d ( 52 ) ) ;
            // The slot pass runs only for cartesian plots in those axis modes, or for views that
            // are both hierarchical and sunburst.
            if ( plotView is ICartesianPlotView && ( ( int ) axisMode == dp . a ( 2 ) || ( int ) axisMode == dp . a ( 1 ) ) || plotView is IHierarchicalPlotView && plotView is ISunburstPlotView )
            {
                List < List < _SmartLabelPack > > slots = new List < List < _SmartLabelPack > > ( ) ;
                int slotIndex ;
                // Each slot spans _PI2 / slotCount radians: with 8 slots each covers about 0.785,
                // so a label whose line start sits at 1.0 rad from the horizontal lands in slot
                // floor(1.0 / 0.785) = 1.
                double slotAngle = _Utility . _PI2 / slotCount ;
                foreach ( var pack in labels )
                {
                    IPoint start = pack . lineStart ( ) ;
                    if ( start != null )
                    {
                        // Packs with a line start are first made visible again, so earlier hiding
                        // is undone before slotting; packs without one are neither reset nor
                        // hidden here.
                        pack . visible = dp . a ( 1 ) != 0 ;
                        slotIndex = ( int ) GrapeCity . DataVisualization . TypeScript . Math . floor ( _Vector2dFactory . _buildVectorByTwoPoints ( center . x , center . y , start . x , start . y ) . _angle ( _Vector2dFactory . _buildHorizontalVector ( ) ) / slotAngle ) ;
                        // Grows the list up to slotIndex, filling any gap with empty lists so the
                        // get below always finds a list.
                        if ( slotIndex >= slots . Count )
                        {
                            for ( int i = slots . Count ; i <= slotIndex ; i += dp . a ( 1 ) )
                            {
                                GrapeCity . DataVisualization . TypeScript . ArrayExtension . push < List < _SmartLabelPack > > ( slots , new List < _SmartLabelPack > [ ] { new List < _SmartLabelPack > ( ) } ) ;
                            }
                        }
                        else if ( GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < List < _SmartLabelPack > > ( slots , slotIndex ) == null )
                        {
                            // A null entry at an existing index is replaced by an empty list
                            // before use.
                            GrapeCity . DataVisualization . TypeScript . ArrayExtension . @set < List < _SmartLabelPack > > ( slots , slotIndex , new List < _SmartLabelPack > ( ) ) ;
                        }
                        GrapeCity . DataVisualization . TypeScript . ArrayExtension . push < _SmartLabelPack > ( GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < List < _SmartLabelPack > > ( slots , slotIndex ) , new _SmartLabelPack [ ] { pack } ) ;
                    }
                }
                // Counts empty slots seen since the last crowded slot.
                double emptySlots = dp . d ( 0 ) ;
                for ( int slot = dp . a ( 0 ) ;
                slot < slots . Count ; slot += dp . a ( 1 ) )
                {
                    var group = GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < List < _SmartLabelPack > > ( slots , slot ) ;
                    // Only slots above the threshold count are thinned.
                    if ( group != null && group . Count > dp . a ( 1 ) )
                    {
                        double keepCount = dp . d ( 1 ) ;
                        // Empty slots counted before this crowded slot let it keep extra labels.
                        // The credit is spent here and reset, so it never carries past one crowded
                        // slot.
                        if ( emptySlots > dp . d ( 0 ) )
                        {
                            keepCount += GrapeCity . DataVisualization . TypeScript . Math . ceil ( emptySlots * dp . d ( 70 ) ) ;
                            emptySlots = dp . d ( 0 ) ;
                        }
                        // Packs in a slot keep their order from the labels list, so the first
                        // keepCount stay and the rest are hidden.
                        for ( double index = keepCount ;
                        index < group . Count ; index += dp . d ( 1 ) )
                        {
                            GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < _SmartLabelPack > ( group , index ) . visible = dp . a ( 0 ) != 0 ;
                        }
                    }
                    else if ( group == null || group . Count == 0 )
                    {
                        // Slots that are neither crowded nor empty leave the credit untouched, so
                        // it passes through them to the next crowded slot.
                        emptySlots += dp . d ( 1 ) ;
                    }
                }
            }
        }
         /// <summary>
         /// Decides whether the overlap pass applies; outside the two tested axis modes it returns
         /// one fixed answer. Inside them, the unswapped branch returns the opposite of the swapped
         /// branch for the same stacking and x-axis dimension count.
         /// </summary>
         private  static  bool  hidesIntersectingLabels ( IBarCartesianPlotView plotView )
        {
            GrapeCity . DataVisualization . Options . AxisMode axisMode = plotView . _getPlotDefinition ( ) . _plotConfigOption . axisMode ;
            if ( ( int ) axisMode == dp . a ( 2 ) || ( int ) axisMode == dp . a ( 1 ) )
            {
                if ( plotView . _getSwapAxes ( ) )
                {
                    return plotView . _isStack ( ) && plotView . _xAxisView ( ) . _getDimensions ( ) . Count == dp . a ( 1 ) ? dp . a ( 1 ) != 0 : dp . a ( 0 ) != 0 ;
                }
                return plotView . _isStack ( ) && plotView . _xAxisView ( ) . _getDimensions ( ) . Count == dp . a ( 1 ) ? dp . a ( 0 ) != 0 : dp . a ( 1 ) != 0 ;
            }
            return dp . a ( 0 ) != 0 ;
        }
    }
    /// <summary>
    /// Wraps one data label frame with a working copy of its geometry that can be moved and
    /// measured without touching the label until update.
    /// </summary>
    public class _SmartLabelPack
    {
         private _BELROVANDataLabelFrame _label ;
         /// <summary>
         /// Movement accumulated since the last init, x at index 0 and y at index 1.
         /// </summary>
         private List < double > _offset ;
         /// <summary>
         /// The label's shape as returned by clone(), or null when the label has no rectangle
         /// shape.
         /// </summary>
         private _RectangleShape _shape ;
         private IRectangle _box ;
         /// <summary>
         /// Reset by init each time it runs.
         /// </summary>
         private IVector2d _velocity ;
         private bool _visible ;
        
        public _BELROVANDataLabelFrame label
        {
            get
            {
                return this . _label ;
            }
            set
            {
                this . _label = value ;
            }
        }
        
        public IVector2d velocity
        {
            get
            {
                return this . _velocity ;
            }
            set
            {
                this . _velocity = value ;
            }
        }
        
        public bool visible
        {
            get
            {
                return this . _visible ;
            }
            set
            {
                this . _visible = value ;
            }
        }
        public _SmartLabelPack ( _BELROVANDataLabelFrame label )
        {
            // The label must be assigned before init, which reads from it.
            visible = dp . a ( 1 ) != 0 ;
            this . label = label ;
            init ( ) ;
        }
        
        public bool hidden
        {
            get
            {
                // Separate from visible: stored on the label as a nullable overlap flag, and a
                // label with no stored value reads as the fixed default here.
                return label . _getOverlap ( ) . HasValue == false ? dp . a ( 0 ) != 0 : label .
 _getOverlap ( ) . Value ;
            }
            set
            {
                label . _setOverlap ( new bool? ( value ) ) ;
            }
        }
         /// <summary>
         /// Re-reads shape and bounding box from the label and resets velocity and offset; visible
         /// is left as it is.
         /// </summary>
         public  void  init ( )
        {
            _RectangleShape rectangleShape = label .
 _rectangleShape ( ) ;
            if ( rectangleShape != null )
            {
                _shape = rectangleShape .
 clone ( ) as _RectangleShape ;
            }
            else
            {
                this . _shape = null ;
            }
            _box = label . _getBoundingRectangle ( ) ;
            velocity = _Vector2dFactory . _buildVector ( dp . d ( 0 ) , dp . d ( 0 ) ) ;
            _offset = new List < double > ( ) { dp . d ( 0 ) , dp . d ( 0 ) } ;
        }
         public  IRectangle  box ( )
        {
            return this . _box ;
        }
        
        public _RectangleShape shape ( )
        {
            return this . _shape ;
        }
        
        public IPoint position ( )
        {
            return this . _box != null ? _box . center : null ;
        }
        
        public IPoint lineStart ( )
        {
            return label . _lineStart ( ) ;
        }
         /// <summary>
         /// Moves the box and shape at once and adds to the offset; two calls of translate(3, -2)
         /// add (6, -4) in total, and the label itself moves only in update.
         /// </summary>
         public  void  translate ( double dx , double dy )
        {
            GrapeCity . DataVisualization . TypeScript . ArrayExtension . @set < double > ( this . _offset , dp . a ( 0 ) , GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < double > ( this . _offset , dp . a ( 0 ) ) + dx ) ;
            GrapeCity . DataVisualization . TypeScript . ArrayExtension . @set < double > ( this . _offset , dp . a ( 1 ) , GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < double > ( this . _offset , dp . a ( 1 ) ) + dy ) ;
            if ( _box != null )
            {
                _box . left += dx ;
                _box . top += dy ;
            }
            if ( _shape != null )
            {
                _shape . _translate ( dx , dy ) ;
            }
        }
         /// <summary>
         /// Applies the summed offset to the label in one translation when either component differs
         /// from the value init stores.
         /// </summary>
         public  void  update ( )
        {
            if ( GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < double > ( _offset , dp . a ( 0 ) ) != dp . d ( 0 ) || GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < double > ( _offset , dp . a ( 1 ) ) != dp . d ( 0 ) )
            {
                label . _translate ( GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < double > ( _offset , dp . a ( 0 ) ) , GrapeCity . DataVisualization . TypeScript . ArrayExtension . @get < double > ( _offset , dp . a ( 1 ) ) ) ;
            }
            // Re-snapshotting clears the offset, so calling update again does not move the label
            // twice.
            init ( ) ;
        }
    }
}
