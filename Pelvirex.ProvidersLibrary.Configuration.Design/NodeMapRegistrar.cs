using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration.Design;
using Pelvirex.ProvidersLibrary.Configuration.Design.Properties;

namespace Pelvirex.ProvidersLibrary.Configuration.Design
{
    /// <summary>
    /// Represents the class that registers this design-time assembly with a <see cref="IServiceProvider"/>.
    /// </summary>
    sealed internal class NodeMapRegistrar :
        Microsoft.Practices.EnterpriseLibrary.Configuration.Design.NodeMapRegistrar
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="NodeMapRegistrar"/> class.
        /// </summary>
        /// <param name="serviceProvider">
        /// The <see cref="IServiceProvider"/> that will be used to find external resources.
        /// </param>
        public NodeMapRegistrar(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }                

        /// <summary>
        /// Register object that contains the node maps for this configuration design-time assembly.
        /// </summary>
        public override void Register()
        {
            // Maps the node type to its configuration data type, so the editor knows which node to
            // build when it reads a PersonIDValidatorData entry and which data type the node saves
            // back. The same command text serves as the display name here.
            AddSingleNodeMap(
                Resources.PersonIDValidatorNodeUICommandText,
                typeof(PersonIDValidatorNode),
                typeof(PersonIDValidatorData));
        }
    }
}
