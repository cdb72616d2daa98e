/*
 * Tests of the person ID validator, run directly, through the attributes on Person, through the
 * "Negated" rule set in configuration, and by starting the example program as a separate process.
 * In each case the validator checks whether the ID ends with the country code and reports a
 * failure when that result equals the negated flag. For example, "123" with country 3 matches, so
 * the check passes when the flag is false and fails when it is true.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Pelvirex.ProvidersLibrary;
using Pelvirex.ValidatorTest;
using Xunit;

namespace Pelvirex.Tests
{
    public class ValidationTests
    {
        [Theory]
        [InlineData(3, null, false, null)]
        [InlineData(2, null, false, "The person ID does not end with the country code.")]
        [InlineData(3, null, true, "The person ID ends with the country code.")]
        [InlineData(2, null, true, null)]
        [InlineData(2, "Wrong country", false, "Wrong country")]
        public void PersonIDValidatorFailsWhenTheMatchEqualsNegated(int country, string template, bool negated, string message)
        {
            ValidationResults results = new PersonIDValidator(country, template, negated).Validate("123");

            // A null message means no failure is expected, so it is compared with an empty
            // sequence. The last case shows that a template that is given replaces the default
            // message.
            Assert.Equal(message == null ? new string[0] : new[] { message }, results.Select(r => r.Message));
        }

        [Fact]
        public void NullPersonIDFailsThePlainRuleAndPassesTheNegatedOne()
        {
            // A null ID counts as not ending with the code: the plain rule fails and the negated
            // rule passes.
            Assert.Equal("The person ID does not end with the country code.", Assert.Single(new PersonIDValidator(3).Validate(null)).Message);
            Assert.True(new PersonIDValidator(3, true).Validate(null).IsValid);
        }

        [Fact]
        public void ValidatesFromTheAttributesOfPerson()
        {
            // "124" does not end with 3, so the country-code-3 validator that the test expects on
            // PersonID must report exactly one failure.
            Person person = new Person { PersonID = "124" };

            ValidationResult result = Assert.Single(Validation.ValidateFromAttributes(person));

            Assert.Equal("PersonID", result.Key);
            Assert.Same(person, result.Target);
            Assert.Equal(3, ((PersonIDValidator)result.Validator).CountryCode);
        }

        [Fact]
        public void ValidatorEntryInConfigurationReachesThePersonIDValidator()
        {
            Person person = new Person { PersonID = "123" };

            // "123" ends with 3, and under the negated rule a match is the failure. The expected
            // message differs from the default negated message in the theory above.
            ValidationResult result = Assert.Single(Validation.ValidateFromConfiguration(person, "Negated"));

            PersonIDValidator validator = (PersonIDValidator)result.Validator;
            Assert.Equal(3, validator.CountryCode);
            Assert.True(validator.Negated);
            Assert.Equal("Ends with 3", result.Message);
            Assert.Equal("PersonID", result.Key);
        }

        [Fact]
        public void ProgramPrintsTheTwoFailures()
        {
            // Runs the built program with dotnet from the test output folder, so its assembly must
            // be copied there.
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "Pelvirex.ValidatorTest.dll")
            {
                WorkingDirectory = System.AppContext.BaseDirectory,
                RedirectStandardOutput = true,
            };
            using (Process program = Process.Start(start))
            {
                // The output is read to the end before WaitForExit, because a full output pipe
                // could otherwise block the child process and the wait would never return.
                string output = program.StandardOutput.ReadToEnd();
                program.WaitForExit();

                Assert.Equal(0, program.ExitCode);
                // Carriage returns are removed so that the comparison also holds with Windows line
                // endings.
                Assert.Equal("The person ID does not end with the country code.\nThe person ID ends with the country code.\n", output.Replace("\r", ""));
            }
        }
    }
}
