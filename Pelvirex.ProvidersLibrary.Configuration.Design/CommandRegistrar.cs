using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration.Design;
using Pelvirex.ProvidersLibrary.Configuration.Design.Properties;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration.Design.ValidatorNodes;

namespace Pelvirex.ProvidersLibrary.Configuration.Design
{
    /// <summary>
    /// Represents the class that registers any UI context commands for this design-time
    /// assembly.
    /// </summary>
    sealed internal class CommandRegistrar :
        Microsoft.Practices.EnterpriseLibrary.Configuration.Design.CommandRegistrar
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="CommandRegistrar"/> class.
        /// </summary>
        /// <param name="serviceProvider">
        /// The <see cref="IServiceProvider"/> that will be used to find external resources.
        /// </param>
        public CommandRegistrar(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }
                                               
        /// <summary>
        /// Registers any UI context commands for this design-time assembly.
        /// </summary>
        public override void Register()
        {
            // The add commands are registered before the default commands for the node type. Each
            // block in the method below differs only in the parent node type.
            AddPersonIDValidatorNodeCommand();
            // Adds the standard node commands that the base registrar provides for this node type.
            AddDefaultCommands(typeof(PersonIDValidatorNode));
        }

        /// <summary>
        /// Registers a single-child command, so each parent node can hold at most one Person ID
        /// validator.
        /// </summary>
        private void AddPersonIDValidatorNodeCommand() 
        {
            // The same add command is registered once for each parent node type, so the validator
            // can be added under a type (SelfNode), a property, a method or a field. Dropping one
            // of these calls removes the menu entry for that parent kind only.
            AddSingleChildNodeCommand(
                Resources.PersonIDValidatorNodeUICommandText,
                Resources.PersonIDValidatorNodeUICommandLongText,
                typeof(PersonIDValidatorNode),
                typeof(SelfNode));

            // Registers the same command under a property node, with the same text and long text
            // as the entry above.
            AddSingleChildNodeCommand(
                Resources.PersonIDValidatorNodeUICommandText,
                Resources.PersonIDValidatorNodeUICommandLongText,
                typeof(PersonIDValidatorNode),
                typeof(PropertyNode));

            AddSingleChildNodeCommand(
                Resources.PersonIDValidatorNodeUICommandText,
                Resources.PersonIDValidatorNodeUICommandLongText,
                typeof(PersonIDValidatorNode),
                typeof(MethodNode));

            AddSingleChildNodeCommand(
                Resources.PersonIDValidatorNodeUICommandText,
                Resources.PersonIDValidatorNodeUICommandLongText,
                typeof(PersonIDValidatorNode),
                typeof(FieldNode));
        }
    }
}
