// Stand-in for Autodesk.Social.Services.Files.ServiceContracts.Client.Internals.FileDownloadMessageStream,
// the reply of a file download. The replacement server sends the file's bytes in the reply (buffered);
// Stream reads them.
using System;
using System.IO;
using System.Runtime.Serialization;

namespace Autodesk.Social.Services.Files.ServiceContracts.Client.Internals
{
    [DataContract(Namespace = "urn:model-server")]
    public class FileDownloadMessageStream : IDisposable
    {
        private Stream m_stream;

        public FileDownloadMessageStream()
        {
        }

        public FileDownloadMessageStream(byte[] content)
        {
            Content = content;
        }

        [DataMember]
        public byte[] Content { get; set; }

        /// <summary>The file's bytes, or null when the reply carried none.</summary>
        public Stream Stream
        {
            get
            {
                if (m_stream == null && Content != null)
                    m_stream = new MemoryStream(Content, false);
                return m_stream;
            }
        }

        public void Dispose()
        {
            if (m_stream != null)
                m_stream.Dispose();
        }
    }
}
