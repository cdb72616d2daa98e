using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration.Design;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration.Design.ValidatorNodes;
using Pelvirex.ProvidersLibrary.Configuration.Design.Properties;
using System.Diagnostics.CodeAnalysis;

namespace Pelvirex.ProvidersLibrary.Configuration.Design
{
    /// <summary>
    /// Represents a design time Person ID Validator.
    /// </summary>
    public class PersonIDValidatorNode : ValueValidatorNode
    {
        /// <summary>
        /// These fields hold the node's own copy of the settings. They are copied from the data in
        /// the constructor and written back in CreateValidatorData, so changes made in the editor
        /// stay on the node until it is saved.
        /// </summary>
        int countryCode;

        bool negated;

        string messageTemplate;

        string messageTemplateResourceName;

        string messageTemplateResourceTypeName;

        string tag;
        
        /// <summary>
        /// Initialize a new instance of the <see cref="PersonIDValidatorNode"/> class.
        /// </summary>
        public PersonIDValidatorNode() : this(new PersonIDValidatorData(Resources.PersonIDValidatorNodeName)) { }

        /// <summary>
        /// Initialize a new instance of the <see cref="PersonIDValidatorNode"/> class with a
        /// <see cref="PersonIDValidatorData"/>.
        /// </summary>
        /// <param name="data">The configuration data to store in this node.</param>
        public PersonIDValidatorNode(PersonIDValidatorData data)
            : base(data)
        {
            // This check runs only after base(data) has already received the argument. It throws
            // before any member of data is read here.
            if (null == data) throw new ArgumentNullException("data");

            // The node takes the name stored in the configuration data, so a saved validator keeps
            // its name when the file is read again. When the default constructor is used, the name
            // is the resource PersonIDValidatorNodeName.
            Rename(data.Name);

            countryCode = data.CountryCode;

            negated = data.Negated;
    
            messageTemplate = data.MessageTemplate;

            messageTemplateResourceName = data.MessageTemplateResourceName;

            messageTemplateResourceTypeName = data.MessageTemplateResourceTypeName;

            tag = data.Tag;
        }
        
        /// <summary>
        /// Creates a <see cref="PersonIDValidatorData"/> object from the child configuration
        /// data contained in this node.
        /// </summary>
        /// <returns>A filled in <see cref="PersonIDValidatorData"/> object.</returns>
        public override ValidatorData CreateValidatorData()
        {
            // Builds a new data object from the node's current name and fields instead of reusing
            // the object passed to the constructor. Any setting added to the node must be copied
            // both here and in the constructor, or it will not survive a round trip.
            PersonIDValidatorData data = new PersonIDValidatorData(this.Name);
            data.CountryCode = countryCode;
            data.Negated = negated;
            data.MessageTemplate = messageTemplate;
            data.MessageTemplateResourceName = messageTemplateResourceName;
            data.MessageTemplateResourceTypeName = messageTemplateResourceTypeName;
            data.Tag = tag;
            return data;
        }

        /// <summary>
        /// Releases unmanaged and managed resources held onto by this object.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "disposing", Justification = "Dispose paradigm requires this parameter be included in the signature.")]
        protected override void Dispose(bool disposing)
        {
            // This node holds nothing of its own to release; disposal is handed to the base class.
            if (disposing)
            {
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Get/Set the country code
        /// </summary>
        [SRDescription("CountryCodeDescription", typeof(Resources))]
        [SRCategory("CategoryGeneral", typeof(Resources))]
        public int CountryCode
        {
            get { return countryCode; }
            // No range check is made here, so any int, including zero or a negative number, is
            // stored and written to configuration unchanged.
            set { countryCode = value; }
        }

        /// <summary>
        /// Get/Set the tells whether the validator is negated or not
        /// </summary>
        [SRCategory("CategoryGeneral", typeof(Resources))]
        [SRDescription("NegatedDescription", typeof(Resources))]
        public bool Negated
        {
            get { return negated; }
            // When true, the result of the validator is inverted.
            set { negated = value; }
        }

        /// <summary>
        /// Get/Set the full message template.
        /// </summary>
        [SRDescription("MessageTemplateDescription", typeof(Resources))]
        [SRCategory("CategoryGeneral", typeof(Resources))]
        public string MessageTemplate
        {
            get { return messageTemplate; }
            // Null and empty strings are stored as given and are copied as they stand into the
            // data object.
            set { messageTemplate = value; }
        }

        /// <summary>
        /// Get/Set the resource name for the message used when validation fails.
        /// </summary>
        [SRCategory("CategoryGeneral", typeof(Resources))]
        [SRDescription("MessageTemplateResourceNameDescription", typeof(Resources))]
        public string MessageTemplateResourceName
        {
            get { return messageTemplateResourceName; }
            set { messageTemplateResourceName = value; }
        }

        /// <summary>
        /// Get/Set the resource type of the messages for gathering the messages.
        /// </summary>
        [SRCategory("CategoryGeneral", typeof(Resources))]
        [SRDescription("MessageTemplateResourceTypeNameDescription", typeof(Resources))]
        public string MessageTemplateResourceTypeName
        {
            get { return messageTemplateResourceTypeName; }
            set { messageTemplateResourceTypeName = value; }
        }

        /// <summary>
        /// Get/Set the tag for this validation.
        /// </summary>
        [SRCategory("CategoryGeneral", typeof(Resources))]
        [SRDescription("TagDescription", typeof(Resources))]
        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }
    }
}
