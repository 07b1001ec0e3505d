/*
 * Collects family file paths into three outcome lists and writes them out as a plain-text reload
 * report. Callers add paths with AddFile while reloading, then call Save, which overwrites
 * ReloadFamilyResult.txt under the output folder; hasFailure gives the overall result. Any failed
 * or not-found entry makes the report read FAILED. Successes are kept only in memory and never
 * written.
 */
using System;
using System.IO;
using System.Collections.Generic;
using FormItConversionAnalytics;

namespace AXMImporterWrapper
{
    class ResultLog
    {
        public enum ResultLogType { ReloadSuccess, ReloadFailed, FileNotFound }

        private string outputPath;

        private LinkedList<string> reloadSuccessFileList = new LinkedList<string>();
        private LinkedList<string> reloadFailedFileList = new LinkedList<string>();
        private LinkedList<string> notFoundFileList = new LinkedList<string>();

        public ResultLog(string outputPath)
        {
            this.outputPath = outputPath;
        }

        public string getPath()
        {
            // The file name is fixed, so each Save overwrites the previous report in the same
            // folder.
            return Path.Combine(outputPath, "ReloadFamilyResult.txt");
        }
        public bool hasFailure()
        {
            // Successful reloads never affect the outcome: one failed or missing file is enough to
            // fail.
            return reloadFailedFileList.Count > 0 || notFoundFileList.Count > 0;
        }

        public void AddFile(string filePath, ResultLogType type)
        {
            LinkedList<string> list = getList(type);
            // getList returns null for a value outside the enum, and such calls are ignored.
            if (list != null)
            {
                // A path is stored at most once per list, but the same path can sit in several
                // lists, for example both failed and not found.
                if (list.Contains(filePath))
                {
                    return;
                }
                lock (list)
                {
                    list.AddLast(filePath);
                }
            }
        }

        public void Save()
        {
            try
            {
                string path = getPath();
                // Report layout: RESULT, the "Reload family SUCCEEDED" or "FAILED" line, a blank
                // line, then the not-found and failed sections. Each section is written with its
                // header even when it is empty.
                StreamWriter sw = new StreamWriter(path, false /* overwrite */);
                sw.WriteLine("RESULT");
                string testResultKey = "Reload family ";
                sw.WriteLine(testResultKey + getResultString());
                sw.WriteLine();

                writeSection(sw, "The following Revit families could not be located:", notFoundFileList );
                writeSection(sw, "Had problem reloading the following Revit families:", reloadFailedFileList);

                // Analytics events are raised once per kind of problem, not once per file.
                if(reloadFailedFileList.Count > 0)
                    FormItAddInAnalytics.logEvent(FormItAddInAnalytics.EventCategoryTypes.General,
                        FormItAddInAnalytics.EventActionTypes.AddInError,
                        "Single/multiple files failed to convert.");

                if (notFoundFileList.Count > 0)
                    FormItAddInAnalytics.logEvent(FormItAddInAnalytics.EventCategoryTypes.General,
                        FormItAddInAnalytics.EventActionTypes.AddInError,
                        "Single/multiple files not found.");

                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                System.Console.Write(e.ToString());
                FormItAddInAnalytics.logException(e);
            }
        }

        private void writeSection(StreamWriter sw, string sectionHeader, LinkedList<string> fileList )
        {
            sw.WriteLine(sectionHeader);
            foreach( var tempFile in fileList)
            {
                sw.WriteLine(tempFile);
            }
            sw.WriteLine();
        }

        /*If this failed, the test failed*/
        private string getResultString()
        {
            if (hasFailure())
            {
                return "FAILED";
            } else
            {
                return "SUCCEEDED";
            }
        }

        private LinkedList<string> getList(ResultLogType type)
        {
            switch (type)
            {
                case ResultLogType.ReloadSuccess:
                    return reloadSuccessFileList;

                case ResultLogType.ReloadFailed:
                    return reloadFailedFileList;

                case ResultLogType.FileNotFound:
                    return notFoundFileList;

                default:
                    return null;
            }
        }
    }
}
