/*
 * Attribute form of the person ID validator for methods, properties, fields and parameters. It
 * holds a country code and creates a PersonIDValidator with that code plus the attribute's message
 * template and negation flag.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Pelvirex.ProvidersLibrary;

namespace Pelvirex.ProvidersLibrary
{
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
        AllowMultiple = true,
        Inherited = false)]
    public sealed class PersonIDValidatorAttribute : ValueValidatorAttribute
    {
        int countryCode;
        /// <summary>
        /// With this constructor countryCode stays 0, so values are checked for a trailing "0".
        /// </summary>
        public PersonIDValidatorAttribute() { }
        public PersonIDValidatorAttribute(int country) { this.countryCode = country; }    
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new PersonIDValidator(this.countryCode, this.MessageTemplate, this.Negated);
        }
    }
}
