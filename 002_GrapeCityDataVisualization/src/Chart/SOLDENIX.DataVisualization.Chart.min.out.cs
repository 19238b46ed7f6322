// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.min.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Data label container that builds one label frame per cartesian or sunburst point view and
    /// binds each frame to attachment agents matched to the point's shape. It also keeps labels
    /// within the plot before handing them to the smart layouter.
    /// </summary>
    public class _BELROVANDataPointLabelContainerView<TOwnerView, TOption, TDefinition> : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, _BELROVANDataLabelFrame> where TOwnerView : class, IPlotView where TOption : class, IGCESDataLabelOption where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Built lazily on the first _layoutContent and reused afterwards. _drawView in Smart mode
        /// calls it, so layout must run before drawing.
        /// </summary>
        private IGCESLineSmartLayouter _smartLayouter;

        public _BELROVANDataPointLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition)
        {
        }

        /// <summary>
        /// Returns null, so the point gets no label, in three cases: the point has no data label,
        /// it is neither cartesian nor sunburst, or it is a cartesian point of a kind with no
        /// matching attachment agent.
        /// </summary>
        protected override _BELROVANDataLabelFrame _createDataPointLabelView(IPointView pointView)
        {
            IDataLabelContent dataLabel = pointView._dataLabel();

            if (dataLabel == null)
            {
                return null;
            }

            if (!(pointView is ICartesianPointView) && !(pointView is ISunburstPointView))
            {
                return null;
            }

            IGCESDataLabelOption option = pointView._getTextOption() as IGCESDataLabelOption;

            IGCESLabelShapePrototype shapePrototype = this._createShapePrototype(dataLabel, pointView, option);
            _BELROVANDataLabelFrame labelFrame = this._createLabelFrame(pointView, shapePrototype, option);

            if (labelFrame != null)
            {
                IAttachmentAgentManager attachAgentManager = null;

                // Symbol points get two agents, a symbol one followed by a rectangle one. Radial
                // bars are tested before plain bars, so a point matching both gets the donut
                // agent.
                if (pointView is ICartesianPointView)
                {
                    if (pointView is ISymbolCartesianPointView)
                    {
                        attachAgentManager = new _AttachmentAgentManager(new _AttachmentAgent[] { new _BelrovanCartesianSymbolPointAttachmentAgent<ISymbolCartesianPointView>(pointView as ISymbolCartesianPointView, option, shapePrototype), new _BelrovanRectangleViewPointAttachmentAgent<ISymbolCartesianPointView>(pointView as ISymbolCartesianPointView, option, shapePrototype) });
                    }
                    else if (pointView is IBarRadialCartesianPointView)
                    {
                        attachAgentManager = new _AttachmentAgentManager(new _AttachmentAgent[] { new _BelrovanCartesianDonutPointViewAttachmentAgent<IBarRadialCartesianPointView>(pointView as IBarRadialCartesianPointView, option, shapePrototype) });
                    }
                    else if (pointView is IBarCartesianPointView)
                    {
                        attachAgentManager = new _AttachmentAgentManager(new _AttachmentAgent[] { new _BelrovanRectangleViewPointAttachmentAgent<IBarCartesianPointView>(pointView as IBarCartesianPointView, option, shapePrototype) });
                    }
                }
                else if (pointView is ISunburstPointView)
                {
                    attachAgentManager = new _AttachmentAgentManager(new _AttachmentAgent[] { new _BelrovanSunburstDonutPointViewAttachmentAgent<ISunburstPointView>(pointView as ISunburstPointView, option, shapePrototype) });
                }
                if (shapePrototype == null || attachAgentManager == null)
                {
                    return null;
                }
                labelFrame._bind(attachAgentManager);
            }

            return labelFrame;
        }

        /// <summary>
        /// The offset option is parsed into x and y; when it does not parse, the frame keeps its
        /// default offsets. A shape content given in the option replaces the frame's shape.
        /// </summary>
        private _BELROVANDataLabelFrame _createLabelFrame(IPointView pointView, IGCESLabelShapePrototype contentPrototype, IGCESDataLabelOption option)
        {
            _BELROVANDataLabelFrame labelFrame = new _BELROVANDataLabelFrame(pointView, option);
            ICoordinateValue offsetValue = _AnnotationLib._parseCoordinateValue(option.offset);

            labelFrame._setContent(contentPrototype);

            if (offsetValue != null)
            {
                labelFrame.xOffset = offsetValue.x;
                labelFrame.yOffset = offsetValue.y;
            }

            if (option.shape != null && option.shape.content != null)
            {
                labelFrame.shape = option.shape.content;
            }

            return labelFrame;
        }

        /// <summary>
        /// Builds the label shape from the text, style and alignment. labelCenter and shapeScale
        /// are read as pairs from their first two entries, and the position from the option is
        /// applied last.
        /// </summary>
        private IGCESLabelShapePrototype _createShapePrototype(IDataLabelContent text, IPointView pointView, IGCESDataLabelOption option)
        {
            _BELROVANLabelShape shapePrototype = new _BELROVANLabelShape(text.text, _buildTextStyle(option), _getTextAlignment(option))
            {
                backgroundStyle = option.style
            };

            if (option.shape != null && option.shape.labelCenter != null)
            {
                shapePrototype._setShapeLocation(ArrayExtension.@get(option.shape.labelCenter, 0), ArrayExtension.@get(option.shape.labelCenter, 1));
            }

            if (option.shape != null && option.shape.shapeScale != null)
            {
                shapePrototype._setShapeScale(ArrayExtension.@get(option.shape.shapeScale, 0), ArrayExtension.@get(option.shape.shapeScale, 1));
            }

            shapePrototype._position(option.position);

            return shapePrototype;
        }

        private List<_BELROVANDataLabelFrame> _getLabelViews()
        {
            return _labelViews;
        }

        /// <summary>
        /// Order matters here. The base layout gives each frame its bounds, and clamping then moves
        /// labels into the plot outline. The overflow pass re-lays Outside labels that still cross
        /// the inner plot area. Only then is the smart layouter initialised with the final label
        /// set.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            this._clampLabelsToOutline(render, _owner, this._getLabelViews(), context);
            this._relayoutOverflowingLabels(render, _owner, this._getLabelViews(), context);

            if (_smartLayouter == null)
            {
                _smartLayouter = _BELROVANSmartLayoutBuilder.build(_owner, _getOption());
            }

            _smartLayouter._init(this._getLabelViews(), context);
        }

        /// <summary>
        /// Nothing is drawn when the context disables labels. In Smart mode the smart layouter
        /// drives rendering through the callback. In Customized and Hide_Text modes the overlap
        /// policy first flags labels, and flagged ones are skipped. Any other mode renders
        /// directly.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (!context._renderLabel)
            {
                return;
            }

            if (_getOption().overlappingLabels == OverlappingLabels.Smart)
            {
                _smartLayouter._layout(() => this._renderLabels(render, context), context);
                return;
            }

            if (_getOption().overlappingLabels == OverlappingLabels.Customized || _getOption().overlappingLabels == OverlappingLabels.Hide_Text)
            {
                _getOverlapPolicy()._applyOverlap(this);
                this._renderLabels(render, context);
                return;
            }

            this._renderLabels(render, context);
        }

        /// <summary>
        /// Hide_Text is served by the same policy as Customized.
        /// </summary>
        protected override ILabelViewOverlapPolicy _createOverlapPolicy(OverlappingLabels overlappingLabels)
        {
            if (overlappingLabels == OverlappingLabels.Hide_Text)
            {
                overlappingLabels = OverlappingLabels.Customized;
            }

            return base._createOverlapPolicy(overlappingLabels);
        }

        /// <summary>
        /// A label is skipped only when its overlap flag is set and true; labels with no flag are
        /// drawn.
        /// </summary>
        private void _renderLabels(IRender render, IRenderContext context)
        {
            using (List<_BELROVANDataLabelFrame>.Enumerator enumerator = this._getLabelViews().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    _BELROVANDataLabelFrame labelFrame = enumerator.Current;

                    if (labelFrame._getOverlap().HasValue && labelFrame._getOverlap().Value)
                    {
                        continue;
                    }

                    labelFrame._render(render, context);
                }
            }
        }

        /// <summary>
        /// True only for cartesian plot views whose axis mode is neither Polygonal nor Radial.
        /// Radial and polygonal charts therefore skip both label passes in _layoutContent.
        /// </summary>
        private bool _isCartesianAxisMode(IPlotView plotView)
        {
            if (!(plotView is ICartesianPlotView))
            {
                return false;
            }

            AxisMode axisMode = plotView._getPlotDefinition()._plotConfigOption.axisMode;

            if (axisMode == AxisMode.Polygonal || axisMode == AxisMode.Radial)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only labels positioned Outside are checked. padding holds per-side tolerances, read as
        /// top, right, bottom, left. With swapped axes, a label overflows when it sticks out past
        /// the left or right edge of the inner plot area by more than that side's tolerance;
        /// otherwise the top and bottom edges are checked. Example: a plot top of 50 and a label
        /// top of 10 overflow when the top tolerance is under 40.
        /// </summary>
        private void _relayoutOverflowingLabels(IRender render, IPlotView plotView, List<_BELROVANDataLabelFrame> labelViews, IRenderContext context)
        {
            if (!this._isCartesianAxisMode(plotView))
            {
                return;
            }

            IRectangle plotAreaRect = context._innerPlotAreaRect;

            if (plotAreaRect == null)
            {
                return;
            }

            List<double> padding = new List<double>() { dp.d(27), dp.d(27), dp.d(27), dp.d(27) };

            bool swapAxes = (plotView as ICartesianPlotView)._getSwapAxes();

            using (List<_BELROVANDataLabelFrame>.Enumerator enumerator = labelViews.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    _BELROVANDataLabelFrame labelFrame = enumerator.Current;

                    if (labelFrame.option.position != BELROVANPosition.Outside)
                    {
                        continue;
                    }

                    IRectangle labelViewRect = labelFrame._getBoundingRectangle();

                    if (labelViewRect == null)
                    {
                        continue;
                    }

                    bool labelOverflows = false;

                    if (swapAxes)
                    {
                        if (plotAreaRect.left - labelViewRect.left > ArrayExtension.@get(padding, 3) || labelViewRect.right - plotAreaRect.right > ArrayExtension.@get(padding, 1))
                        {
                            labelOverflows = true;
                        }
                    }
                    else if (plotAreaRect.top - labelViewRect.top > ArrayExtension.@get(padding, 0) || labelViewRect.bottom - plotAreaRect.bottom > ArrayExtension.@get(padding, 2))
                    {
                        labelOverflows = true;
                    }

                    // The content is switched to Inside just for _layoutLabel and then back. The
                    // frame keeps the inside geometry while its content still reports Outside. The
                    // content must implement IRotatableLabelShapePrototype, or the cast throws.
                    if (labelOverflows)
                    {
                        ((IRotatableLabelShapePrototype)labelFrame._getContent())._position(BELROVANPosition.Inside);
                        labelFrame._layoutLabel(render, context);
                        ((IRotatableLabelShapePrototype)labelFrame._getContent())._position(BELROVANPosition.Outside);
                    }
                }
            }
        }

        /// <summary>
        /// Moves each label by the smallest shift that brings its edges back inside the plot
        /// outline. Top wins over bottom and left over right, so a label larger than the outline is
        /// aligned to its top or left edge. Example: with an outline from 20 to 300 vertically, a
        /// label from 5 to 25 moves down by 15; with an outline right edge of 400, a label from 390
        /// to 430 moves left by 30.
        /// </summary>
        private void _clampLabelsToOutline(IRender render, IPlotView plotView, List<_BELROVANDataLabelFrame> labelViews, IRenderContext context)
        {
            if (!this._isCartesianAxisMode(plotView))
            {
                return;
            }

            IRectangle outlineRectangle = (plotView as ICartesianPlotView)._getOutlineRectangle();

            if (outlineRectangle == null)
            {
                return;
            }

            using (List<_BELROVANDataLabelFrame>.Enumerator enumerator = labelViews.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    _BELROVANDataLabelFrame labelFrame = enumerator.Current;
                    IRectangle labelViewRect = labelFrame._getBoundingRectangle();

                    if (labelViewRect == null)
                    {
                        continue;
                    }

                    double translationX = 0.0;
                    double translationY = 0.0;

                    if (labelViewRect.top < outlineRectangle.top)
                    {
                        translationY = outlineRectangle.top - labelViewRect.top;
                    }
                    else if (labelViewRect.bottom > outlineRectangle.bottom)
                    {
                        translationY = outlineRectangle.bottom - labelViewRect.bottom;
                    }

                    if (labelViewRect.left < outlineRectangle.left)
                    {
                        translationX = outlineRectangle.left - labelViewRect.left;
                    }
                    else if (labelViewRect.right > outlineRectangle.right)
                    {
                        translationX = outlineRectangle.right - labelViewRect.right;
                    }

                    // Called for every label, with zero shifts for labels already inside.
                    labelFrame._translate(translationX, translationY);
                }
            }
        }
    }
}
