/*
 * Maps warning codes to message text through a static lookup table. GetMessage scans the table in
 * order and returns the first entry with a matching code, with the code in hexadecimal put in
 * front of the text.
 */
namespace REX.Common
{
    public class REXWarnings
    {
        public enum WarningCode
        {
            eUNKNOWN = 0x0,
            eTREE_ADD_NODE = 1000,
            eLIST_ADD_NODE = 1001,
            eFILE_NOT_FOUND = 2000,
            eENGINE_PRODUCT_NOINFO = 3000
        };


        public struct errMapStr
        {
            public WarningCode ecode;
            public string msg;
            public errMapStr(WarningCode e, string m)
            {
                ecode = e; msg = m;
            }
        }

        private static errMapStr[] errMap = {
             new errMapStr(WarningCode.eUNKNOWN, "Unknown error")
            ,new errMapStr(WarningCode.eTREE_ADD_NODE, "Cannot add item to tree")
            ,new errMapStr(WarningCode.eLIST_ADD_NODE, "Cannot add item to list")
            ,new errMapStr(WarningCode.eFILE_NOT_FOUND, "File has not been found")
            ,new errMapStr(WarningCode.eENGINE_PRODUCT_NOINFO, "No REX product information!")         
        };


        public static string GetMessage(WarningCode e)
        {
            foreach (errMapStr m in errMap)
            {
                if (m.ecode == e)
                    return format(m);
            }
            // A code missing from the table returns the bare "UNKNOWN", with no code in front,
            // unlike eUNKNOWN, which gives "0 : Unknown error".
            return "UNKNOWN";
        }


        private static string format(errMapStr err)
        {
            // eFILE_NOT_FOUND (2000) formats as "7D0 : File has not been found".
            return string.Format("{0:X} : ", (int)err.ecode) + err.msg;
        }

    }
}
