/*
 * Posts an unhandled exception report to ReportUrl as a form-encoded body. The body combines an
 * email value, a user comment and the exception details. Send reports whether the body was written
 * to the request stream, and any failure leaves it false instead of throwing.
 */
using System.Net;

namespace REX.UI
{
    public class REXUnhandledExceptionEngine
    {
        /// <summary>
        /// False after any failure and true only after the full body has been written; the server's
        /// response is not read.
        /// </summary>
        public bool Send { get; set; }

        /// <summary>Where reports go: the appSettings value REXExceptionReportUrl, else the reports server.</summary>
        public string ReportUrl { get; set; } = System.Configuration.ConfigurationManager.AppSettings["REXExceptionReportUrl"] ?? "http://reports.example/rex_exceptions/rex.php";

        public void SendToServer(string inputDetails, string inputComment, string mail)
        {
            // The flag is reset first, so an exception thrown anywhere below leaves it false.
            Send = false;

            try
            {
                var encoder = new System.Text.ASCIIEncoding();
                // Replacing each ampersand with a space keeps the text from starting a new form
                // field; the text is then percent-escaped.
                string escapedDetails = System.Uri.EscapeUriString(inputDetails.Replace("&", " "));
                string escapedComment = System.Uri.EscapeUriString(inputComment.Replace("&", " "));

                // The form has two fields: function, set to bug, and body, which holds the email,
                // a blank line, the comment, two blank lines and the details.
                string temp = string.Format("function=bug&body={0}", "EMAIL:\n" + mail + "\n\nDETAILS:\n" + escapedComment + "\n\n\n" + escapedDetails);

                var postData = encoder.GetBytes(temp);

                var webRequest = WebRequest.Create(ReportUrl) as HttpWebRequest;

                if (webRequest != null)
                {
                    webRequest.Method = "POST";
                    webRequest.ContentType = "application/x-www-form-urlencoded";
                    // The declared length must match the bytes written below, or the request
                    // fails.
                    webRequest.ContentLength = postData.Length;
                    var sRequestStream = webRequest.GetRequestStream();

                    if (sRequestStream != null)
                    {
                        sRequestStream.Write(postData, 0, postData.Length);
                        sRequestStream.Close();

                        // Set only after the write and close complete without throwing.
                        Send = true;
                    }
                }
            }
            catch
            { }
        }
    }
}
