// The configuration console's part, played by a short example: registers the design-time assembly,
// adds a Person ID validator under a property node, sets its country code from the first argument,
// and reopens the saved data through the node map.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration.Design;
using Pelvirex.ProvidersLibrary.Configuration.Design;

class DesignHost
{
    /// <summary>
    /// args[0] must be present and hold an integer; otherwise the indexing or int.Parse throws
    /// before anything is saved.
    /// </summary>
    static void Main(string[] args)
    {
        CommandService commands = new CommandService();
        NodeMapService nodeMaps = new NodeMapService();
        ServiceContainer services = new ServiceContainer();
        services.AddService(typeof(CommandService), commands);
        services.AddService(typeof(NodeMapService), nodeMaps);
        // The registrars fetch the command and node map services from this container by type, so
        // both are added first.
        new Pelvirex.ProvidersLibrary.Configuration.Design.ConfigurationDesignManager().Register(services);

        ConfigurationApplicationNode application = new ConfigurationApplicationNode();
        PropertyNode property = new PropertyNode();
        property.Rename("PersonID");
        application.AddNode(property);

        Console.WriteLine("Commands on property node " + property.Name + ":");
        foreach (NodeCommand command in commands.GetCommands(property))
            Console.WriteLine("  " + command.Text + " (" + command.LongText + ")");
        // Runs the first command offered on a property node. First throws if none was registered,
        // and the next line expects the command to have added exactly one child.
        commands.GetCommands(property).First().Execute(property);

        PersonIDValidatorNode node = (PersonIDValidatorNode)property.Nodes.Single();
        node.CountryCode = int.Parse(args[0]);
        Print("Added", node);
        // CreateValidatorData turns the node's settings into data, and the node map builds a new
        // node from that data's runtime type. The second listing therefore shows which settings
        // survive the round trip.
        Print("After CreateValidatorData() and the node map", nodeMaps.CreateNode(node.CreateValidatorData()));
    }

    static void Print(string heading, ConfigurationNode node)
    {
        Console.WriteLine(heading + ": " + node.Name);
        foreach (PropertyDescriptor setting in TypeDescriptor.GetProperties(node))
        {
            // Properties without a description report an empty string, so only the described
            // settings are printed.
            if (setting.Description.Length > 0)
                Console.WriteLine("  " + setting.Name + " = " + setting.GetValue(node) + "  [" + setting.Category + "] " + setting.Description);
        }
    }
}
