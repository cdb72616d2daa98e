/*
 * Tests of the design-time registration. Each test gets a new command service and node map
 * service, and the constructor registers the design manager with them, so the commands and maps
 * that a test uses come only from that registration. The tests run the add command on a property
 * node, round-trip validator data through the node map and CreateValidatorData, check that the
 * node constructor refuses null, and check that the CountryCode description and category are read
 * from resources.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration.Design;
using Pelvirex.ProvidersLibrary.Configuration;
using Pelvirex.ProvidersLibrary.Configuration.Design;
using Xunit;

namespace Pelvirex.Tests
{
    public class DesignTests
    {
        /// <summary>
        /// xUnit creates a new instance of the test class for every test, so these services never
        /// carry commands or maps from one test into another.
        /// </summary>
        private readonly CommandService commands = new CommandService();
        private readonly NodeMapService nodeMaps = new NodeMapService();

        public DesignTests()
        {
            ServiceContainer services = new ServiceContainer();
            services.AddService(typeof(CommandService), commands);
            services.AddService(typeof(NodeMapService), nodeMaps);
            // The registrars fetch both services from the container by type, so both must be added
            // before Register runs.
            new Pelvirex.ProvidersLibrary.Configuration.Design.ConfigurationDesignManager().Register(services);
        }

        [Fact]
        public void AddCommandIsRegisteredForEachParentKindAndAddsTheNode()
        {
            // Assert.Single fails on zero or on several commands, so each of these three node
            // kinds must get exactly one command with this text.
            foreach (ConfigurationNode parent in new ConfigurationNode[] { new SelfNode(), new MethodNode(), new FieldNode() })
                Assert.Equal("Validator based on status code returned", Assert.Single(commands.GetCommands(parent)).Text);
            PropertyNode property = new PropertyNode();

            // Running the only command on a property node should add a single validator child,
            // which the next assertion reads back.
            Assert.Single(commands.GetCommands(property)).Execute(property);

            Assert.Equal("Person ID Validator", Assert.IsType<PersonIDValidatorNode>(Assert.Single(property.Nodes)).Name);
        }

        [Fact]
        public void NodeMapAndCreateValidatorDataRoundTripTheSettings()
        {
            // Every setting gets a value other than its default, so a setting dropped anywhere in
            // the round trip shows up as a mismatch.
            PersonIDValidatorData data = new PersonIDValidatorData("Spanish ID")
            {
                CountryCode = 34, Negated = true, MessageTemplate = "template",
                MessageTemplateResourceName = "resource", MessageTemplateResourceTypeName = "resource type", Tag = "tag",
            };

            PersonIDValidatorNode node = Assert.IsType<PersonIDValidatorNode>(nodeMaps.CreateNode(data));
            PersonIDValidatorData copy = Assert.IsType<PersonIDValidatorData>(node.CreateValidatorData());

            // Compared as arrays element by element, so a failure points to the setting at that
            // position.
            Assert.Equal(
                new object[] { "Spanish ID", 34, true, "template", "resource", "resource type", "tag" },
                new object[] { copy.Name, copy.CountryCode, copy.Negated, copy.MessageTemplate, copy.MessageTemplateResourceName, copy.MessageTemplateResourceTypeName, copy.Tag });
        }

        [Fact]
        public void NullDataIsRefused()
        {
            Assert.Throws<ArgumentNullException>(() => new PersonIDValidatorNode(null));
        }

        [Fact]
        public void DescriptionAndCategoryComeFromTheResources()
        {
            // TypeDescriptor reads the attributes on the CountryCode property, where the
            // description and category come from resource lookups rather than from literal text.
            PropertyDescriptor countryCode = TypeDescriptor.GetProperties(typeof(PersonIDValidatorNode))["CountryCode"];

            Assert.Equal("Specifies the country code for the validator", countryCode.Description);
            Assert.Equal("General", countryCode.Category);
        }
    }
}
