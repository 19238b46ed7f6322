/*
 * Wraps one node of a hierarchical data tree as a chart point view. It builds child views
 * recursively and links each to its parent. It answers template tokens (detail, level, plot,
 * field, item) for data labels and tooltips. When it is constructed, it asks the subclass for one
 * child view per data child, so the whole subtree exists once the root is built. Percentages are
 * read on demand from siblings, from same-depth nodes found from the root, or from the root, and
 * the summary value is cached after first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Encodings.Web;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart{
/// <summary>
/// Subclasses supply _createChildView. The owner plot view provides field definitions, string
/// formatting and the root point view. A null _parentPointView marks the root.
/// </summary>
public abstract class _BaseHierarchicalPointView<TOwnerView, TParentView>: _BasePointView<TOwnerView, IBaseHierarchicalPointData>,IHierarchicalPointView, IHierarchicalPointModel, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy where TOwnerView: IHierarchicalPlotView where TParentView: IHierarchicalPointView{
protected readonly TParentView _parentPointView;
List<IHierarchicalPointView> __children;
Nullable<double> __dataSummaryValue;
Nullable<bool> __filtered;
protected abstract IHierarchicalPointView _createChildView(IBaseHierarchicalPointData dataModel);
public _BaseHierarchicalPointView(TOwnerView ownerView, TParentView parentPointView, IBaseHierarchicalPointData dataModel, IPointStyleBuilder pointStyleBuilder):base(ownerView, dataModel, pointStyleBuilder){
_parentPointView=parentPointView;
// Children are created here, so a subclass's _createChildView runs before the subclass constructor
// body does.
this._children = this.__createHdtChildren(dataModel);
}

protected override string _createIdentityContent(){
// Joins the field names up to this node's depth with the node's path. For example, fields Region
// and City at depth 2 with path East, Boston give "Region_City_East_Boston", and the text
// ",Region_City_East_Boston" is hashed.
var hierarchicalField_ = this.__getHierarchicalFieldNames() + "_" + string.Join("_", _data._path());
var hashSource_ = "," + hierarchicalField_;
return _Utility._hashCode(hashSource_);
}
List<IHierarchicalPointView> __createHdtChildren(IBaseHierarchicalPointData dataModel){
var children = new List<IHierarchicalPointView>();
foreach(var dataChild in dataModel._getChildren()){
var childView = _createChildView(dataChild);
// A null from _createChildView leaves that data child out of the tree, along with its whole
// subtree.
if(childView != null){
children.push(childView);
}
}
return children;
}

string __getHierarchicalFieldNames(){
var hierarchicalDefinition_ = _owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
if(hierarchicalDefinition_ != null){
// Only the first depth field definitions are used. A root at depth 0 yields an empty string.
return string.Join("_", hierarchicalDefinition_._dataFieldDefinitions.slice(0, _data._depth()).map((fieldDefinition) => {return fieldDefinition._getFieldName();}));
}
return "";
}

public double _getDataValue(){
// A missing value counts as 0, so the percentage sums below treat null nodes as zero.
return _Utility._toNonNullNumber(_data._value(), 0);
}

public double _getDataSummaryValue(){
// The summary is computed once and cached in the nullable field. Later changes to the data are not
// seen.
if(!this.__dataSummaryValue.HasValue){
this.__dataSummaryValue = _Utility._toNonNullNumber(_data._getSummaryValue(), 0);
}
return (double)this.__dataSummaryValue.Value;
}
public override bool _isFiltered(){
// The check recurses through _isFiltered on the parent, so a node counts as filtered whenever any
// ancestor is filtered.
if(((object)this._parentPointView) != null && this._parentPointView._isFiltered()){
return true;
}
return base._isFiltered();
}

protected override ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions){
var tokenProxy_ = new _HierarchicalPointViewTokenProxy(this, contentEncodingDefinitions, _owner._stringFormatting(), this);
// Data labels format text through the text option's format. Tooltips pass this view itself as the
// text-format proxy.
var textFormatProxy_ = new _PointViewTextFormatProxy(_getTextOption().format, this);
return new _TemplateProxyAgent(tokenProxy_, this, textFormatProxy_);
}
protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions){
return new _TemplateProxyAgent(new _HierarchicalPointViewTokenProxy(this, contentEncodingDefinitions, _owner._stringFormatting(), this), this, this);
}
protected override string _getDefaultDataLabelTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions){
var dataLabelTemplates_ = new List<string>();
var hierarchicalFieldDatalabelTemplates_ = new List<string>();
if(!((this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition() == null))){
var coordinateFieldDefinition_ = this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
var dataFieldDefinitions_ = coordinateFieldDefinition_._dataFieldDefinitions;
if(!((dataFieldDefinitions_ == null)) && dataFieldDefinitions_.Count > 0){
var dataDepth_ = this._data._depth();
for(var i=0;i < dataFieldDefinitions_.Count;i += 1){
var fieldDefinition_ = dataFieldDefinitions_[i];
var columnAlias_ = "[" + i.toString() + "]";
// Each level shallower than the node's depth replaces the list rather than appending. With depth 2
// and three fields, only "--[1]--" remains.
if(i < dataDepth_){
hierarchicalFieldDatalabelTemplates_ = new List<string>{"--" + columnAlias_ + "--"};
}
// Every field name is collected, whatever the depth, and passed on to
// _getTemplatesFromContentEncodingDefinitions.
dataLabelTemplates_.push(fieldDefinition_._getFieldName());
}
}
}
var contentEncodingtemplates_ = _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, dataLabelTemplates_, false);
hierarchicalFieldDatalabelTemplates_ = hierarchicalFieldDatalabelTemplates_.concat(contentEncodingtemplates_);
return string.Join("\n", hierarchicalFieldDatalabelTemplates_);
}
protected override string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions){
var tooltipTemplates_ = new List<string>();
var hierarchicalFieldTooltipTemplates_ = new List<string>();
if(!((this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition() == null))){
var coordinateFieldDefinition_ = this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
var dataFieldDefinitions_ = coordinateFieldDefinition_._dataFieldDefinitions;
if(!((dataFieldDefinitions_ == null)) && dataFieldDefinitions_.Count > 0){
var dataDepth_ = this._data._depth();
for(var i=0;i < dataFieldDefinitions_.Count;i += 1){
var fieldDefinition_ = dataFieldDefinitions_[i];
var columnAlias_ = "[" + i.toString() + "]";
if(i < dataDepth_){
// Unlike the data label, the tooltip appends one HTML table row per level above the node's depth.
// In each row, the alias fills both the label cell and the bold value cell.
hierarchicalFieldTooltipTemplates_.push(@"<div class=""gc-tooltip-single-row"">
<table>
<tr>
<td class=""gc-tooltip-single-label"">--" + columnAlias_ + @"--:</td>
<td class=""gc-tooltip-single-value""><b>--" + columnAlias_ + @"--</b></td>
</tr>
</table>
</div>");
}
tooltipTemplates_.push(fieldDefinition_._getFieldName());
}
}
}
var contentEncodingtemplates_ = _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, tooltipTemplates_, true);
hierarchicalFieldTooltipTemplates_ = hierarchicalFieldTooltipTemplates_.concat(contentEncodingtemplates_);
// The hierarchy rows come first, then the content-encoding templates, joined by newlines.
return string.Join("\n", hierarchicalFieldTooltipTemplates_);
}
public override IViewModel parent{
get{
// The root node reports the plot view as its parent, so walking up the model tree ends at the
// plot.
if(((object)this._parentPointView) == null){
return this._getPlotView();
}
return (IViewModel)this._parentPointView;
}
}
public string valueDefinition => _data._valueDefinition();
public DataValueType detail => _data.key;
public string name => this._getName();
public int depth => _data._depth();
public Nullable<double> value => _data._value();
/// <summary>
/// Each child is converted to a model, and children that do not convert to one are dropped.
/// </summary>
public List<IHierarchicalPointModel> children => this._children.map(_HierarchicalViewModelUtility._toHierarchicalPointModel).filter((o) => {return o != null;});
public IHierarchicalPlotView _getHierarchicalPlotView(){
return this._owner;}
public string  _getName(){
return _data._name();}
public void _traverseHierarchicalChildView<TContext>(ITraverseCallbackWithContext<IHierarchicalPointView, TContext> callback, TContext context) where TContext: ITraverseContext{
_TraverseUtility._traverseArrayWithTraverseContext(callback, this._children, context, false);}
public void _traverseHierarchicalPointView<TContext>(ITraverseCallbackWithContext<IHierarchicalPointView, TContext> callback, TContext context) where TContext: ITraverseContext{
// Cancellation is checked only when a node is entered. Setting _cancel skips every node not yet
// visited, but the current callback still finishes. A null context is allowed.
if(((object)context) != null){
if(context._cancel){
return ;
}
}
// Pre-order, depth first: a node is reported before its children.
callback(this, context);
foreach(var p in this._children ){
p._traverseHierarchicalPointView(callback, context);}
}
public bool _hasSelectedPointView(){
if(this._isSelected()){
return true;
}
// Stops at the first selected descendant.
foreach(var r in this._children ){
if(r._hasSelectedPointView()){
return true;
}
}
return false;
}
public List<IHierarchicalPointView> _children { get => __children; private set => __children = value; }
public int _depth(){
return _data._depth();}
public List<string> _path(){
return _data._path();}
public DataValueType _key(){
return _data.key;}
/// <summary>
/// Gives the share of this node among its siblings, counting itself, as an absolute value. Values
/// 30 and 70 give 0.3. Values -20 and 60 sum to 40, so -20 gives 0.5. The root returns 1, and a
/// zero sibling sum returns 0.
/// </summary>
public double _percentageDetail(){
if(((object)this._parentPointView) == null){
return 1;
}
double sum_ = 0;
var parentPointView_ = this._parentPointView;var siblings_ = parentPointView_._children;
sum_ = 0;
foreach(var r in siblings_ ){
sum_ = sum_ + r._getDataValue();}
if(sum_ == 0){
return 0;
}
return System.Math.Abs(_getDataValue() / sum_);
}
public double _percentageLevel(){
if(((object)this._parentPointView) == null){
return 1;
}
var root_ = this._getHierarchicalPlotView()._getRootPointView();
var items_ = new List<IHierarchicalPointView>();
// Walks the whole tree from the root on every call, collecting every node at this node's depth,
// whatever its parent. The cost grows with the tree size each time.
root_._traverseHierarchicalPointView<ITraverseContext>(delegate(IHierarchicalPointView p, ITraverseContext __){
if(p._depth() == this._depth()){
items_.push(p);
}
}, null);
var sum_ = items_.reduce(delegate(double _sum, IHierarchicalPointView p){
return _sum + p._getDataValue();}, 0);
if(sum_ == 0){
return 0;
}
// With same-depth values 10, 20 and 70, a node valued 20 gives 0.2.
return System.Math.Abs(_getDataValue() / sum_);
}
public double _percentagePlot(){
if(((object)this._parentPointView) == null){
return 1;
}
var root_ = this._getHierarchicalPlotView()._getRootPointView();
var value_ = _getDataValue();
// Divides by the root's own data value, not by its summary value or by any sum of its children. If
// the root value is 50 and the node is 10, the result is 0.2. A zero root value gives 0.
var sum_ = root_._getDataValue();
if(sum_ == 0){
return 0;
}
return System.Math.Abs(value_ / sum_);
}
public override IPlotView _getPlotView(){
return this._owner;
}

public string _getDefaultFormat(ISyntaxExpression syntaxExpression){
var tokenSyntaxExpression_ = syntaxExpression as ITokenSyntaxExpression;
var syntaxIdentifier_ = tokenSyntaxExpression_ != null ? tokenSyntaxExpression_.token : syntaxExpression.syntaxExpression;
// The percentage-bearing tokens get the owner's default number format. Other tokens get no
// default, so null is returned.
if(syntaxIdentifier_ == "detail" || syntaxIdentifier_ == "level" || syntaxIdentifier_ == "plot"){
return _owner._stringFormatting().defaultFormat(DataType.Number, true);
}
return null;}
public string _getDefaultFormatType(){
return null;}
public IStringFormatting _getStringFormatting(){
return _owner._stringFormatting();
}

IValue __getHierarchicalDetailIdentifierValue(string name_){
// For "value", the literal string "value" is wrapped. Only "percentage" yields a computed number.
if(name_ == "value"){
return new _DataValueInfo("value", _owner._stringFormatting());
}
if(name_ == "percentage"){
return new _DataValueInfo(this._percentageDetail(), _owner._stringFormatting());
}
return null;
}

IValue __getHierarchicalLevelIdentifierValue(string name_){
if(name_ == "value"){
return new _DataValueInfo("value", _owner._stringFormatting());
}
if(name_ == "percentage"){
return new _DataValueInfo(this._percentageLevel(), _owner._stringFormatting());
}
return null;
}

IValue __getHierarchicalPlotIdentifierValue(string name_){
if(name_ == "value"){
return new _DataValueInfo("value", _owner._stringFormatting());
}
if(name_ == "percentage"){
return new _DataValueInfo(this._percentagePlot(), _owner._stringFormatting());
}
return null;
}

IValue __getAggregateValueIdentifierValue(string name_){
// Answers the field token from the aggregate value encoding: its field name, the aggregated value
// for this point, or the aggregate's name. An unknown name, or a null result, returns null.
var aggregateValueEncodingDefinition_ = this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getAggregateValueEncodingDefinition();
if(name_ == "field"){
var field_ = aggregateValueEncodingDefinition_._fieldDefinition._getFieldName();
if(field_ != null){
return new _DataValueInfo(field_, _owner._stringFormatting());
}
return null;
}
if(name_ == "value"){
var value_ = this._getAggregateValue(aggregateValueEncodingDefinition_._fieldDefinition._getDataField(), aggregateValueEncodingDefinition_._aggregate);
if(value_ != null){
return new _DataValueInfo(value_, _owner._stringFormatting());
}
return null;
}
if(name_ == "aggregate"){
var aggregate_ = aggregateValueEncodingDefinition_._aggregate;
if(aggregate_ != null){
var aggregateText_ = _EnumUtility._toStringFromAggregate(aggregate_.Value);
if(aggregateText_ != null){
return new _DataValueInfo(aggregateText_, _owner._stringFormatting());
}
}
return null;
}
return null;
}

IValue __getHierarchicalFieldIdentifierValue(string name_, double? index){
var hierarchicalFieldDefinition_ = this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
if(!((hierarchicalFieldDefinition_ == null))){
var dataFieldDefinitions_ = hierarchicalFieldDefinition_._dataFieldDefinitions;
if(!((dataFieldDefinitions_ == null)) && dataFieldDefinitions_.Count > 0){
var depth_ = this._depth();
// The root has no hierarchy field of its own, so item tokens resolve to nothing there.
if(depth_ <= 0){
return null;
}
IDataFieldDefinition fieldDefinition_ = null;
// Without an index, the field for this node's own level is used: at depth 2, that is definition
// [1]. An explicit index must be below the depth, otherwise fieldDefinition_ stays null and the
// method returns null.
if(index == null){
fieldDefinition_ = dataFieldDefinitions_[depth_ - 1];
}else{
if(index < depth_){
fieldDefinition_ = dataFieldDefinitions_[(int)index.Value];
}
}
if(!((fieldDefinition_ == null))){
if(name_ == "label"){
var label_ = fieldDefinition_._label;
if(label_ != null){
return new _DataValueInfo(label_, _owner._stringFormatting());
}
return null;
}
if(name_ == "value"){
// Reads the field for this point with the default Aggregate value.
var value_ = this._getAggregateValue(fieldDefinition_._getDataField(), default(Aggregate));
if(value_ != null){
return new _DataValueInfo(value_, _owner._stringFormatting());
}
return null;
}
}
}
}
return null;
}

/// <summary>
/// Routes a template token to its resolver, with path naming the property. Only the item token uses
/// index. Unknown or null tokens return null.
/// </summary>
public IValue getTokenValue(string token, string path, Nullable<double> index){
if(token == null){
return null;
}
if(token == "detail"){
return this.__getHierarchicalDetailIdentifierValue(path);
}
if(token == "level"){
return this.__getHierarchicalLevelIdentifierValue(path);
}
if(token == "plot"){
return this.__getHierarchicalPlotIdentifierValue(path);
}
if(token == "field"){
return this.__getAggregateValueIdentifierValue(path);
}
if(token == "item"){
return this.__getHierarchicalFieldIdentifierValue(path, index);
}
return null;
}
public object getIdentifierValue(string identifier){
return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
}
public override IQueryInterface queryInterface(string name){
switch(name){
// Both interface names resolve to this view. Other names go to the base point view.
case "hierarchicalPointView":
case "pointView":
{
return this;
}default:{
return base.queryInterface(name);}}}
}
}
