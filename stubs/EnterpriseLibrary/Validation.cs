// Stand-in for Enterprise Library's Validation Application Block, which no registry serves: the
// validator base class, its results, and validation from attributes and from configuration.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public abstract class Validator
    {
        private string messageTemplate;

        protected Validator(string messageTemplate)
        {
            this.messageTemplate = messageTemplate;
        }

        /// <summary>
        /// The given template, or the default one when none was given.
        /// </summary>
        public string MessageTemplate
        {
            get { return string.IsNullOrEmpty(messageTemplate) ? DefaultMessageTemplate : messageTemplate; }
        }

        protected abstract string DefaultMessageTemplate { get; }

        public ValidationResults Validate(object target)
        {
            ValidationResults results = new ValidationResults();
            DoValidate(target, target, null, results);
            return results;
        }

        protected internal abstract void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults);

        protected void LogValidationResult(ValidationResults validationResults, string message, object target, string key)
        {
            validationResults.AddResult(new ValidationResult(message, target, key, this));
        }
    }

    public class ValidationResult
    {
        public ValidationResult(string message, object target, string key, Validator validator)
        {
            Message = message;
            Target = target;
            Key = key;
            Validator = validator;
        }

        public string Message { get; private set; }
        public object Target { get; private set; }
        public string Key { get; private set; }
        public Validator Validator { get; private set; }
    }

    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> results = new List<ValidationResult>();

        public bool IsValid
        {
            get { return results.Count == 0; }
        }

        internal void AddResult(ValidationResult result)
        {
            results.Add(result);
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class Validation
    {
        /// <summary>
        /// Checks each public property, field and parameterless method of the target with the
        /// validators that its ValueValidatorAttributes create.
        /// </summary>
        public static ValidationResults ValidateFromAttributes(object target)
        {
            ValidationResults results = new ValidationResults();
            // Only ValueValidatorAttribute on members is looked at, and parameterless void methods
            // count too. Enterprise Library takes any ValidatorAttribute, also ones on the class,
            // and only methods that return a value.
            foreach (MemberInfo member in target.GetType().GetMembers().Where(IsValidated))
            {
                foreach (ValueValidatorAttribute attribute in member.GetCustomAttributes<ValueValidatorAttribute>())
                    Check(attribute.CreateValidator(TypeOf(member)), target, member, results);
            }
            return results;
        }

        /// <summary>
        /// Checks the target with the named rule sets of its type in the "validation" section of
        /// the application configuration; without a section, type or rule set it is valid.
        /// </summary>
        public static ValidationResults ValidateFromConfiguration(object target, params string[] ruleSets)
        {
            ValidationResults results = new ValidationResults();
            XmlNode section = ConfigurationManager.GetSection("validation") as XmlNode;
            if (section == null)
                return results;
            Type type = target.GetType();
            foreach (XmlElement ruleSet in section.SelectNodes("type/ruleset"))
            {
                // With no rule-set names, nothing matches here and the target is reported valid,
                // whereas Enterprise Library falls back to the type's default rule set.
                if (((XmlElement)ruleSet.ParentNode).GetAttribute("name") != type.FullName || !ruleSets.Contains(ruleSet.GetAttribute("name")))
                    continue;
                foreach (XmlElement entry in ruleSet.SelectNodes("validator"))
                    CreateValidator(entry, type).DoValidate(target, target, null, results);
                foreach (XmlElement memberEntry in ruleSet.SelectNodes("properties/property|fields/field|methods/method"))
                {
                    MemberInfo member = type.GetMember(memberEntry.GetAttribute("name")).First(IsValidated);
                    foreach (XmlElement entry in memberEntry.SelectNodes("validator"))
                        Check(CreateValidator(entry, TypeOf(member)), target, member, results);
                }
            }
            return results;
        }

        /// <summary>
        /// Reads a validator entry into the configuration data class that its validator type
        /// names, and lets that data build the validator.
        /// </summary>
        private static Validator CreateValidator(XmlElement entry, Type targetType)
        {
            Type validatorType = Type.GetType(entry.GetAttribute("type"), true);
            Type dataType = validatorType.GetCustomAttribute<ConfigurationElementTypeAttribute>().ConfigurationType;
            ValidatorData data = (ValidatorData)Activator.CreateInstance(dataType);
            data.Read(new XmlNodeReader(entry));
            return data.CreateValidator(targetType);
        }

        private static bool IsValidated(MemberInfo member)
        {
            MethodInfo method = member as MethodInfo;
            return member is PropertyInfo || member is FieldInfo || (method != null && method.GetParameters().Length == 0);
        }

        private static Type TypeOf(MemberInfo member)
        {
            PropertyInfo property = member as PropertyInfo;
            FieldInfo field = member as FieldInfo;
            return property != null ? property.PropertyType : field != null ? field.FieldType : ((MethodInfo)member).ReturnType;
        }

        private static void Check(Validator validator, object target, MemberInfo member, ValidationResults results)
        {
            PropertyInfo property = member as PropertyInfo;
            FieldInfo field = member as FieldInfo;
            object value = property != null ? property.GetValue(target) : field != null ? field.GetValue(target) : ((MethodInfo)member).Invoke(target, null);
            validator.DoValidate(value, target, member.Name, results);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    public abstract class ValueValidator : Validator
    {
        private readonly bool negated;

        /// <summary>
        /// The tag argument is dropped; Enterprise Library's ValueValidator passes it to the
        /// Validator base, which keeps it as the validator's Tag.
        /// </summary>
        protected ValueValidator(string messageTemplate, string tag, bool negated)
            : base(messageTemplate)
        {
            this.negated = negated;
        }

        public bool Negated
        {
            get { return negated; }
        }

        protected override string DefaultMessageTemplate
        {
            get { return negated ? DefaultNegatedMessageTemplate : DefaultNonNegatedMessageTemplate; }
        }

        protected abstract string DefaultNonNegatedMessageTemplate { get; }

        protected abstract string DefaultNegatedMessageTemplate { get; }
    }

    public abstract class ValueValidatorAttribute : Attribute
    {
        public string MessageTemplate { get; set; }

        public bool Negated { get; set; }

        protected abstract Validator DoCreateValidator(Type targetType);

        internal Validator CreateValidator(Type targetType)
        {
            return DoCreateValidator(targetType);
        }
    }
}
