/*
 * Calculator as the host sees it: options go in and out as a string, and Calculate turns a basket
 * into a scalar; it is disposable.
 */
using System;

using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Data;


namespace Toolbox.Docking.Api.Objects.Calculator
{
	public interface ITbCalculator : IDisposable
		{
			string GetOptions();
			void SetOptions(string newOptions);

			TbScalarData Calculate(ITbBasket target);
		}
}
