/*
 * Entry point: builds a command from the arguments, calls SetCancellability, then ExecuteCommand,
 * and returns 0 on success. Every failure is printed to standard error in red, and its HResult
 * becomes the process exit code.
 */
using System;
using System.ServiceModel;
using ATFRevitBroker.Commands;
using ATFRevitWCFInterface;

namespace ATFRevitBroker
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            try
            {
                var processor = new CommandLineProcessor(args);
                HostCommand hostCommand = processor.Process();
                hostCommand.SetCancellability();
                hostCommand.ExecuteCommand();
            }
            catch (FaultException<RceProcessingFault> fault)
            {
                using (TextColor.Red)
                    Console.Error.WriteLine(fault.Message);
                return fault.HResult;
            }
            catch (FaultException<ExceptionDetail> faultDetail)
            {
                using (TextColor.Red)
                    Console.Error.WriteLine($"{faultDetail.Reason}");
                return faultDetail.HResult;
            }
            catch (CommunicationException e)
            {
                using (TextColor.Red)
                    Console.Error.WriteLine(e.GetType().Name);
                return e.HResult;
            }
            catch (TimeoutException timeout)
            {
                // A fresh TimeoutException supplies the generic default message in place of the
                // caught one's text.
                using (TextColor.Red)
                    Console.Error.WriteLine((new TimeoutException()).Message);
                return timeout.HResult;
            }
            catch (Exception ex)
            {
                using (TextColor.Red)
                {
                    // Exceptions without an inner cause print their HResult in lowercase hex, e.g.
                    // -2147024894 prints as 0x80070002; with an inner cause, only the inner
                    // exception's type name is printed.
                    if (ex.InnerException == null)
                        Console.Error.WriteLine($"0x{ex.HResult:x}: {ex.Message}");
                    else
                        Console.Error.WriteLine(ex.InnerException.GetType().Name);
                }
                return ex.HResult;
            }

            return 0;
        }
    }
}
