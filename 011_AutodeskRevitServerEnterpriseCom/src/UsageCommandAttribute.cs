/*
 * The built-in usage command, registered under the LocalStrings.ArgumentUsage name and also
 * returned as the fallback by ParseCommand. It prints its Usage text, or nothing when that text is
 * null or empty.
 */
using System;
using Autodesk.RevitServer.Enterprise.CommandLineFramework.Resources;

namespace Autodesk.RevitServer.Enterprise.CommandLineFramework
{
    public class UsageCommandAttribute : CommandAttribute
    {
        public UsageCommandAttribute()
            : base(LocalStrings.ArgumentUsage)
        { }
    }

    [UsageCommand]
    public class CommandUsage : Command
    {
        public string Usage
        {
            get;
            set;
        }

        protected override void ExecuteCommand()
        {
            if (string.IsNullOrEmpty(Usage))
            {
                return;
            }

            Console.WriteLine(Usage);
        }
    }
}
