/*
 * Base for the model-creating commands. Its attributes declare the model path, destination,
 * accelerator, server and overwrite arguments. Each property looks up its attribute through
 * Argument and reads the parsed value through ArgumentValue<string>. CanExecute needs the base
 * checks to pass and a non-null ModelPath. The default ExecuteCommand only prints the argument
 * state, reads the properties and waits for a key; CommandCreateLocalRvt overrides it with the
 * real work.
 */
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    [ModelPathArgument]
    [DestinationArgument]
    [AcceleratorArgument]
    [ServerArgument]
    [OverwriteArgument]
    public abstract class CommandCreateRvt : ToolCommandBase
    {
        //
        //  Mandatory Arguments
        //

        public string ModelPath
        {
            get 
            {   
                // Argument returns this command's attribute for the given argument type, and
                // ArgumentValue<string> extracts the string value from it.
                ArgumentAttribute argAttrib = Argument(typeof (ModelPathArgumentAttribute));
                ArgumentValue<string> value = new ArgumentValue<string>(argAttrib);
                return value.Value;
            }
        }


        //
        //  Optional Arguments
        //

        public string Destination
        {
            get
            {
                ArgumentAttribute argAttrib = Argument(typeof (DestinationArgumentAttribute));
                ArgumentValue<string> value = new ArgumentValue<string>(argAttrib);
                return value.Value;
            }
        }

        public string Accelerator
        {
            get
            {
                ArgumentAttribute argAttrib = Argument(typeof(AcceleratorArgumentAttribute));
                ArgumentValue<string> value = new ArgumentValue<string>(argAttrib);
                return value.Value;
            }
        }

        public string Host
        {
            get
            {
                ArgumentAttribute argAttrib = Argument(typeof(ServerArgumentAttribute));
                ArgumentValue<string> value = new ArgumentValue<string>(argAttrib);
                return value.Value;
            }
        }

        public bool Overwrite
        {
            get
            {
                // Overwrite carries no value: it is true exactly when Argument returns a non-null
                // attribute for the option.
                ArgumentAttribute argAttrib = Argument(typeof (OverwriteArgumentAttribute));
                return argAttrib != null;
            }
        }


        //
        //  Methods
        //

        public override bool CanExecute()
        {
            if (!base.CanExecute())
            {
                return false;
            }

            // ModelPath is the one mandatory argument, so the command will not run without it even
            // when the base checks pass.
            if (ModelPath == null)
            {
                return false;
            }

            return true;
        }


        protected override void ExecuteCommand()
        {
            PrintArgumentState();

            // Reads every argument property, Language included, and discards the results.
            var dontcare1 = ModelPath;
            var dontcare2 = Destination;
            var dontcare3 = Accelerator;
            var dontcare4 = Host;
            var dontcare5 = Language;
            var dontcare6 = Overwrite;

            // Waits for a key press before returning.
            System.Console.ReadKey();
        }


        /// <summary>
        /// Protected, so only subclasses such as CommandCreateLocalRvt and CommandCreateCentralRvt
        /// can be created.
        /// </summary>
        protected CommandCreateRvt()
        {
        }
    }
}
