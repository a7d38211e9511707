using System.Collections.Generic;
using System.Linq;

namespace ELREVIA.OpcUaNodeSetExportWin.Commands
{
    public class ArgumentsDictionary : Dictionary<string, string>
    {
        public const char ARGUMENTS_SEPARATOR = '=';
        public static ArgumentsDictionary CreateFromBatchArguments(string[] arguments)
        {
            ArgumentsDictionary argumentsDictionary = new ArgumentsDictionary();
            foreach (string currentArgument in arguments)
            {
                // Only arguments with the separator after at least one character count; "=x" and
                // arguments without a separator are silently ignored.
                if (currentArgument.IndexOf(ARGUMENTS_SEPARATOR) > 0)
                {
                    // Split cuts at the first separator only, so "a=b=c" keeps "b=c" as the value. A
                    // repeated key makes Add throw.
                    string[] splittedArgument = currentArgument.Split(new[] { ARGUMENTS_SEPARATOR }, 2);
                    argumentsDictionary.Add(splittedArgument[0], splittedArgument[1]);
                }
            }

            return argumentsDictionary;
        }

        /// <summary>
        /// Inverse of CreateFromBatchArguments, also for values with a separator (keys have none); an
        /// empty dictionary yields an empty array.
        /// </summary>
        public string[] ToBatchArguments()
        {
            if (this.Any())
            {
                List<string> batchArguments = new List<string>();
                foreach (KeyValuePair<string, string> entry in this)
                {
                    batchArguments.Add(string.Format("{0}{1}{2}", entry.Key, ARGUMENTS_SEPARATOR, entry.Value));
                }

                return batchArguments.ToArray();
            }

            return new string[0];
        }

        public string GetValueOrDefault(string key, string defaultValue)
        {
            string value;

            if (this.TryGetValue(key, out value)) return value;

            return defaultValue;
        }

    }
}
