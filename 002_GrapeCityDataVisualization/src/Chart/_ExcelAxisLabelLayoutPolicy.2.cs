/*
 * An opt-in axis label layout plugin that rotates labels, runs up to three layout passes and wraps
 * words on spaces. The builder method turns it on only when the options hold an entry matching its
 * type and name, without checking the axis kind. The layout methods pick the rotation angle and
 * overflow mode from the requested angle. Word wrapping is checked through the renderer's wrap
 * policy when it has one.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelAxisLabelLayoutPolicy : IAxisLabelLayoutPolicy, IQueryInterface, IAxisLabelLayoutPolicyBuilder, IPlugin
    {
        public static readonly _ExcelAxisLabelLayoutPolicy excelAxisLabelLayoutPolicy = new _ExcelAxisLabelLayoutPolicy();

        /// <summary>
        /// Null, empty or unmatched options all give null, so the collection moves on to its next
        /// builder.
        /// </summary>
        public IAxisLabelLayoutPolicy _buildAxisLabelLayoutPolicy(IAxisView axisView, List<IConfigPluginOption> pluginOptions)
        {
            if (pluginOptions != null)
            {
                if (ArrayExtension.filter(pluginOptions, option => option.type == this.type && option.name == this.name).Count > 0)
                {
                    return this;
                }
                if (pluginOptions.Count > 0)
                {
                    return null;
                }
            }
            return null;
        }
        public string name
        {
            get
            {
                return "excel";
            }
        }
        public string type
        {
            get
            {
                return "AxisLabelLayoutPolicy";
            }
        }
        public double priority
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Asks the renderer's wrap policy whether the word fits within size, splitting on the same
        /// space separator. If the renderer has no wrap policy, or render is null, the word counts
        /// as wrappable.
        /// </summary>
        public bool _canWordWrap(string word, double size, IRender render)
        {
            if (render != null)
            {
                if(render is IWithStringWrapPolicy)
                {
                    IWithStringWrapPolicy renderwithstringwrap = render as IWithStringWrapPolicy;
                    if (renderwithstringwrap.wordWrapPolicy != null)
                    {
                        return renderwithstringwrap.wordWrapPolicy.buildWrappedStrings(render.renderEngine, word, size, this._wordWrapSeparators()).canWrap;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// No requested angle gives 0. Any given angle, even 0, gives -45, so rotation only starts
        /// once an angle has been set.
        /// </summary>
        public double _autoChangeAngle(double? angle)
        {
            if (angle == null)
            {
                return 0;
            }

            return -45;
        }

        /// <summary>
        /// Three layout passes, where the default policy makes one.
        /// </summary>
        public double _layoutCount()
        {
            return 3;
        }

        /// <summary>
        /// Angle 0 moves overflowing text and any other set angle, such as -45, truncates it. When
        /// no angle is set, text is moved.
        /// </summary>
        public TextOverflow? _autoOverflow(double? angle)
        {
            if (angle != null)
            {
                switch (angle)
                {
                    case 0:
                        {
                            return TextOverflow.move;
                        }
                    default:
                        {
                            return TextOverflow.truncate;
                        }
                }
            }

            return TextOverflow.move;
        }

        /// <summary>
        /// A fresh list on each call, so callers that change it do not affect later calls.
        /// </summary>
        public List<String> _wordWrapSeparators()
        {
            return new List<String> { " " };
        }

        /// <summary>
        /// Answers to the builder, plugin and query interface names, and returns null for any other
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case QueryInterface.IAxisLabelLayoutPolicyBuilder:
                case QueryInterface.IPlugin:
                case QueryInterface.IQueryInterface:
                    return this;
                default:
                    return null;
            }
        }
    }
}
