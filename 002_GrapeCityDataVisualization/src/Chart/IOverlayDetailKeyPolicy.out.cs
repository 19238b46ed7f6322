// Copies kept out of the build, moved unchanged from IOverlayDetailKeyPolicy.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    [Obsolete]
    public interface IOverlayDetailKeyPolicyBuilder
    {
        IOverlayDetailKeyPolicy _buildOverlayDetailKeyPolicy();
    }
}
