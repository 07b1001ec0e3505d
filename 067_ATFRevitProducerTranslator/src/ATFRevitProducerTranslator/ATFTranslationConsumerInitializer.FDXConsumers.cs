/*
 * Creates the FDX consumer for a full or an update export, with the log verbosity converted from
 * the export options, and keeps it in the class's consumer field; each method returns true once
 * the consumer is made.
 */
using Autodesk.Revit.DB;

namespace ATFRevitProducerTranslator
{
	internal partial class ATFTranslationConsumerInitializer
	{
		private ATF.IConsumer m_consumer;

		private bool InitializeFDXFullConsumer(FDXBaseExportOptions hFDXBaseExportOptions, ATF.UTF16String fdxFileName)
		{
			// The options are dereferenced here, so they must not be null; the full export passes
			// false where the update passes true.
			m_consumer = new ATF.FDXConsumer(fdxFileName, false, ConsumerSettingsHelpers.ToConsumerLogVerbosity(hFDXBaseExportOptions.LogVerbosity));
			return true;
		}

		private bool InitializeFDXUpdateConsumer(FDXBaseExportOptions hFDXBaseExportOptions, ATF.UTF16String fdxFileName)
		{
			m_consumer = new ATF.FDXConsumer(fdxFileName, true, ConsumerSettingsHelpers.ToConsumerLogVerbosity(hFDXBaseExportOptions.LogVerbosity));
			return true;
		}
	}
}
