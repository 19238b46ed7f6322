/*
 * Declares an item that can draw itself with a render and context, hit-test a point and report
 * whether it is cut off. A predicate delegate tests such items.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDisplayable
	{
		void _draw(IRender render, IRenderContext context);
		bool _contains(IPoint point);
		bool _cutOff();
	}

	public delegate bool IDisplayableCheckCallBack(IDisplayable displayable);
}
