using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Diagnostics;
using Pelvirex.ProvidersLibrary;

namespace Pelvirex.ValidatorTest
{
    public class Person
    {
        private string personID;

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
            // Three characters sits exactly at the limit of 3 and one over the limit of 2, which
            // is what the asserts below depend on.
            person.PersonID = "123";

            PersonIDValidator personIDValidatorMaxSize3Validator = new PersonIDValidator(3);
            ValidationResults personIDValidatorMaxSize3ValidatorResults = personIDValidatorMaxSize3Validator.Validate(person.PersonID);
            Debug.Assert(personIDValidatorMaxSize3ValidatorResults.IsValid);
            DisplayValidationResults(personIDValidatorMaxSize3ValidatorResults);

            PersonIDValidator personIDValidatorMaxSize2Validator = new PersonIDValidator(2);
            ValidationResults personIDValidatorMaxSize2ValidatorResults = personIDValidatorMaxSize2Validator.Validate(person.PersonID);
            Debug.Assert(!personIDValidatorMaxSize2ValidatorResults.IsValid);
            DisplayValidationResults(personIDValidatorMaxSize2ValidatorResults);

            // With negation, the result flips: "123" has length 3, which the rule accepts, so the
            // inverted rule reports it as invalid.
            PersonIDValidator personIDValidatorMaxSize3InvertValidator = new PersonIDValidator(3, true);
            ValidationResults personIDValidatorMaxSize3InvertValidatorResults = personIDValidatorMaxSize3InvertValidator.Validate(person.PersonID);
            Debug.Assert(!personIDValidatorMaxSize3InvertValidatorResults.IsValid);
            DisplayValidationResults(personIDValidatorMaxSize3InvertValidatorResults);

            // Length 3 exceeds the limit of 2, so the plain rule fails and its inverted form
            // passes.
            PersonIDValidator personIDValidatorMaxSize2InvertValidator = new PersonIDValidator(2, true);
            ValidationResults personIDValidatorMaxSize2InvertValidatorResults = personIDValidatorMaxSize2InvertValidator.Validate(person.PersonID);
            Debug.Assert(personIDValidatorMaxSize2InvertValidatorResults.IsValid);
            DisplayValidationResults(personIDValidatorMaxSize2InvertValidatorResults);

            // Reads the [PersonIDValidator(3)] attribute on PersonID, so "123" should produce no
            // messages here.
            ValidationResults attributesResults = Validation.ValidateFromAttributes(person);
            DisplayValidationResults(attributesResults);

            // Validates the same object against the rule set named "DefaultValidation" in the
            // application configuration; if no rules are configured under that name, no failure is
            // produced.
            ValidationResults defaultValidationConfiguration = Validation.ValidateFromConfiguration(person, "DefaultValidation");
            DisplayValidationResults(defaultValidationConfiguration);


        }

        static private void ValidateCodeUsage(Person p)
        {
        }

        /// <summary>
        /// Prints one line per failure message; valid results print nothing.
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
