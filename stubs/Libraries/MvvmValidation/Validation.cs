// Stand-in for MvvmValidation: rules per target, all run by ValidateAllAsync off the calling thread
// (callers block on it), each failed rule reported with its target and message.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MvvmValidation
{
    public class RuleResult
    {
        public bool IsValid { get; private set; }
        public string Error { get; private set; }

        public static RuleResult Assert(bool condition, string errorMessage)
        {
            return new RuleResult { IsValid = condition, Error = condition ? null : errorMessage };
        }
    }

    public class ValidationError
    {
        public object Target { get; set; }
        public string ErrorText { get; set; }
    }

    public class ValidationResult
    {
        public List<ValidationError> ErrorList { get; } = new List<ValidationError>();
        public bool IsValid => ErrorList.Count == 0;
    }

    public class ValidationHelper
    {
        private readonly List<KeyValuePair<object, Func<Task<RuleResult>>>> _rules = new List<KeyValuePair<object, Func<Task<RuleResult>>>>();

        public void AddRule(object target, Func<RuleResult> rule)
        {
            _rules.Add(new KeyValuePair<object, Func<Task<RuleResult>>>(target, () => Task.FromResult(rule())));
        }

        public void AddAsyncRule(object target, Func<Task<RuleResult>> rule)
        {
            _rules.Add(new KeyValuePair<object, Func<Task<RuleResult>>>(target, rule));
        }

        public Task<ValidationResult> ValidateAllAsync()
        {
            var rules = _rules.ToList();
            return Task.Run(async () =>
            {
                var result = new ValidationResult();
                foreach (var rule in rules)
                {
                    var ruleResult = await rule.Value().ConfigureAwait(false);
                    if (!ruleResult.IsValid)
                        result.ErrorList.Add(new ValidationError { Target = rule.Key, ErrorText = ruleResult.Error });
                }
                return result;
            });
        }
    }
}
