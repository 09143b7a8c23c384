/*
 * Runs a command-line host around one calculator add-in: it wraps a HeavyAtomsCalculator in a
 * factory, initializes it, prints the factory's identity and descriptive properties, then
 * calculates every SMILES argument and executes each extra action the factory offers. It returns 1
 * without arguments and 2 when initialization fails, and requests the calculator only after
 * InitFactory has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENDALOR.Toolbox.Interfaces.Control;
using RENDALOR.Toolbox.TbObjectToFactoryWrappers;

namespace AddinExamplesGeneral
{
    /// <summary>
    /// Does the host's part: loads the example calculator add-in and calculates the SMILES given on the command line
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Empty init task, given both to InitFactory and to GetCalculator without carrying any
        /// settings.
        /// </summary>
        private class InitTask : IInitTask
        {
        }

        /// <summary>
        /// Work basket that carries one SMILES string per calculation.
        /// </summary>
        private class WorkBasket : IWorkBasket
        {
            public WorkBasket(string smiles)
            {
                Smiles = smiles;
            }

            public string Smiles { get; }
        }

        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: mono AddinExamples.exe SMILES [SMILES ...]");
                return 1;
            }

            var factory = new TbObjectCalculatorFactory(new HeavyAtomsCalculator());
            var errors = new List<string>();
            // When InitFactory returns false, the messages it put into errors are printed joined
            // with "; ".
            if (!factory.InitFactory(errors, new InitTask()))
            {
                Console.WriteLine("Initialization failed: " + string.Join("; ", errors));
                return 2;
            }

            Console.WriteLine($"ObjectId: {factory.ObjectId.Caption} {factory.ObjectId.Guid} {factory.ObjectId.Version}");
            Console.WriteLine($"Flags: {factory.Flags}");
            Console.WriteLine($"ObjectAbout: {factory.ObjectAbout.Name}; {factory.ObjectAbout.Description}; {factory.ObjectAbout.Authors}; " +
                              string.Join(", ", factory.ObjectAbout.AdditionalInfo.Select(p => p.Label + ": " + p.Value)));
            Console.WriteLine($"ClientExplainModule: {factory.ClientExplainModule}");
            Console.WriteLine($"CalculatorFlags: {factory.CalculatorFlags}");
            Console.WriteLine($"ScaleDeclaration: {factory.ScaleDeclaration.Unit.Family} {factory.ScaleDeclaration.Unit.Unit}");

            var calculator = factory.GetCalculator(new InitTask(), false);
            foreach (var smiles in args)
            {
                var result = calculator.Calculate(new WorkBasket(smiles));
                // TrimEnd removes the trailing space left when the unit text is empty.
                Console.WriteLine($"{smiles}: {result.Value} {result.Unit.Unit}".TrimEnd());
            }

            foreach (var action in factory.GetExtraActions())
            {
                // Each extra action is executed by its Guid with a null argument.
                var actionResult = factory.ExecuteExtraAction(action.Guid, null);
                Console.WriteLine($"Extra action {action.Caption} ({action.ClientModule}): {actionResult.Explainer} {actionResult.Payload} -> {actionResult.Result}");
            }
            return 0;
        }
    }
}
