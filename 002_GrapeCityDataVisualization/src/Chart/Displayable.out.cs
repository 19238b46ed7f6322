// Copies kept out of the build, moved unchanged from Displayable.cs: the built copies stand in other files.
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Ordered queue of drawables; order of items decides draw order on _flush.
	/// </summary>
	public interface IDisplayablePipeLine : IQueryInterface
	{
		void _push(IDisplayable op);
		/// <summary>
		/// Puts an item at the front, so it is drawn before the others.
		/// </summary>
		void _unshift(IDisplayable op);
		IDisplayable _shift();
		IDisplayable _pop();
		void _delete(IDisplayable op);

		/// <summary>
		/// Position returned as double.
		/// </summary>
		double _indexOf(IDisplayable op);
		void _flush(IRender render, IRenderContext context);

		List<IDisplayable> _filter(IDisplayableCheckCallBack callback);
	}
}
