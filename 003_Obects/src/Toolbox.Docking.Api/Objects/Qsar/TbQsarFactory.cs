/*
 * Contract for a QSAR model factory that, beyond the shared factory members, exposes a scale,
 * descriptors, an endpoint location, metadata, data sets, an explainer module name and a QMRF, and
 * builds the model.
 */
using System.Collections.Generic;

using Toolbox.Declarations.Objects.Qsars;
using Toolbox.Docking.Api.Chemical;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Units;


namespace Toolbox.Docking.Api.Objects.Qsar
{
	public interface IQsarFactory : IObjectFactory
		{
			TbScale ScaleDeclaration { get; }

			IReadOnlyList<QsarDescriptorInfo> XDescriptors { get; }
			IReadOnlyList<string> EndpointLocation { get; }

			TbMetadata Metadata { get; }

			/// <summary>
			/// Unlike GetQsar, both data-set accessors take a work task rather than an init task.
			/// </summary>
			IReadOnlyList<ChemicalWithData> TrainingSet(ITbWorkTask task);
			IReadOnlyList<ChemicalWithData> GetTestSet(ITbWorkTask task);

			string ClientDomainExplainer { get; }
			IToolboxQmrf Qmrf { get; }

			ITbQsar GetQsar(ITbInitTask task, bool stereoMode);
		}
}
