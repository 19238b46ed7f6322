/*
 * Merges a source data-point or selection style into a destination. Only fields the source sets
 * are copied, so fields left null in the source keep the destination's value. A destination that
 * implements the internal interface is written through its getters and setters. Any other
 * destination is written through properties. Nested styles (background, symbol, quadrangle, line,
 * alt) are cloned from the source when the destination has none, and merged field by field when
 * both exist. A selection merge reuses the data-point merge and then takes the source's adorners.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public partial class _DataPointStyleOptionExtension
	{
		#region extension

		/// <summary>
		/// A null source or destination makes the call a no-op. A null field on the source counts
		/// as unset and leaves the destination's field alone.
		/// </summary>
		public static void _mergeDataPointStyleOption(Options.IDataPointStyleOption dst,Options.IDataPointStyleOption src)
		{
			if (src == null || dst == null) return;

			//if dst is internal-interface
			if (dst is Options.IInternalDataPointStyleOption)
			{
				// Internal destinations are written only through their setters. Returning here
				// stops the property-based path below from running as well.
				_mergeToInternalDataPointStyleOption((Options.IInternalDataPointStyleOption)dst, src);
				return;
			}

			if(src.strokeOpacity != null)
			{
				dst.strokeOpacity = src.strokeOpacity;
			}
			if(src.fill != null)
			{
				dst.fill = src.fill;
			}
			if(src.fillOpacity != null)
			{
				dst.fillOpacity = src.fillOpacity;
			}
			if (src.backgroundStyle != null)
			{
				if(dst.backgroundStyle == null)
				{
					// The destination has no background style yet, so it gets a clone of the
					// source's. When both exist, the general style merge copies only the source's
					// set fields into the destination's style.
					dst.backgroundStyle = Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.backgroundStyle);
				}
				else
				{
					_StyleOptionExtension._mergeStyleOption(dst.backgroundStyle, src.backgroundStyle);
				}
			}
			if(src.stroke != null)
			{
				dst.stroke = src.stroke;
			}
			if(src.strokeWidth != null)
			{
				dst.strokeWidth = src.strokeWidth;
			}
			if (src.strokeDasharray != null)
			{
				dst.strokeDasharray = src.strokeDasharray;
			}
			if (src.symbolStyle != null)
			{
				if (dst.symbolStyle == null)
				{
					dst.symbolStyle = Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.symbolStyle);
				}
				else
				{
					_StyleOptionExtension._mergeStyleOption(dst.symbolStyle, src.symbolStyle);
				}
			}
			if(src.symbolShape != null)
			{
				dst.symbolShape = src.symbolShape;
			}
			if(src.symbolSize != null)
			{
				dst.symbolSize = src.symbolSize;
			}
			// The border radius is assigned whole here, with no emptiness check and no clone,
			// unlike the internal path.
			if(src.borderRadius != null)
			{
				dst.borderRadius = src.borderRadius;
			}
			if (src.quadrangleStyle != null)
			{
				if (dst.quadrangleStyle == null)
				{
					// Quadrangle styles use their own clone maker and merge, so their four borders
					// are handled too.
					dst.quadrangleStyle = Chart._QuadrangleStyleOptionCloneMarker._quadrangleStyleOptionCloneMarker._cloneOf(src.quadrangleStyle);
				}
				else
				{
					_QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(dst.quadrangleStyle, src.quadrangleStyle);
				}
			}
			if (src.lineStyle != null)
			{
				if (dst.lineStyle == null)
				{
					dst.lineStyle = Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.lineStyle);
				}
				else
				{
					_StyleOptionExtension._mergeStyleOption(dst.lineStyle, src.lineStyle);
				}
			}
			if (src.altStyle != null)
			{
				if (dst.altStyle == null)
				{
					dst.altStyle = Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.altStyle);
				}
				else
				{
					_StyleOptionExtension._mergeStyleOption(dst.altStyle, src.altStyle);
				}
			}

		}

		/// <summary>
		/// Selection styles pass through the data-point merge, because that merge takes data-point
		/// styles and selection styles are passed to it. Internal destinations are routed to the
		/// setter-based variant.
		/// </summary>
		public static void _mergeSelectionStyleOption(Options.ISelectionStyleOption dst, Options.ISelectionStyleOption src)
		{
			if (src == null || dst == null) return;

			if (dst is Options.IInternalSelectionStyleOption)
			{
				_mergeToInternalSelectionStyleOption((Options.IInternalSelectionStyleOption)dst, src);
				return;
			}

			_mergeDataPointStyleOption(dst, src);
			// The adorners are copied even when the source's are null, so a null there clears the
			// destination's adorners.
			dst.adorners = src.adorners;
		}

		public static void _mergeToInternalDataPointStyleOption(Options.IInternalDataPointStyleOption dst,Options.IDataPointStyleOption src)
		{
			if (dst == null || src == null) return;
			if (src.fillOpacity != null)
			{
				dst._setFillOpacity(src.fillOpacity);
			}
			if (src.strokeOpacity != null)
			{
				dst._setStrokeOpacity(src.strokeOpacity);
			}
			if (src.fill != null)
			{
				dst._setFill(src.fill);
			}
			if (src.backgroundStyle != null)
			{
				if (dst._getBackgroundStyle() == null)
				{
					dst._setBackgroundStyle(Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.backgroundStyle));
				}
				else
				{
					_StyleOptionExtension._mergeStyleOption(dst._getBackgroundStyle(), src.backgroundStyle);
				}
			}
			if (src.stroke != null)
			{
				dst._setStroke(src.stroke);
			}
			if (src.strokeWidth != null)
			{
				dst._setStrokeWidth(src.strokeWidth);
			}
			if (src.strokeDasharray != null)
			{
				dst._setStrokeDasharray(src.strokeDasharray);
			}
			if (src.symbolStyle != null)
			{
				if (dst._getSymbolStyle() == null)
				{
					dst._setSymbolStyle(Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.symbolStyle));
				}
				else
				{
					_StyleOptionExtension._mergeStyleOption(dst._getSymbolStyle(), src.symbolStyle);
				}
			}
			if (src.symbolShape != null)
			{
				dst._setSymbolShape(src.symbolShape);
			}
			if (src.symbolSize != null)
			{
				dst._setSymbolSize(src.symbolSize);
			}
			// A radius is applied only when it has at least one non-zero corner. A radius that is
			// all null or all zero leaves the destination's radius unchanged.
			if (src.borderRadius != null)
			{
				if (!_isBorderRadiusOptionEmpty(src.borderRadius))
				{
					dst._setBorderRadius(Chart._BorderRadiusOptionCloneMaker._borderRadiusOptionCloneMaker._cloneOf(src.borderRadius));
				}
			}
			if (src.quadrangleStyle != null)
			{
				if (dst._getQuadrangleStyle() == null)
				{
					dst._setQuadrangleStyle(Chart._QuadrangleStyleOptionCloneMarker._quadrangleStyleOptionCloneMarker._cloneOf(src.quadrangleStyle));
				}
				else
				{
					_QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(dst._getQuadrangleStyle(), src.quadrangleStyle);
				}
			}
			if (src.lineStyle != null)
			{
				if (dst._getLineStyle() == null)
				{
					dst._setLineStyle(Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.lineStyle));
				}
				else
				{
					_StyleOptionExtension._mergeStyleOption(dst._getLineStyle(), src.lineStyle);
				}
			}
			if (src.altStyle != null)
			{
				if (dst._getAltStyle() == null)
				{
					dst._setAltStyle(Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.altStyle));
				}
				else
				{
					_StyleOptionExtension._mergeStyleOption(dst._getAltStyle(), src.altStyle);
				}
			}
		}

		public static void _mergeToInternalSelectionStyleOption(Options.IInternalSelectionStyleOption dst, Options.ISelectionStyleOption src)
		{
			if (dst == null || src == null) return;

			// The shared data-point fields are merged first; the selection-only adorners follow.
			_mergeToInternalDataPointStyleOption(dst, src);


			// As in the property path, the adorners are set unconditionally, so a null value is
			// passed on to the setter.
			dst._setAdorners(src.adorners);
			
		}

		/// <summary>
		/// Returns false once the horizontal or vertical radius is set and has a non-zero corner.
		/// For example, horizontal all zero with vertical topLeft 4 gives false, and both radii
		/// null gives true. The argument itself must not be null.
		/// </summary>
		public static bool _isBorderRadiusOptionEmpty(Options.IBorderRadiusOption borderRadius)
		{
			return (borderRadius.horizontalRadius != null && !_isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius)) || 
				(borderRadius.verticalRadius != null && !_isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius)) ? false : true;
		}

		/// <summary>
		/// A corner counts only when it is set and its value is not 0. For example, topLeft 0 with
		/// the other three corners null gives true.
		/// </summary>
		public static bool _isBorderRadiusValueOptionEmpty(Options.IBorderRadiusValueOption value)
		{
			if(value == null) return true;

			if((value.topLeft != null && value.topLeft.value != 0) || 
				(value.topRight != null && value.topRight.value != 0) || 
				(value.bottomLeft != null && value.bottomLeft.value != 0) || 
				(value.bottomRight != null && value.bottomRight.value != 0))
			{
				return false;
			}

			return true;
		}

		#endregion
	}
}
