/*
 * Adds an offset-aware label layout to circular reference lines in radar charts. The plugin's
 * `inject` checks the plugin options for an entry matching its type and name and, for circle
 * reference lines only, hands the line a `_KrewRadarReferenceLineLabelLayout`. That layouter first
 * runs the standard circle label layout, then, unless the label position is a center one, shifts
 * the laid-out label by an "x,y" offset string plus half the label width. The label option is read
 * once, when the layouter is constructed, and reused on every layout call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class KrewRadarReferenceLineLabelLayoutPlugin : IReferenceLineLabelLayoutInjector, IQueryInterface, IPlugin
    {
        private string _name;

        private string _type;

        private double _priority;

        public KrewRadarReferenceLineLabelLayoutPlugin()
        {
            _name = "referenceLineLabelLayout";
            _type = "krewRadar";
            _priority = -1;
        }

        public static readonly KrewRadarReferenceLineLabelLayoutPlugin defaultPlugin = new KrewRadarReferenceLineLabelLayoutPlugin();

        /// <summary>
        /// Does nothing when `pluginOptions` is null or holds no entry with this plugin's type and
        /// name; lines that are not circle reference lines are left with their existing layouter.
        /// </summary>
        public void inject(IReferenceLineCartesianOverlayItemView owner, List<IConfigPluginOption> pluginOptions)
        {
            if (pluginOptions != null)
            {
                if (pluginOptions.filter((IConfigPluginOption option) =>
                {
                    return option.type == type && option.name == name;
                }).Count <= 0)
                {
                    return;
                }

                if (pluginOptions.Count <= 0)
                {
                    return;
                }

                if (owner is ICircleReferenceLineCartesianOverlayItemView)
                {
                    // The layouter keeps the owner so it can reach its label view at layout time.
                    IReferenceLineLabelLayout referenceLineLabelLayout = new _KrewRadarReferenceLineLabelLayout(owner as ICircleReferenceLineCartesianOverlayItemView);
                    owner._injectLabelLayouter(referenceLineLabelLayout);
                }
            }
        }

        public string name
        {
            get
            {
                return this._name;
            }
            private set
            {
                this._name = value;
            }
        }

        public string type
        {
            get
            {
                return this._type;
            }
            private set
            {
                this._type = value;
            }
        }

        public double priority
        {
            get
            {
                return this._priority;
            }
            private set
            {
                this._priority = value;
            }
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "referenceLineLabelLayout" || name == "krewRadar")
            {
                return this;
            }

            return null;
        }
    }

    public class _KrewRadarReferenceLineLabelLayout: IReferenceLineLabelLayout
    {
        private readonly IOverlayLabelOption _option;
        private readonly ICircleReferenceLineCartesianOverlayItemView _target;

        public _KrewRadarReferenceLineLabelLayout(ICircleReferenceLineCartesianOverlayItemView referenceLine)
        {
            // The label option is captured here once, so later changes to the definition are not
            // seen by this layouter.
            _option = referenceLine._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().label;

            this._target = referenceLine;
        }

        public void layout(IRender render, IRenderContext context)
        {
            OverlayLabelPosition position = default;
            IKrewRadarReferenceLineLabelOffsetOption option = null;

            // An option that already carries an offset is used directly; otherwise its raw option
            // is wrapped, passing the strict-mode flag through, or null when the option does not
            // expose one.
            if (_option is IKrewRadarReferenceLineLabelOffsetOption)
            {
                option = _option as IKrewRadarReferenceLineLabelOffsetOption;
            }
            else
            {
                bool? strictMode;
                if (_option is IOptionStrictMode)
                {
                    strictMode = ((IOptionStrictMode)_option)._strictMode;
                }
                else
                {
                    strictMode = null;
                }
                option = new _KrewRadarReferenceLineLabelOffsetOption(_option.option(), strictMode);
            }

            //layout original
            _CircleReferencelineLabelLayouter circleReferencelineLabelLayouter = new _CircleReferencelineLabelLayouter(_target);
            // The standard circle layout must run first: the rectangle and text location adjusted
            // below are the ones it produced.
            circleReferencelineLabelLayouter.layout(render, context);

            //layout adjust
            position = _option.position;
            // Center positions keep the standard placement and ignore the offset entirely.
            if(position == OverlayLabelPosition.TopCenter || position == OverlayLabelPosition.BottomCenter || OverlayLabelPosition.MiddleCenter == position)
            {
                return;
            }

            _ReferenceLineLabelView labelView = _target._labelView();
            IRectangle rect = labelView._getRectangle();
            IPoint textLocation = labelView._getTextLocation();

            List<double> offset = _convertStringOffsetToArray(option.offset);

            double left = 0;
            double top = 0;

            // With no usable offset, left and top stay 0, but the label still moves right by half
            // its width.
            if(offset != null)
            {
                left = offset.get(0);
                top = offset.get(1);
            }

            ISize size = rect.size;

            // Example: offset "10,5" and a label 40 wide give dx = 10 + 20 = 30 and dy = -5, so x
            // grows by 30 and y shrinks by 5.
            double dx = left + 0.5 * size.width;
            double dy = -top;

            // The text location is changed in place and then stored back on the label view.
            textLocation.x += dx;
            textLocation.y += dy;

            labelView._setTextLocation(textLocation);

            // The label is laid out again in a rectangle of the same size, moved by the same dx
            // and dy as the text.
            labelView._layout(render, DrawingFactory.buildRectangle(rect.left + dx, rect.top + dy, size.width, size.height), context);
        }

        /// <summary>
        /// Returns null for null text, for anything that does not split into exactly two parts, or
        /// when either part parses to NaN. Example: "10" or "a,5" both give null, while "10,5"
        /// gives [10, 5].
        /// </summary>
        private List<double> _convertStringOffsetToArray(string text)
        {
            if (text == null)
            {
                return null;
            }

            try
            {
                List<string> items = text.split(",");

                double x = Functions.NaN;
                double y = Functions.NaN;

                if (items.Count == 2)
                {
                    x = Functions.parseFloat(items.get(0));
                    y = Functions.parseFloat(items.get(1));

                    if (Functions.isNaN(x))
                    {
                        return null;
                    }

                    if (Functions.isNaN(y))
                    {

                        return null;
                    }
                }
                else
                {
                    return null;
                }

                return new List<double> { x, y };
            }
            catch
            {
                // Any exception raised while splitting or parsing is replaced by an Error with
                // this fixed message.
                throw new Error("[ReferenceLineLabel._buildOffsetOption] invalid format.");
            }
        }
    }
}
