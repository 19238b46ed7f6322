/*
 * Holds one ring segment of a sunburst: its centre, angle range, radii, offset, depth and the
 * point views it covers. Sweep is derived from the fixed end angle and the settable start angle.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

internal class SunburstSlice
{
	private double startAngle;

	/// <summary>
	/// Only the start angle can change after construction, so the end edge stays fixed.
	/// </summary>
	private readonly double endAngle;

	private double outerRadius;

	private double innerRadius;

	private List<IHierarchicalPointView> items;

	private double depth;

	private double x;

	private double y;

	private double offset;

	public double StartAngle
	{
		get
		{
			return startAngle;
		}
		set
		{
			startAngle = value;
		}
	}

	public double OuterRadius
	{
		get
		{
			return outerRadius;
		}
		set
		{
			outerRadius = value;
		}
	}

	public double InnerRadius
	{
		get
		{
			return innerRadius;
		}
		set
		{
			innerRadius = value;
		}
	}

	public List<IHierarchicalPointView> Items
	{
		get
		{
			return items;
		}
		set
		{
			items = value;
		}
	}

	public double Depth
	{
		get
		{
			return depth;
		}
		set
		{
			depth = value;
		}
	}

	public double X
	{
		get
		{
			return x;
		}
		set
		{
			x = value;
		}
	}

	public double Y
	{
		get
		{
			return y;
		}
		set
		{
			y = value;
		}
	}

	public double Offset
	{
		get
		{
			return offset;
		}
		set
		{
			offset = value;
		}
	}

	/// <summary>
	/// For example, start 0.5 and end 2.0 give a sweep of 1.5; setting StartAngle to 1.0 shrinks it
	/// to 1.0.
	/// </summary>
	public double Sweep => endAngle - StartAngle;

	public SunburstSlice(List<IHierarchicalPointView> items, double x, double y, double startAngle, double endAngle, double innerRadius, double outerRadius, double offset, double depth)
	{
		List<IHierarchicalPointView> source = items;
		
		// Hidden points are dropped here, so Items holds only points for which _isVisible is true.
		Items = source.filter((IHierarchicalPointView p) => p._isVisible());
		StartAngle = startAngle;
		this.endAngle = endAngle;
		OuterRadius = outerRadius;
		InnerRadius = innerRadius;
		Y = y;
		X = x;
		Offset = offset;
		Depth = depth;
	}
}
