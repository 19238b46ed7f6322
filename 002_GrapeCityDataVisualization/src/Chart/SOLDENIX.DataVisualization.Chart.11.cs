/*
 * Builds, lays out and draws trendline overlays on a Cartesian plot. The overlay view walks each
 * group view, cuts it into data slices by the option's detail level, filters those slices by
 * detail key and value field, and creates one item view per remaining non-empty slice. The
 * option's type string picks either a functional item view (with forecast) or a discrete-point
 * item view. Labels come from evaluating the option's label template against a proxy for the
 * slice. Item views must exist before useData initializes them; a discrete-point item view
 * computes its curve there, turns it into a polyline shape at layout, and drawing and hit testing
 * read that shape.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System.Text.RegularExpressions;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.String;
    using GrapeCity.DataVisualization.Options;
    using System.Text.Json;

    /// <summary>
    /// Label traversal, overlay-model enumeration and range building all work over the same
    /// item-view list, which _buildOverlayItemViews fills.
    /// </summary>
    public class _CartesianTrendlineOverlayView:_CartesianOverlayView<ICartesianPlotView, ITrendlineDefinition>,ITrendlineCartesianOverlayView,IWithLabelViewTraversal,IEnumerableOverlayModel,IOverlayRangeBuilder{

        public _CartesianTrendlineOverlayView(ICartesianPlotView ownerView,ITrendlineDefinition definition):base(ownerView, definition){
        }

        public ITrendlineDefinition _trendlineOverlayDefinition(){
            return this._definition;
        }

        /// <summary>
        /// Group detail level changes whether palette colors apply; see
        /// _shouldApplyColorFromPalette.
        /// </summary>
        private bool _isGroupDetailLevel(){
            return this._definition._getTrendlineOverlayOption().detailLevel == DetailLevel.Group;
        }

        protected override IStyle _createDefaultStyle(){
            return _StyleUtility._buildStrokeStyle(null, null, 1, null, null);
        }

        /// <summary>
        /// An explicit stroke in the option's style takes precedence over the palette. At group
        /// detail level, a trendline without a label template also keeps its default style. Every
        /// other case, including a null style, uses the palette.
        /// </summary>
        protected virtual bool _shouldApplyColorFromPalette(){
            var option=this._definition._getTrendlineOverlayOption();
            if (option.style != null){
                if (option.style.stroke != null){
                    return false;
                }
            }
            if (this._isGroupDetailLevel()){
                if (option.label == null){
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// When the palette does not apply, _initializeStyle is not called on any item view, so
        /// each keeps whatever style it already has.
        /// </summary>
        public override void _initializeStyle(){
            if (this._shouldApplyColorFromPalette()){
                foreach (var itemView in this._itemViews()){
                    itemView._initializeStyle();
                }
            }
        }

        /// <summary>
        /// Returns null when the option has no label template, so the item view gets a null label.
        /// Otherwise the template is parsed and evaluated against a proxy bound to this slice's
        /// detail key and value field and the owner's string formatting. Evaluation also receives
        /// the plot's plugin configuration and the definition's plugin collection.
        /// </summary>
        protected virtual string _generateLabel(_CartesianOverlayDataSlice slice){
            var template=this._definition._getTrendlineOverlayOption().label;
            if (template == null){
                return null;
            }

            var syntaxEngine=_TemplateSyntaxEngine._defaultSyntaxEngine();

            var expression=syntaxEngine.parse(template);

            var proxy=new _CartesianTrendlineLabelTextProxy(this, slice._detailKey(), slice._valueField(), this._owner._stringFormatting());

            var str=syntaxEngine.evaluate(expression, proxy, this._definition._getPlotDefinition()._plotConfigOption.plugins, this._definition._pluginCollection);
            // Line breaks in the evaluated text are removed rather than kept. Lines are joined
            // with an empty separator, so a result with lines "Slope" and "1.2" becomes
            // "Slope1.2".
            var lines=this._toLines(str);
            if (lines != null){
                return ArrayExtension.join<string>(lines, "");
            }
            return template;
        }

        /// <summary>
        /// A null input gives an empty list, never null. Each line is parsed into StringObject
        /// pieces and replaced by the concatenation of their values, so only the pieces' plain text
        /// survives.
        /// </summary>
        protected List<string> _toLines(string str){
            var lines=new List<string>();
            if (str != null){
                lines=StringExtension.split(str, @"/\r\n|\r|\n/");
                for (var i=0;i < lines.Count;i += 1){
                    var stringObjects=StringObject._parse(ArrayExtension.get<string>(lines, i));
                    var str1="";
                    foreach (var stringObject in stringObjects){
                        str1 += stringObject.value ;
                    }
                    ArrayExtension.set<string>(lines, i, str1);
                }
            }
            return lines;
        }

        /// <summary>
        /// With no field list in the option, every slice passes. With a list, a slice passes only
        /// when its value field is one of the listed names. A slice that has no value field is then
        /// rejected.
        /// </summary>
        protected virtual bool _valueFieldFilter(_CartesianOverlayDataSlice slice,IValueEncodingDefinition valueDefinition){
            var option=this._definition._getTrendlineOverlayOption();
            if (option.field == null){
                return true;
            }
            var valueField=slice._valueField();
            if (valueField != null){
                return ArrayExtension.indexOf<string>(option.field, valueField) >= 0;
            }
            return false;
        }

        /// <summary>
        /// A slice with no series view always passes. Otherwise the built-in detail key policy is
        /// resolved with the plot's plugins. It decides whether the option's detailKey covers the
        /// series' detail value.
        /// </summary>
        protected bool _sliceDetailKeyFilter(_CartesianOverlayDataSlice slice){
            IPlotDefinition plotDefinition=null;
            if (slice._seriesView() != null){
                var option=this._definition._getTrendlineOverlayOption();
                plotDefinition=this._owner._getDefinition();
                return _BuildInOverlayDetailKeyPolicyBuilderCollection._buildInOverlayDetailKeys()._overlayDetailKey(plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection)._containsDetailKey(option.detailKey, slice._seriesView()._getCartesianSeriesDataModel()._detailValue());
            }
            return true;
        }

        /// <summary>
        /// Checks run from cheapest to most specific. Text plots never get trendlines. Then the
        /// detail-key filter, then the value-field filter, and finally slices with no points are
        /// skipped. The label is set before the item view is appended to the list.
        /// </summary>
        protected virtual void _createOverlayItemView(_CartesianOverlayDataSlice slice,ICartesianOverlayGroupView overlayGroupView){
            if ((object)this._owner is ITextCartesianPlotView){
                return ;
            }
            
            if (!this._sliceDetailKeyFilter(slice)){
                return ;
            }
            
            var valueDefinition=overlayGroupView._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            if (!this._valueFieldFilter(slice, valueDefinition)){
                return ;
            }
            if (slice._pointViews().Count > 0){
                // The factory returns null for an unrecognized type string; such slices are
                // skipped without error.
                var overlayItemView=this._createTrendlineItemView(this, overlayGroupView, slice, this._trendlineOverlayDefinition()._getTrendlineOverlayOption());
                if (overlayItemView != null){
                    overlayItemView._setLabel(this._generateLabel(slice));
                    ArrayExtension.push<ICartesianOverlayItemView>(this._itemViews(), overlayItemView);
                }
            }
        }

        /// <summary>
        /// The type string selects the item view. Linear, polynomial, exponential, logarithmic,
        /// power and fourier each build a functional trendline and pass the option's forecast
        /// setting. The four moving averages and movingAnnualTotal build a discrete-point
        /// trendline, which takes no forecast. Any other string returns null.
        /// </summary>
        private ITrendlineCartesianOverlayItemView _createTrendlineItemView(ITrendlineCartesianOverlayView overlayView,ICartesianOverlayGroupView overlayGroupView,_CartesianOverlayDataSlice slice,ITrendlineOverlayOption option){
            if (option.type == "linear"){
                return new _CartesianFunctionalTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createLinearTrendline(option as ILinearTrendlineOverlayOption), (option as ILinearTrendlineOverlayOption).forecast);
            }
            else if (option.type == "polynomial"){
                return new _CartesianFunctionalTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createPolynomialTrendline(option as IPolynomialTrendlineOverlayOption), (option as IPolynomialTrendlineOverlayOption).forecast);
            }
            else if (option.type == "exponential"){
                return new _CartesianFunctionalTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createExponentialTrendline(option as IExponentialTrendlineOverlayOption), (option as IExponentialTrendlineOverlayOption).forecast);
            }
            else if (option.type == "logarithmic"){
                return new _CartesianFunctionalTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createLogarithmicTrendline(option as ILogarithmicTrendlineOverlayOption), (option as ILogarithmicTrendlineOverlayOption).forecast);
            }
            else if (option.type == "power"){
                return new _CartesianFunctionalTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createPowerTrendline(option as IPowerTrendlineOverlayOption), (option as IPowerTrendlineOverlayOption).forecast);
            }
            else if (option.type == "fourier"){
                return new _CartesianFunctionalTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createFourierTrendline(option as IFourierTrendlineOverlayOption), (option as IFourierTrendlineOverlayOption).forecast);
            }
            else if (option.type == "simpleMovingAverage"){
                return new _CartesianDiscretePointTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createSimpleMovingAverageTrendline(option as ISimpleMovingAverageTrendlineOverlayOption));
            }
            else if (option.type == "cumulativeMovingAverage"){
                return new _CartesianDiscretePointTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createCumulativeMovingAverageTrendline(option as ICumulativeMovingAverageTrendlineOverlayOption));
            }
            else if (option.type == "exponentialMovingAverage"){
                return new _CartesianDiscretePointTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createExponentialMovingAverageTrendline(option as IExponentialMovingAverageTrendlineOverlayOption));
            }
            else if (option.type == "weightedMovingAverage"){
                return new _CartesianDiscretePointTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createWeightedMovingAverageTrendline(option as IWeightedMovingAverageTrendlineOverlayOption));
            }
            else if (option.type == "movingAnnualTotal"){
                return new _CartesianDiscretePointTrendlineOverlayItemView(overlayView, overlayGroupView, slice, this._createMovingAnnualTotalTrendline(option as IMovingAnnualTotalTrendlineOverlayOption));
            }
            return null;
        }

        /// <summary>
        /// Each period-based trendline is constructed from the option's period alone.
        /// </summary>
        private _MovingAnnualTotalTrendline _createMovingAnnualTotalTrendline(IMovingAnnualTotalTrendlineOverlayOption option){
            return new _MovingAnnualTotalTrendline(option.period);
        }

        private _CumulativeMovingAverageTrendline _createCumulativeMovingAverageTrendline(ICumulativeMovingAverageTrendlineOverlayOption option){
            return new _CumulativeMovingAverageTrendline(option.period);
        }
    
        private _SimpleMovingAverageTrendline _createSimpleMovingAverageTrendline(ISimpleMovingAverageTrendlineOverlayOption option){
            return new _SimpleMovingAverageTrendline(option.period);
        }

        private _WeightedMovingAverageTrendline _createWeightedMovingAverageTrendline(IWeightedMovingAverageTrendlineOverlayOption option){
            return new _WeightedMovingAverageTrendline(option.period);
        }

        /// <summary>
        /// The option is not read; the exponential moving average is built with no settings from
        /// it.
        /// </summary>
        private _ExponentialMovingAverageTrendline _createExponentialMovingAverageTrendline(IExponentialMovingAverageTrendlineOverlayOption option){
            return new _ExponentialMovingAverageTrendline();
        }

        /// <summary>
        /// The option is not read; the power trendline takes no constructor arguments.
        /// </summary>
        private _PowerTrendline _createPowerTrendline(IPowerTrendlineOverlayOption option){
            return new _PowerTrendline();
        }

        private _ExponentialTrendline _createExponentialTrendline(IExponentialTrendlineOverlayOption option){
            return new _ExponentialTrendline(option.intercept);
        }

        private _LinearTrendline _createLinearTrendline(ILinearTrendlineOverlayOption option){
            return new _LinearTrendline(option.intercept);
        }

        /// <summary>
        /// Only the order comes from the option; the second constructor argument is always null
        /// here.
        /// </summary>
        private _FourierTrendline _createFourierTrendline(IFourierTrendlineOverlayOption option){
            return new _FourierTrendline(option.order, null);
        }
      
        private _PolynomialTrendline _createPolynomialTrendline(IPolynomialTrendlineOverlayOption option){
            return new _PolynomialTrendline(option.order, option.intercept);
        }

        /// <summary>
        /// The option is not read; the logarithmic trendline takes no constructor arguments.
        /// </summary>
        private _LogarithmicTrendline _createLogarithmicTrendline(ILogarithmicTrendlineOverlayOption option){
            return new _LogarithmicTrendline();
        }

        /// <summary>
        /// Slicing follows the trendline option's detail level, so group level and finer levels
        /// produce different numbers of slices per group view.
        /// </summary>
        protected virtual List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView){
            return new _CartesianOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(), this._trendlineOverlayDefinition()._getTrendlineOverlayOption().detailLevel, true);
        }
        
        /// <summary>
        /// The base class runs first. Item views are then appended in group order, and within each
        /// group in slice order. For example, two groups with three passing slices each give six
        /// item views.
        /// </summary>
        public override void _buildOverlayItemViews(){
            base._buildOverlayItemViews();
            foreach (var groupView in this._getGroupViews()){
                foreach (var slice in this._getDataSlices(groupView)){
                    this._createOverlayItemView(slice, groupView);
                }
            }
        }

        /// <summary>
        /// Only initializes item views that already exist, so it has an effect only after
        /// _buildOverlayItemViews has populated the list.
        /// </summary>
        public override void useData(){
            this._initializeItemViews();
        }

        private void _initializeItemViews(){
            foreach (var itemView in this._itemViews()){
                itemView.initialize();
            }
        }

        /// <summary>
        /// Each read builds a new list by converting every current item view to its overlay item
        /// model. It follows the item-view order.
        /// </summary>
        public List<IOverlayItemModel> overlayItems{ 
            get{
              return ArrayExtension.map<IOverlayItemModel, ICartesianOverlayItemView>(ArrayExtension.slice<ICartesianOverlayItemView>(this._itemViews()), itemView => itemView._toOverlayItemModel());
            }
        }

        /// <summary>
        /// Visits only functional item views whose expression label view is non-null;
        /// discrete-point item views have no label view here. After each callback, a non-null
        /// context with _cancel set stops the loop. A null context visits everything.
        /// </summary>
        public void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context)where TContext:class,ITraverseContext {
            foreach (var itemView in this._itemViews()){
                if (itemView is IFunctionalTrendlineCartesianOverlayItemView functionalOverlayItemView){
                    var labelView=functionalOverlayItemView._getExpressionsLabelView();
                    if (labelView != null){
                        callback(labelView, context);
                        if ((object)context != null){
                            if (context._cancel){
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each call returns a new range policy bound to this overlay view.
        /// </summary>
        public IOverlayRangePolicy buildRangePolicy(){
            return new _CartesianTrendlineOverlayRangePolicy(this);
        }

        /// <summary>
        /// Answers the name "ICartesianTrendlineOverlayView1" with itself; every other name is
        /// delegated to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name){
            if (name == "ICartesianTrendlineOverlayView1"){
                return this;
            }
            return base.queryInterface(name);
        }
    
    }
    
    /// <summary>
    /// Item view for trendlines made of computed points rather than a function. It stores the
    /// computed xs and ys in inherited fields and renders them as a polyline.
    /// </summary>
    public class _CartesianDiscretePointTrendlineOverlayItemView:_CartesianTrendlineOverlayItemView{

        /// <summary>
        /// Stays null until layout succeeds. Drawing and hit testing do nothing while it is null.
        /// </summary>
        private IPolylineShape _shape;

        private readonly _DiscretePointTrendline _trendline;

        public _CartesianDiscretePointTrendlineOverlayItemView(ITrendlineCartesianOverlayView overlayView,ICartesianOverlayGroupView overlayGroupView,_CartesianOverlayDataSlice slice,_DiscretePointTrendline trendLine):base(overlayView, overlayGroupView, slice){
            this._trendline=trendLine;
        }
        
        /// <summary>
        /// The base initialization runs before the trendline calculation, which then reads this
        /// item's slice.
        /// </summary>
        public override void initialize(){
            base.initialize();
            this._calculateTrendline();
        }

        protected override IXyPoints _extractData(_CartesianOverlayDataSlice slice){
            if (slice == null){
                return null;
            }
            return _CartesianPointDataExtractor.extract(slice, true, false);
        }

        /// <summary>
        /// Leaves the stored xs and ys unchanged if there is no trendline, no extracted data, or
        /// either result array is null. Both arrays are assigned together, so they always come from
        /// the same calculation.
        /// </summary>
        private void _calculateTrendline(){
            var trendLine=this._trendline;
            if (trendLine == null){
                return ;
            }
            var data=this._extractData(this._slice());

            if (data == null){
                return ;
            }
        
            var line=trendLine._calc(ArrayExtension.asArray<double>(data.xs), ArrayExtension.asArray<double>(data.ys));
            if (line._xs != null){
                if (line._ys != null){
                    this.___xs=line._xs;
                    this.___ys=line._ys;
                }
            }
        }

        /// <summary>
        /// Builds a shape only when an earlier calculation stored both arrays. It recalculates from
        /// the current slice data first, then maps the points through the group view into a
        /// polyline.
        /// </summary>
        protected override void _layoutContent(IRender render,IRenderContext context){
            if (this.___xs != null){
                if (this.___ys != null){
                    this._calculateTrendline();
                    this._shape=_CartesianTrendlineVisualizer._visualize(this._overlayGroupView._getCartesianGroupView(), this.___xs, this.___ys, true) ;
                }
            }
        }

        /// <summary>
        /// The shape's points are read twice to split them into separate x and y arrays, the form
        /// drawLines takes.
        /// </summary>
        protected override void _drawView(IRender render,IRenderContext context){
            if (this._hasShape()){
                var xs=ArrayExtension.map<double, IPoint>(_ShapeUtil._getShapePoints(this._shape), point => point.x);
                var ys=ArrayExtension.map<double, IPoint>(_ShapeUtil._getShapePoints(this._shape), point => point.y);
                render.drawLines(xs, ys, null, null);
            }
        }

        private bool _hasShape(){
            return this._shape != null;
        }

        /// <summary>
        /// Only an item on the current z level can be hit. A point counts as a hit only on the
        /// shape's stroke. A prediction, when given, can still reject the result, and then null is
        /// returned.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point,int currentZLevel,IPrediction<IHitTestResult> prediction){
            if (this._zLevel != currentZLevel){
                return null;
            }
            if (this._hasShape()){
                if (_ShapeUtil._shapeStrokeContainsPoint(this._shape, point)){
                    var hitTestResult=new HitTestResult(point, this, this, GrapeCity.DataVisualization.Options.ElementType.TrendLineOverlayItem, null);
                    if (prediction != null){
                        if (prediction != null){
                            if (!prediction.predicate(hitTestResult)){
                                return null;
                            }
                        }
                    }
                    return hitTestResult;
                }
            }
            return null;
        }
    }
}
