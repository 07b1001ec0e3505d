/*
 * Turns a warning code into a display message by a linear search of a fixed table. The logger uses
 * this text when it logs warnings at WARNING level. Warnings carry no category.
 */
using System;

namespace REX.Common {
    public class REXWarnings {
        public enum WarningCode {
            // General
            eUNKNOWN = 0x0000,
            eTREE_ADD_NODE = 0x3E8,
            eLIST_ADD_NODE = 0x3E9,
            eFILE_NOT_FOUND = 0x7D0,
            eENGINE_PRODUCT_NOINFO = 0xBB8
        }

        public struct errMapStr {
            
            public WarningCode ecode;
            public string msg;

            public errMapStr(WarningCode e, string m) {
                ecode = e;
                msg = m;
            }
        }

        /// <summary>
        /// Rows are matched by code value, so their order does not matter.
        /// </summary>
        private static errMapStr[] errMap = new errMapStr[] {
            new errMapStr(WarningCode.eUNKNOWN, "Unknown error"),
            new errMapStr(WarningCode.eTREE_ADD_NODE, "Cannot add item to tree"),
            new errMapStr(WarningCode.eLIST_ADD_NODE, "Cannot add item to list"),
            new errMapStr(WarningCode.eFILE_NOT_FOUND, "File has not been found"),
            new errMapStr(WarningCode.eENGINE_PRODUCT_NOINFO, "No REX product information!")
        };

        /// <summary>
        /// A code missing from the table yields "UNKNOWN". For example, eFILE_NOT_FOUND (0x7D0)
        /// yields "7D0 : File has not been found".
        /// </summary>
        public static string GetMessage(WarningCode e) {
            foreach (errMapStr err in errMap) {
                if (err.ecode == e) {
                    return format(err);
                }
            }
            return "UNKNOWN";
        }

        private static string format(errMapStr err) {
            return String.Format("{0:X} : ", (int)err.ecode) + err.msg;
        }
    }
}
