using Newtonsoft.Json;
using System.IO;
using Autodesk.ExtractorUtility;


namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// Print information to json file
    /// </summary>
    public class PrintInfoToJsonFile
    {
        /// <summary>
        /// Print information into a json file
        /// </summary>
        /// <param name="obj">object contains information</param>
        /// <param name="fileName">file to print information</param>
        public static void Print(object obj, string fileName)
        {
            // fileName is taken relative to DEFAULT_LOG_PATH; Path.Combine uses an absolute
            // fileName as is. An existing file is overwritten with one JSON line.
            string path = Path.Combine(ConvertionOptions.DEFAULT_LOG_PATH, fileName);
            using (StreamWriter file = new StreamWriter(path))
            {
                // serialize JSON and write it to the file
                string json = JsonConvert.SerializeObject(obj);
                file.WriteLine(json);
            }
        }
    }
}
