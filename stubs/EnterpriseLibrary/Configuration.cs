// Stand-in for Enterprise Library's configuration types, which no registry serves: the validator
// data elements and the handler of the "validation" section, read with System.Configuration.
using System;
using System.Configuration;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Names the configuration data class that a configured validator class is read into.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Configuration
{
    /// <summary>
    /// Hands the "validation" section on as its XML, for Validation.ValidateFromConfiguration.
    /// </summary>
    public class ValidationSettings : IConfigurationSectionHandler
    {
        /// <summary>
        /// Returns the raw section XML unparsed; in Enterprise Library, ValidationSettings is
        /// instead a configuration section class that reads its rule sets into typed elements.
        /// </summary>
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }

    public abstract class ValidatorData : ConfigurationElement
    {
        protected ValidatorData() { }

        protected ValidatorData(string name, Type validatorType)
        {
            Name = name;
            TypeName = validatorType.AssemblyQualifiedName;
        }

        [ConfigurationProperty("name")]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("type")]
        public string TypeName
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("messageTemplate")]
        public string MessageTemplate
        {
            get { return (string)this["messageTemplate"]; }
            set { this["messageTemplate"] = value; }
        }

        [ConfigurationProperty("messageTemplateResourceName")]
        public string MessageTemplateResourceName
        {
            get { return (string)this["messageTemplateResourceName"]; }
            set { this["messageTemplateResourceName"] = value; }
        }

        [ConfigurationProperty("messageTemplateResourceType")]
        public string MessageTemplateResourceTypeName
        {
            get { return (string)this["messageTemplateResourceType"]; }
            set { this["messageTemplateResourceType"] = value; }
        }

        [ConfigurationProperty("tag")]
        public string Tag
        {
            get { return (string)this["tag"]; }
            set { this["tag"] = value; }
        }

        protected abstract Validator DoCreateValidator(Type targetType);

        internal Validator CreateValidator(Type targetType)
        {
            return DoCreateValidator(targetType);
        }

        internal void Read(XmlReader reader)
        {
            reader.MoveToContent();
            DeserializeElement(reader, false);
        }
    }

    public abstract class ValueValidatorData : ValidatorData
    {
        protected ValueValidatorData() { }

        protected ValueValidatorData(string name, Type validatorType) : base(name, validatorType) { }

        [ConfigurationProperty("negated")]
        public bool Negated
        {
            get { return (bool)this["negated"]; }
            set { this["negated"] = value; }
        }
    }
}
