/*
 * Checks that a string value ends with the configured country code, written out as decimal digits.
 * It can be built in three ways: from configuration data, from the attribute, or directly through
 * the constructors. All of these lead to the three-argument constructor. When a check fails, it
 * logs one result using the message template, or a default template from resources if none was
 * given. Negation reverses which outcome counts as a failure.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pelvirex.ProvidersLibrary.Configuration;
using Pelvirex.ProvidersLibrary.Properties;

namespace Pelvirex.ProvidersLibrary
{
    [ConfigurationElementType(typeof(PersonIDValidatorData))]
    public class PersonIDValidator : ValueValidator
    {
        private int countryCode;
        public int CountryCode
        {
            get { return this.countryCode; }
            set { this.countryCode = value; }
        }
        /// <summary>
        /// Used when the validator comes from a configuration file. It copies the element's country
        /// code, message template and negation flag.
        /// </summary>
        public PersonIDValidator(PersonIDValidatorData configuration) : this(configuration.CountryCode, configuration.MessageTemplate, configuration.Negated) { }
        public PersonIDValidator(int country) : this(country,  null, false) { }
        public PersonIDValidator(int country, bool negated) : this(country, null, negated) { }
        public PersonIDValidator(int country, string messageTemplate) : this(country, messageTemplate, false) { }
        /// <summary>
        /// A null messageTemplate is passed on to the base, which then uses the default template
        /// overrides below.
        /// </summary>
        public PersonIDValidator(int country, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            countryCode = country;
        }
        #region Abstract Overrides

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return Resources.PersonIDValidatorNonNegatedDefaultMessage; }
        }
        protected override string DefaultNegatedMessageTemplate
        {
            get { return Resources.PersonIDValidatorNegatedDefaultMessage; }
        }
        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // The value must be a string; any other type throws on this cast. A null value has no
            // suffix, so it fails the plain rule and passes the negated one.
            string targetobject = (string)objectToValidate;
            // For example, countryCode 45 gives "45", so "AB-1245" matches and "4512" does not. A
            // code of 0 gives "0", and a negative code keeps its minus sign.
            string targetcountry = countryCode.ToString().Trim();
            bool result = targetobject != null && targetobject.EndsWith(targetcountry);
            // A result is logged when the match outcome equals Negated: a failed match under the
            // plain rule, or a successful match when negated.
            if (result == this.Negated)
                this.LogValidationResult(validationResults, this.MessageTemplate, currentTarget, key);
        }
        #endregion
    }
}
