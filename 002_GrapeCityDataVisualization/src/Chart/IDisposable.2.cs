/*
 * Declares a namespace-local disposal contract with lowercase dispose(), which takes precedence
 * over System.IDisposable inside this namespace.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDisposable
	{
		void dispose();
	}
}
