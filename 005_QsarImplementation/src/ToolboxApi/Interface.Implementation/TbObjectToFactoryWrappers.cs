using System;
using System.Collections.Generic;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Calculator;
using Toolbox.Docking.Api.Units;
using RENDALOR.Toolbox.Interfaces.Control;
using RENDALOR.Toolbox.Interfaces.ExtraActions;
using RENDALOR.Toolbox.Interfaces.Extensions;
using RENDALOR.Toolbox.Interfaces.ToolboxObjects;
using RENDALOR.Toolbox.Interfaces.ToolboxObjects.Calculators;
using Toolbox.Declarations.Objects;
using Toolbox.General.ExtraAction;

namespace RENDALOR.Toolbox.TbObjectToFactoryWrappers
{
    /// <summary>
    /// Baseclass for object factories that can further manipulate an toolbox object
    /// </summary>
    public abstract class ObjectToFactoryAbstract : IObjectFactory, IExtraActionProvider
    {
        /// <summary>
        /// Identity, flags, about info and init are all read from this wrapped object on every
        /// access.
        /// </summary>
        private readonly IToolboxObject _wrapObject;

        /// <summary>
        /// Provides the extra actions.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ExtraActionInfo> GetExtraActions()
        {
            // The actions are copied into a new list so callers get a snapshot. A wrapped object
            // without actions yields an empty list, never null.
            if (_wrapObject is IExtraActionProvider extraActionObject)
                return new List<ExtraActionInfo>(extraActionObject.GetExtraActions());
            return new List<ExtraActionInfo>();
        }

        /// <summary>
        /// Executes the extra action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException"></exception>
        public ExtraActionResult ExecuteExtraAction(Guid action, IExtraActionParameters parameters)
        {
            if (_wrapObject is IExtraActionProvider extraActionObject)
                return extraActionObject.ExecuteExtraAction(action, parameters);

            // Executing an action is only possible when the wrapped object provides actions.
            throw new ArgumentException("Object is not an IExtraActionParameters: " + _wrapObject);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IObjectFactory" /> class.
        /// </summary>
        /// <param name="wrapObject">The wrap object.</param>
        protected ObjectToFactoryAbstract(IToolboxObject wrapObject)
        {
            _wrapObject = wrapObject;
        }

        /// <summary>
        /// Gets the flags.
        /// </summary>
        /// <value>The flags.</value>
        public TbObjectFlags Flags { get => ToTbObjectFlags.GetFlags(_wrapObject.Capabilities); }

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <value>The object.</value>
        public TbObjectId ObjectId => new TbObjectId(_wrapObject.Caption, _wrapObject.Guid, _wrapObject.Version);
        

        /// <summary>
        /// Gets the object about.
        /// </summary>
        /// <value>The object about.</value>
        public ToolboxObjectAbout ObjectAbout => new ToolboxObjectAbout(_wrapObject.AboutInfo);
        /// <summary>
        /// Gets the options module.
        /// </summary>
        /// <value>The options module.</value>
        public string ClientOptionsModule { get => null; }

        /// <summary>
        /// Gets the explain module.
        /// </summary>
        /// <value>The explain module.</value>
        public string ClientExplainModule { get => _wrapObject.ResultsExplainer; }

        /// <summary>
        /// Performs factory initialization. This will be called once per factory instance, just after the objects
        /// are instantiated.
        /// </summary>
        /// <param name="errorLog"> </param>
        /// <param name="initTask">Task running this initialization</param>
        /// <returns>
        /// <see langword="true" /> if all objects will be valid
        /// </returns>
        /// <remarks>All initialization code, such as loading dictionary files into data structures for quick processing should
        ///          be placed inside this method to minimize startup time of SIM.</remarks>
        public virtual bool InitFactory(IList<string> errorLog, ITbInitTask initTask)
        {
            // initTask must implement IInitTask or be null; otherwise the cast throws
            // InvalidCastException.
            return _wrapObject.Initialize(errorLog, (IInitTask)initTask);
        }

        /// <summary>
        /// Returns a string representation of the options for this calculator
        /// </summary>
        /// <returns>
        /// String representation of the options
        /// </returns>
        /// <remarks>This has no implementation</remarks>
        public string GetOptions()
        {
            // The wrapper has no options, so this is always empty.
            return string.Empty;
        }

        /// <summary>
        /// Takes a string representation of the options and impliments for this calculator
        /// </summary>
        /// <param name="newOptions">New options</param>
        public void SetOptions(string newOptions)
        {
            // Only null or empty options are accepted; any other text throws, since there is
            // nothing to apply it to.
            if (!string.IsNullOrEmpty(newOptions))
                throw new ArgumentException("Provided options on calculator: " + this);
        }

        /// <summary>
        /// The wrapper owns nothing to release, and the wrapped object is not disposed here.
        /// </summary>
        public void Dispose()
        {
            //do nothing
        }
    }


    /// <summary>
    /// Baseclass for calculator factories that can improve the results of an calculator
    /// </summary>
    public class TbObjectCalculatorFactory : ObjectToFactoryAbstract, ICalculatorFactory, ITbCalculator
    {
        /// <summary>
        /// This is the same instance the base holds, kept with its calculator type.
        /// </summary>
        private readonly IToolboxCalculator _calculator;
        
        public TbObjectCalculatorFactory(IToolboxCalculator calculator):base(calculator)
        {
            _calculator = calculator;
            // The scale is computed once, before InitFactory, so the calculator's Unit must
            // already be available at construction. Later changes to Unit are not reflected.
            ScaleDeclaration = _calculator.Unit.ToScale();
        }
        

        

        /// <summary>
        /// The Scale of measure of the underlying calculator
        /// </summary>
        /// <remarks>This property is called before <see cref="ObjectToFactoryAbstract.InitFactory(IList{string}, ITbInitTask)"/> </remarks>
        public TbScale ScaleDeclaration { get; }

        /// <summary>
        /// Gets the calculator flags.
        /// </summary>
        /// <value>The calculator flags.</value>
        public CalculatorFlags CalculatorFlags
        {
            get
            {
                // Only the experimental and 3D markers are mapped; every other flag stays clear.
                CalculatorFlags flags = CalculatorFlags.None;
                if (_calculator.IsExperimental)
                    flags |= CalculatorFlags.Experimental;
                if (_calculator.Is3D)
                    flags |= CalculatorFlags.Is3D;
                return flags;
            }
        }

        /// <summary>
        /// Gets/ Makes a <see cref="ITbCalculator"/>.
        /// </summary>
        /// <param name="task">Active task</param>
        /// <param name="stereoMode">Determines if the calculator can be used in a 3D context</param>
        /// <returns>Ready instance of the caclulator, or <see langword="null"/> if something went wrong.</returns>
        public ITbCalculator GetCalculator(ITbInitTask task, bool stereoMode)
        {
            // The factory itself acts as the calculator. The same instance is returned every time,
            // and task and stereoMode are not used.
            return this;
        }

        /// <summary>
        /// Performs the operation.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>The result of this operation</returns>
        /// <seealso cref="RENDALOR.Toolbox.Interfaces.ToolboxObjects.Calculators.IToolboxCalculator.Calculate"/>
        public TbScalarData Calculate(ITbBasket target)
        {
            // Because of 'as', a target that is not an IWorkBasket reaches the calculator as null
            // instead of raising a cast error.
            return _calculator.Calculate(target as IWorkBasket).ToScalarData();
        }
    }
}
