/*
 * Extends the shared object factory contract with a scale, calculator flags and a method that
 * builds a calculator for a given stereo mode.
 */
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Units;


namespace Toolbox.Docking.Api.Objects.Calculator
{
	public interface ICalculatorFactory : IObjectFactory
		{
			TbScale ScaleDeclaration { get; }
			CalculatorFlags CalculatorFlags { get; }

			ITbCalculator GetCalculator(ITbInitTask task, bool stereoMode);
		}
}
