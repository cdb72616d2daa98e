/*
 * Runs a console check of PersonIDValidator by giving a Person the ID "123" and validating it four
 * times directly, with country codes 3 and 2, each in plain and negated form. Debug.Assert states
 * the expected outcome of each run. The whole Person is then validated twice more, once through
 * its attributes and once through a named configuration ruleset. Every result set goes to
 * DisplayValidationResults, which prints messages only when validation fails.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Diagnostics;
using Pelvirex.ProvidersLibrary;

namespace Pelvirex.ValidatorTest
{
    public class Person
    {
        private string personID;

        /// <summary>
        /// Validation.ValidateFromAttributes in Main reads this attribute, and its argument 3 is
        /// the same country code given to the first direct validator.
        /// </summary>
        [PersonIDValidator(3)]
        public string PersonID
        {
            get
            {
                return personID;
            }

            set
            {
                personID = value;
            }
        }
    }
    class Program
    {

        static void Main(string[] args)
        {
            Person person = new Person();
            // "123" ends with the country code 3 but not with 2, which is what the asserts below
            // depend on.
            person.PersonID = "123";

            PersonIDValidator personIDValidatorCountryCode3Validator = new PersonIDValidator(3);
            ValidationResults personIDValidatorCountryCode3ValidatorResults = personIDValidatorCountryCode3Validator.Validate(person.PersonID);
            // Debug.Assert is compiled only when DEBUG is defined, so in release builds a wrong
            // outcome raises no alert and shows only as printed messages or their absence.
            Debug.Assert(personIDValidatorCountryCode3ValidatorResults.IsValid);
            DisplayValidationResults(personIDValidatorCountryCode3ValidatorResults);

            PersonIDValidator personIDValidatorCountryCode2Validator = new PersonIDValidator(2);
            ValidationResults personIDValidatorCountryCode2ValidatorResults = personIDValidatorCountryCode2Validator.Validate(person.PersonID);
            Debug.Assert(!personIDValidatorCountryCode2ValidatorResults.IsValid);
            DisplayValidationResults(personIDValidatorCountryCode2ValidatorResults);

            // With negation, the result flips: "123" ends with 3, which the rule accepts, so the
            // inverted rule reports it as invalid.
            PersonIDValidator personIDValidatorCountryCode3InvertValidator = new PersonIDValidator(3, true);
            ValidationResults personIDValidatorCountryCode3InvertValidatorResults = personIDValidatorCountryCode3InvertValidator.Validate(person.PersonID);
            Debug.Assert(!personIDValidatorCountryCode3InvertValidatorResults.IsValid);
            DisplayValidationResults(personIDValidatorCountryCode3InvertValidatorResults);

            // "123" does not end with 2, so the plain rule fails and its inverted form passes.
            PersonIDValidator personIDValidatorCountryCode2InvertValidator = new PersonIDValidator(2, true);
            ValidationResults personIDValidatorCountryCode2InvertValidatorResults = personIDValidatorCountryCode2InvertValidator.Validate(person.PersonID);
            Debug.Assert(personIDValidatorCountryCode2InvertValidatorResults.IsValid);
            DisplayValidationResults(personIDValidatorCountryCode2InvertValidatorResults);

            // This call and the next take the whole Person rather than the bare ID string, so
            // their rules come from metadata and not from the validators built above.
            ValidationResults attributesResults = Validation.ValidateFromAttributes(person);
            DisplayValidationResults(attributesResults);

            // The rules here are looked up under the ruleset name "DefaultValidation" in the
            // application's configuration, so what prints depends on that configuration rather
            // than on this code.
            ValidationResults defaultValidationConfiguration = Validation.ValidateFromConfiguration(person, "DefaultValidation");
            DisplayValidationResults(defaultValidationConfiguration);


        }

        static private void ValidateCodeUsage(Person p)
        {
        }

        /// <summary>
        /// Each failed ValidationResult prints its message on its own line, and a valid set prints
        /// nothing at all.
        /// </summary>
        static private void DisplayValidationResults(ValidationResults results)
        {
            if (!results.IsValid)
            {
                foreach (ValidationResult result in results)
                {
                    Console.WriteLine(result.Message);
                }

            }

        }
    }
}
