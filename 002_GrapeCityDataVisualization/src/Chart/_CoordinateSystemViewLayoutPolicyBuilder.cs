/*
 * Holds the "SwingXy" layout type that the plugin, definition and view compare against to
 * recognise the swing coordinate system.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SwingXyCartesianCoordinateSystemConstants
    {
        public const string _layoutType = "SwingXy";
    }

        #region IPlugin
        #endregion
        #region IQueryInterface
        #endregion
}
