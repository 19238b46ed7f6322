/*
 * Keeps a text string on a rectangle annotation, sizes the box to fit the measured text, and draws
 * the text inside it, clipped when it does not fit. During layout the text is set on the text
 * transform info and measured with the render. The resulting width and height are stored on the
 * info before the base rectangle layout runs. Rendering draws the base rectangle only when it has
 * a visible fill or stroke. A TextDrawing helper then carries the measured values into a group
 * drawn with the annotation matrix.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PositionTextAnnotation : _PositionRectangleAnnotation
    {
        private readonly System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> textOverflowOption;
        private readonly System.Nullable<GrapeCity.DataVisualization.Options.HAlign> textAlignmentOption;
        private string textValue;
        /// <summary>
        /// Width limit used by measureText whenever fixedWidth is null.
        /// </summary>
        private double maxWidthValue = 31;
        private System.Nullable<double> fixedWidthValue;

        public _PositionTextAnnotation(System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> overflow, System.Nullable<GrapeCity.DataVisualization.Options.HAlign> textAlignment)
            : base()
        {
            textOverflowOption = overflow;
            textAlignmentOption = textAlignment;
        }

        /// <summary>
        /// Null, zero or negative values clear the fixed width, so measureText falls back to
        /// maxWidth; setting -5 stores null.
        /// </summary>
        public System.Nullable<double> fixedWidth
        {
            get
            {
                return fixedWidthValue;
            }

            set
            {
                var temp = value;
                if (temp is not null && temp > 0)
                {
                    fixedWidthValue = temp;
                }
                else
                {
                    fixedWidthValue = null;
                }
            }
        }

        public double maxWidth
        {
            get
            {
                return maxWidthValue;
            }

            // Zero or negative values are ignored and the previous limit stays.
            set
            {
                if (value > 0)
                {
                    maxWidthValue = value;
                }
            }
        }

        public string text
        {
            get
            {
                return textValue;
            }

            // Null is ignored, so the previous text stays; an empty string is stored but makes
            // _layoutAnnotation skip all layout.
            set
            {
                if (value is not null)
                {
                    textValue = value;
                }
            }
        }

        /// <summary>
        /// A missing overflow option falls back to Clip.
        /// </summary>
        protected GrapeCity.DataVisualization.Options.TextOverflow _textOverflow()
        {
            var overflow = _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.TextOverflow>(textOverflowOption, GrapeCity.DataVisualization.Options.TextOverflow.Clip);
            return overflow;
        }

        /// <summary>
        /// An explicit alignment always wins; otherwise the default depends on overflow: Left for
        /// Wrap, Right for anything else, so null alignment with Clip gives Right.
        /// </summary>
        protected GrapeCity.DataVisualization.Options.HAlign _textAlignment()
        {
            var alignment = _textOverflow() == GrapeCity.DataVisualization.Options.TextOverflow.Wrap ? _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.HAlign>(textAlignmentOption, GrapeCity.DataVisualization.Options.HAlign.Left) : _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.HAlign>(textAlignmentOption, GrapeCity.DataVisualization.Options.HAlign.Right);
            return alignment;
        }

        override protected IMatrixTransformInfo _createTransformInfo()
        {
            return new _TextTransformInfo();
        }

        override protected void _layoutAnnotation(GrapeCity.DataVisualization.Chart.IRender render, GrapeCity.DataVisualization.Chart.IAttachmentAgent agent, GrapeCity.DataVisualization.Chart.IRenderContext context)
        {
            // With null or empty text nothing is laid out, not even the base rectangle, and no
            // size is stored on the info.
            if (textValue is not null && this.textValue != "")
            {
                var info = _getMatrixTransformInfo() as GrapeCity.DataVisualization.Chart.ITextTransformInfo;
                // The text must be on the info before measureText, which reads it back from there.
                info!._setText(this.textValue);
                this.measureText(render, info);
                base._layoutAnnotation(render, agent, context);
            }
        }

        override protected void _beforeRender(GrapeCity.DataVisualization.Chart.IRender render, IRenderContext context)
        {
            var info = _getMatrixTransformInfo() as GrapeCity.DataVisualization.Chart.ITextTransformInfo;
            // Relayout happens only when lerped is exactly false; null or true skips it.
            if (this.isNotLerped(info!._getLerped()))
            {
                // The annotation style is applied inside a saved transform, so the relayout
                // measures with that style and the render state is restored afterwards.
                render.beginTransform();
                _StyleUtility._applyAllStyle(render, _annotationStyle());
                this.layoutKeepingConnectionPoint(render, _attachmentAgent(), context);
                _applyStyle(render);
                render.restoreTransform();
            }

            base._beforeRender(render, context);
        }

        /// <summary>
        /// Returns true only for a non-null false; null and true both give false.
        /// </summary>
        private bool isNotLerped(System.Nullable<bool> lerped)
        {
            if (lerped is null)
            {
                return false;
            }
            else
            {
                var temp = lerped;
                System.Nullable<bool> temp2;
                if (temp is null)
                {
                    temp2 = null;
                }
                else
                {
                    temp2 = temp == false;
                }

                var temp3 = temp2!.Value;
                return temp3;
            }
        }

        private void layoutKeepingConnectionPoint(GrapeCity.DataVisualization.Chart.IRender render, GrapeCity.DataVisualization.Chart.IAttachmentAgent agent, IRenderContext context)
        {
            GrapeCity.DataVisualization.Chart.IPoint connectionPoint = null!;
            var info = _getMatrixTransformInfo() as GrapeCity.DataVisualization.Chart.ITextTransformInfo;

            // The connection point is cloned before base layout and written back afterwards, so
            // the relayout keeps the annotation attached at its earlier point.
            connectionPoint = info!._getConnectionPoint()!.clone();
            base._layoutAnnotation(render, agent, context);
            info._setConnectionPoint(connectionPoint.x, connectionPoint.y);
            // Re-measuring after the base layout stores a width and height that match the current
            // stroke width.
            this.measureText(render, info!);
        }

        override protected void _renderAnnotation(GrapeCity.DataVisualization.Chart.IRender render, GrapeCity.DataVisualization.Chart.IRenderContext context)
        {
            TextDrawing drawing = new TextDrawing();
            drawing.owner = this;
            drawing.info = _getMatrixTransformInfo() as ITextTransformInfo;
            // With no text or no connection point, nothing is drawn at all.
            if (drawing.info!._getText() == null || drawing.info._getConnectionPoint() == null)
            {
                return;
            }

            // The rectangle is drawn only if it has a non-transparent fill or a positive stroke;
            // the text is drawn either way.
            if (!_ColorUtility._isTransparent(render.fill) || render.strokeWidth > 0)
            {
                base._renderAnnotation(render, context);
            }

            drawing.strokeWidth = _strokeWidth();

            // The text area excludes the stroke on both sides and one more unit; for example,
            // width 33 with stroke 2 gives 28, and 0 or less draws no text.
            drawing.textWidth = drawing.info._getWidth() - drawing.strokeWidth * 2 - 1;

            if (drawing.textWidth <= 0)
            {
                return;
            }

            drawing.metrics = render.measureMultiLineString(drawing.info._getText()!, drawing.textWidth, _textOverflow(), null);

            // Centers the text vertically inside the stroke. For example, top 10, height 40,
            // stroke 2 and text height 20 give 10 + 2 + max(8, 0) = 20; text taller than the area
            // starts right below the stroke.
            drawing.top = drawing.info._getTop() + drawing.strokeWidth + GrapeCity.DataVisualization.TypeScript.Math.max((drawing.info._getHeight() - drawing.strokeWidth * 2 - drawing.metrics.size.height) / 2, 0);

            drawing.overflow = _textOverflow();
            drawing.textHeight = drawing.info._getHeight() - drawing.strokeWidth * 2 - 1;
            if (!(drawing.textHeight <= 0))
            {
                // The group uses the annotation matrix, so drawClipped and drawText work in the
                // annotation's transformed space.
                render.drawGroup(null, null, _matrix, new GrapeCity.DataVisualization.Chart.CallbackGroupContentDraw(drawing.drawClipped));
            }
        }

        private void measureText(GrapeCity.DataVisualization.Chart.IRender render, GrapeCity.DataVisualization.Chart.ITransformInfo transformInfo)
        {
            string textToMeasure = default;
            double stroke = default;
            GrapeCity.DataVisualization.Options.TextOverflow overflow = default;
            System.Nullable<double> fixedWidthOption = null;
            var info = transformInfo as GrapeCity.DataVisualization.Chart.ITextTransformInfo;
            GrapeCity.DataVisualization.Chart.IMultiLineStringMetricsResult metrics = null!;

            fixedWidthOption = this.fixedWidth;
            stroke = _strokeWidth();
            textToMeasure = info!._getText()!;
            overflow = _textOverflow();
            // A fixed width measures at fixedWidth - stroke and stores fixedWidth + stroke; for
            // example, 50 with stroke 2 measures at 48 and stores 52.
            if (fixedWidthOption is not null)
            {
                metrics = render.measureMultiLineString(textToMeasure, fixedWidthOption.Value - stroke, overflow, null);
                info._setWidth(fixedWidthOption.Value + stroke);
            }
            else
            {
                metrics = render.measureMultiLineString(textToMeasure, this.maxWidth - stroke, overflow, null);

                var temp = metrics.size.width + stroke;
                var temp2 = this.maxWidth;
                // Without a fixed width, the box shrinks to the measured text; for example, text
                // 40 wide with stroke 2 gives Math.min(42, 31), plus 2 more for the box width.
                info._setWidth(GrapeCity.DataVisualization.TypeScript.Math.min(temp, temp2) + stroke);
            }

            // The height always adds the stroke on both sides to the measured text height,
            // whichever width branch ran.
            info._setHeight(metrics.size.height + stroke * 2);
        }

        /// <summary>
        /// Holds one render pass's measured values, so drawGroup callbacks, which get only the
        /// render, can reach them.
        /// </summary>
        private sealed class TextDrawing
        {
            public GrapeCity.DataVisualization.Chart.ITextTransformInfo info;
            public GrapeCity.DataVisualization.Chart._PositionTextAnnotation owner;
            public GrapeCity.DataVisualization.Chart.IMultiLineStringMetricsResult metrics;
            public double textWidth;
            public double textHeight;
            public double strokeWidth;
            public double top;
            public GrapeCity.DataVisualization.Options.TextOverflow overflow;
            /// <summary>
            /// Created on first use in drawClipped and reused on later calls on the same instance.
            /// </summary>
            public GrapeCity.DataVisualization.Chart.CallbackGroupContentDraw drawTextCallback;

            public TextDrawing()
            {
            }

            internal void drawClipped(GrapeCity.DataVisualization.Chart.IRender render)
            {
                GrapeCity.DataVisualization.Chart.IRegion clipRegion = null!;
                // A clip region is built only when the measured text is wider or taller than the
                // text area; otherwise the region stays null and the text is drawn unclipped.
                if (this.metrics.size.width > this.textWidth || this.metrics.size.height > this.textHeight)
                {
                    // The clip rectangle starts inside the left stroke at the centered top and
                    // spans the reduced text width and height.
                    clipRegion = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(new System.Nullable<double>(info._getLeft() + strokeWidth), new System.Nullable<double>(top), new System.Nullable<double>(textWidth), new System.Nullable<double>(textHeight));
                }

                {
                    var target = render;
                    var region = clipRegion;
                    var callback = this.drawTextCallback;
                    if (callback is null)
                    {
                        this.drawTextCallback = new CallbackGroupContentDraw(this.drawText);
                        callback = this.drawTextCallback;
                    }

                    target.drawGroup(null, region, null, callback);
                }
            }

            internal void drawText(GrapeCity.DataVisualization.Chart.IRender render)
            {
                // The bounds use the measured text height rather than textHeight, so overflowing
                // lines are cut only by the clip region from drawClipped.
                var bounds = DrawingFactory.buildRectangle(info._getLeft() + strokeWidth, top, textWidth, metrics.size.height);

                // Alignment is read from the owner at draw time, so it follows the owner's current
                // overflow and alignment options.
                render.drawMultiLineString(info._getText()!, bounds, this.overflow, owner._textAlignment(), null, null, null);
            }
        }
    }
}
