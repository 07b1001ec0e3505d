/*
 * Turns an error code into a log-ready message and a log category by looking it up in a fixed
 * table. GetMessage and GetCategory scan the same static array, so a code's text and its category
 * always come from the same entry. The logger calls both when it logs an error code: the message
 * becomes the log text and the category is attached to the event-log entry. Codes missing from the
 * table get the text "UNKNOWN" and the NORMAL category.
 */
using System;

namespace REX.Common {
    public class REXErrors {
        /// <summary>
        /// The codes fall into groups by thousands in decimal (0x3E8 = 1000, 0x5DC = 1500, 0x7D0 =
        /// 2000, 0xBB8 = 3000), and the hex value is what appears at the start of each formatted
        /// message.
        /// </summary>
        public enum ErrorCode {
            eUNKNOWN = 0x0000,
            eIO_EXCEPTION = 0x0001,
            eMANAGER_NOT_FOUND = 0x3E8,
            eMANAGER_EXECUTE_FAIL = 0x3E9,
            eXML_PARSER_FATAL = 0x5DC,
            eENGINE_CREATE_ASSEMBLY = 0x7D0,
            eENGINE_APP_INTERFACE = 0x7D1,
            eENGINE_LOAD_ENGINE = 0x7D2,
            eENGINE_LOAD_PREFERENCES = 0x7D3,
            eENGINE_LOAD_SYSTEM = 0x7D4,
            eENGINE_REG = 0x7D5,
            eENGINE_REG_LANGUAGE = 0x7D6,
            eENGINE_LOAD_PRODUCT = 0x7D7,
            eENGINE_BAD_ENV = 0x7D8,
            ePREFS_LOAD_UNITS = 0x7E4,
            ePREFS_NO_INT_UNITS = 0x7E5,
            eSERVICE_START_FAIL = 0xBB8,
            eSERVICE_STOP_FAIL = 0xBB9,
        }

        /// <summary>
        /// One table row: a code, its fixed English text and the category the logger attaches to
        /// it.
        /// </summary>
        private struct errMapStr {

            public ErrorCode ecode;
            public string msg;
            public REXLogger.LogCategory mode;

            /// <summary>
            /// Rows built with this constructor get the NORMAL category.
            /// </summary>
            public errMapStr(ErrorCode e, string m) {
                ecode = e;
                msg = m;
                mode = REXLogger.LogCategory.NORMAL;
            }

            public errMapStr(ErrorCode e, string m, REXLogger.LogCategory _mode) {
                ecode = e;
                msg = m;
                mode = _mode;
            }
        }

        /// <summary>
        /// Lookups match on the code value, so the order of rows does not matter. If a code
        /// appeared twice, the first row would win.
        /// </summary>
        private static errMapStr[] errMap = new errMapStr[] {
            new errMapStr(ErrorCode.eUNKNOWN, "Unknown error"),
            new errMapStr(ErrorCode.eIO_EXCEPTION, "Input/Output error"),
            new errMapStr(ErrorCode.eMANAGER_NOT_FOUND, "Revit Extensions manager binary has not been found"),
            new errMapStr(ErrorCode.eMANAGER_EXECUTE_FAIL, "Manager could not execute extension"),
            new errMapStr(ErrorCode.eXML_PARSER_FATAL, "XML Parser fatal error"),
            new errMapStr(ErrorCode.eENGINE_CREATE_ASSEMBLY, "Error create extension assembly class! (REXApplicationCaller.CreateAssemblyClass)", REXLogger.LogCategory.CRITICAL),
            new errMapStr(ErrorCode.eENGINE_APP_INTERFACE, "Extension assembly class does not implement IREXApplication! (REXApplicationCaller.LoadExtension)", REXLogger.LogCategory.CRITICAL),
            new errMapStr(ErrorCode.eENGINE_LOAD_ENGINE, "Error load engine! (REXEnvironment.LoadEngine)", REXLogger.LogCategory.CRITICAL),
            new errMapStr(ErrorCode.eENGINE_LOAD_PREFERENCES, "Error load preferences component! (REXEnvironment.LoadEngine)", REXLogger.LogCategory.CRITICAL),
            new errMapStr(ErrorCode.eENGINE_LOAD_SYSTEM, "Error load system component! (REXEnvironment.LoadEngine)", REXLogger.LogCategory.CRITICAL),
            new errMapStr(ErrorCode.eENGINE_LOAD_PRODUCT, "Error load product component! (REXEnvironment.LoadProduct)"),
            new errMapStr(ErrorCode.eENGINE_REG, "No engine registry key! (REXEnvironment.GetEngineKey)", REXLogger.LogCategory.CRITICAL),
            new errMapStr(ErrorCode.eENGINE_REG_LANGUAGE, "No language registry value! (REXEnvironment.GetLanguage)"),
            new errMapStr(ErrorCode.eENGINE_BAD_ENV, "Access error on REXEnvironment!", REXLogger.LogCategory.CRITICAL),
            new errMapStr(ErrorCode.ePREFS_LOAD_UNITS, "Error loading units! (REXUnitEngine.LoadUnits)", REXLogger.LogCategory.CRITICAL),
            new errMapStr(ErrorCode.ePREFS_NO_INT_UNITS, "Error loading interface units! REXUnitEngine.GetEngine", REXLogger.LogCategory.CRITICAL),
            new errMapStr(ErrorCode.eSERVICE_START_FAIL, "Could not launch REX Service"),
            new errMapStr(ErrorCode.eSERVICE_STOP_FAIL, "Could not stop REX Service")
        };

        /// <summary>
        /// A linear search over the table. For example, eMANAGER_NOT_FOUND (0x3E8) yields "3E8 :
        /// Revit Extensions manager binary has not been found".
        /// </summary>
        public static string GetMessage(ErrorCode e) {
            foreach (errMapStr err in errMap) {
                if (err.ecode == e) {
                    return format(err);
                }
            }
            return "UNKNOWN";
        }

        /// <summary>
        /// Uses the same search as GetMessage. For example, eENGINE_REG returns CRITICAL and
        /// eENGINE_LOAD_PRODUCT returns NORMAL.
        /// </summary>
        public static REXLogger.LogCategory GetCategory(ErrorCode e) {
            foreach (errMapStr err in errMap) {
                if (err.ecode == e) {
                    return err.mode;
                }
            }
            return REXLogger.LogCategory.NORMAL;
        }

        private static string format(errMapStr err) {
            // "{0:X}" prints the code in upper-case hex with no "0x" prefix and no padding, so
            // eUNKNOWN becomes "0 : Unknown error".
            return String.Format("{0:X} : ", (int)err.ecode) + err.msg;
        }
    }
}
