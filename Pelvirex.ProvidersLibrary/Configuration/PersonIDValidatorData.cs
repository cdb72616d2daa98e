/*
 * Configuration element for the person ID validator: it stores an integer CountryCode setting and
 * builds a PersonIDValidator from itself. The validator's constructor reads the country code from
 * this element, along with the message template and negation flag that the base class holds.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Configuration;

namespace Pelvirex.ProvidersLibrary.Configuration
{
    public class PersonIDValidatorData : ValueValidatorData
    {
        private const string CountryCodePropertyName = "CountryCode";
        public PersonIDValidatorData() { }
        public PersonIDValidatorData(string name) : base(name, typeof(PersonIDValidator)){ }
        /// <summary>
        /// The target type is ignored; every validator built here depends only on this element's
        /// settings.
        /// </summary>
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new PersonIDValidator(this);
        }
        [ConfigurationProperty(CountryCodePropertyName)]
        public int CountryCode
        {
            // The cast to int assumes the stored setting is an integer.
            get { return (int)this[CountryCodePropertyName]; }
            set { this[CountryCodePropertyName] = value; }
        }
    }
}
