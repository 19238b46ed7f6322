/*
 * Shape that draws a group, optionally clipped: with no clipping region the callback runs on the
 * given render, otherwise render.drawGroup runs it on the group render.
 */
namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// GroupGraphicsComponentShape
	/// </summary>
	public class _GroupGraphicsShape : IGroupGraphicsShape, IWithClipping
	{
		private readonly IRegion clipping;

		public _GroupGraphicsShape(IRegion clipping)
		{
			this.clipping = clipping;
		}

		public IRegion _getClippingRegion()
			=> this.clipping;

		public void _drawGroup(IRender render, IRenderContext context, GroupGraphicsShapeDrawGroupCallback callback)
		{
			// Without clipping the callback gets the caller's render directly; with clipping, the
			// drawGroup result is discarded.
			if (this.clipping == null)
				callback(render, context);
			else
				_ = render.drawGroup(null, this.clipping, null, (groupRender) => callback(groupRender, context));
		}
	}
}
