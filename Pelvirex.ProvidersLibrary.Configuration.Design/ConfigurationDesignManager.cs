using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;

namespace Pelvirex.ProvidersLibrary.Configuration.Design
{
    /// <summary>
    /// Represents the class that will control the generation of all design time configuration
    /// data for the assembly.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This class has to coordinate several other objects.")]
    public sealed class ConfigurationDesignManager : Microsoft.Practices.EnterpriseLibrary.Configuration.Design.ConfigurationDesignManager
    {
        /// <summary>
        /// Registers this configuration design-time assembly with the application or libary containing the hosting host.
        /// </summary>
        /// <param name="serviceProvider">
        /// The <see cref="IServiceProvider"/> that will be used to find external resources.
        /// </param>
        public override void Register(IServiceProvider serviceProvider)
        {
            // Register the command handlers
            CommandRegistrar commandRegistrar = new CommandRegistrar(serviceProvider);
            // Commands are registered before node maps. Both registrars receive the same service
            // provider, so they register into the same design-time host.
            commandRegistrar.Register();

            // Register the node maps
            NodeMapRegistrar nodeMapRegistrar = new NodeMapRegistrar(serviceProvider);
            // Without the node map, the editor cannot turn PersonIDValidatorData found in
            // configuration into a PersonIDValidatorNode.
            nodeMapRegistrar.Register();
        }

        /// <summary>
        /// Initialize this design-time assemlby based on data from the supplied configuration section.
        /// </summary>
        /// <param name="serviceProvider">
        /// The <see cref="IServiceProvider"/> that will be used to find external resources.
        /// </param>
        /// <param name="rootNode">
        /// The <see cref="ConfigurationApplicationNode"/> instance that serves as the root for all configuration nodes.
        /// </param>
        /// <param name="section">
        /// The <see cref="ConfigurationSection"/> from which to extract configuration data.
        /// </param>
        protected override void OpenCore(IServiceProvider serviceProvider, ConfigurationApplicationNode rootNode, ConfigurationSection section)
        {
            // Adds no behaviour of its own; loading the section is left to the base class.
            base.OpenCore(serviceProvider, rootNode, section);
        }
    }
}
