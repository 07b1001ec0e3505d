/*
 * Picks the incremental-update or full FDX consumer setup from the export options and hands out
 * the stored consumer afterwards.
 */
using Autodesk.Revit.DB;

namespace ATFRevitProducerTranslator
{
	internal partial class ATFTranslationConsumerInitializer
	{
		internal bool InitializeFDX(FDXBaseExportOptions hFDXBaseExportOptions, ATF.UTF16String fdxFileName)
		{
			// Null options report failure before either initializer runs.
			if (null == hFDXBaseExportOptions)
			{
				return false;
			}

			if (hFDXBaseExportOptions.IsIncrementalExport)
			{
				return InitializeFDXUpdateConsumer(hFDXBaseExportOptions, fdxFileName);
			}

			return InitializeFDXFullConsumer(hFDXBaseExportOptions, fdxFileName);
		}

		internal ATF.IConsumer GetConsumer()
		{
			return m_consumer;
		}
	}
}
