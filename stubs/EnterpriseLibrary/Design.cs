// Plain stand-in for the design-time library of Enterprise Library's configuration console, a host
// program that no registry serves: nodes, the registrars that a design-time assembly calls, and
// the two services (commands and node maps) that the host hands them. examples/DesignHost plays
// the host's part.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Resources;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Configuration.Design
{
    public class ConfigurationNode : IDisposable
    {
        private readonly List<ConfigurationNode> nodes = new List<ConfigurationNode>();

        public string Name { get; private set; }

        public ConfigurationNode Parent { get; private set; }

        public IEnumerable<ConfigurationNode> Nodes
        {
            get { return nodes; }
        }

        public void Rename(string name)
        {
            Name = name;
        }

        public void AddNode(ConfigurationNode node)
        {
            node.Parent = this;
            nodes.Add(node);
        }

        /// <summary>
        /// Takes the node out of its parent and disposes it.
        /// </summary>
        public void Remove()
        {
            Parent.nodes.Remove(this);
            Parent = null;
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing) { }
    }

    public class ConfigurationApplicationNode : ConfigurationNode { }

    /// <summary>
    /// The host calls Register on each design-time assembly, and OpenCore when it opens a section.
    /// </summary>
    public abstract class ConfigurationDesignManager
    {
        public abstract void Register(IServiceProvider serviceProvider);

        protected virtual void OpenCore(IServiceProvider serviceProvider, ConfigurationApplicationNode rootNode, ConfigurationSection section) { }
    }

    /// <summary>
    /// A command that the host offers on a node.
    /// </summary>
    public class NodeCommand
    {
        private readonly Action<ConfigurationNode> execute;

        public NodeCommand(string text, string longText, Action<ConfigurationNode> execute)
        {
            Text = text;
            LongText = longText;
            this.execute = execute;
        }

        public string Text { get; private set; }

        public string LongText { get; private set; }

        public void Execute(ConfigurationNode node)
        {
            execute(node);
        }
    }

    /// <summary>
    /// The host's commands, by the node type that they are offered on.
    /// </summary>
    public class CommandService
    {
        private readonly Dictionary<Type, List<NodeCommand>> commands = new Dictionary<Type, List<NodeCommand>>();

        public void AddCommand(Type nodeType, NodeCommand command)
        {
            if (!commands.ContainsKey(nodeType))
                commands[nodeType] = new List<NodeCommand>();
            commands[nodeType].Add(command);
        }

        public IEnumerable<NodeCommand> GetCommands(ConfigurationNode node)
        {
            List<NodeCommand> found;
            return commands.TryGetValue(node.GetType(), out found) ? found : Enumerable.Empty<NodeCommand>();
        }
    }

    /// <summary>
    /// The host's map from configuration data types to the node types that edit them.
    /// </summary>
    public class NodeMapService
    {
        private readonly Dictionary<Type, Type> nodeTypes = new Dictionary<Type, Type>();

        public void AddMap(Type nodeType, Type dataType)
        {
            nodeTypes[dataType] = nodeType;
        }

        public ConfigurationNode CreateNode(object data)
        {
            return (ConfigurationNode)Activator.CreateInstance(nodeTypes[data.GetType()], data);
        }
    }

    public abstract class CommandRegistrar
    {
        private readonly CommandService commands;

        protected CommandRegistrar(IServiceProvider serviceProvider)
        {
            commands = (CommandService)serviceProvider.GetService(typeof(CommandService));
        }

        public abstract void Register();

        /// <summary>
        /// Offers on each parentNodeType node a command that adds a new nodeType child, unless
        /// the parent holds one already.
        /// </summary>
        protected void AddSingleChildNodeCommand(string text, string longText, Type nodeType, Type parentNodeType)
        {
            commands.AddCommand(parentNodeType, new NodeCommand(text, longText, delegate(ConfigurationNode parent)
            {
                if (!parent.Nodes.Any(child => child.GetType() == nodeType))
                    parent.AddNode((ConfigurationNode)Activator.CreateInstance(nodeType));
            }));
        }

        protected void AddDefaultCommands(Type nodeType)
        {
            commands.AddCommand(nodeType, new NodeCommand("Remove", "Remove this node", node => node.Remove()));
        }
    }

    public abstract class NodeMapRegistrar
    {
        private readonly NodeMapService nodeMaps;

        protected NodeMapRegistrar(IServiceProvider serviceProvider)
        {
            nodeMaps = (NodeMapService)serviceProvider.GetService(typeof(NodeMapService));
        }

        public abstract void Register();

        protected void AddSingleNodeMap(string name, Type nodeType, Type dataType)
        {
            nodeMaps.AddMap(nodeType, dataType);
        }
    }

    /// <summary>
    /// A description read from the resources of resourceClass.
    /// </summary>
    public sealed class SRDescriptionAttribute : DescriptionAttribute
    {
        public SRDescriptionAttribute(string resourceName, Type resourceClass)
            : base(new ResourceManager(resourceClass).GetString(resourceName)) { }
    }

    /// <summary>
    /// A category read from the resources of resourceClass.
    /// </summary>
    public sealed class SRCategoryAttribute : CategoryAttribute
    {
        public SRCategoryAttribute(string resourceName, Type resourceClass)
            : base(new ResourceManager(resourceClass).GetString(resourceName)) { }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Configuration.Design
{
    using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;

    public class SelfNode : ConfigurationNode { }

    public class PropertyNode : ConfigurationNode { }

    public class MethodNode : ConfigurationNode { }

    public class FieldNode : ConfigurationNode { }
}

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Configuration.Design.ValidatorNodes
{
    using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;

    /// <summary>
    /// The node of a validator with a negated flag; it reads nothing of the data itself.
    /// </summary>
    public abstract class ValueValidatorNode : ConfigurationNode
    {
        protected ValueValidatorNode(ValueValidatorData data) { }

        public abstract ValidatorData CreateValidatorData();
    }
}
