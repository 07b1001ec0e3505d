/*
 * Lifecycle a command exposes: parse its tokens, check it is ready, execute, cancel, show usage
 * and handle errors, as Command implements it.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.RevitServer.Enterprise.CommandLineFramework
{
    public interface ICommand
    {
        bool ParseArguments(List<string> arguments);

        bool CanExecute();

        void Execute();

        void Cancel();

        void ShowUsage();

        void HandleException(Exception e);
    }
}
