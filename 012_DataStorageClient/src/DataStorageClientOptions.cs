using System.Linq;

namespace DataStorageClient
{
    public static class DataStorageClientOptions
    {
        /// <summary>
        /// "DataStorageClient" is a section used in the .ini file accessed by
        /// DataStorageServices.OptionsService.getProfileInt()
        /// </summary>
        private const string DataStorageClientSection = "DataStorageClient";
        private static bool s_isOptionsLoaded = false;
        /// <summary>
        /// Compression is off by default for reading or writing all element permissions; the
        /// setting only turns it back on when the .ini value is 0.
        /// </summary>
        private static bool s_disableCompressionForReadOrWriteAllElementPermissions = true;
        /// <summary>
        /// Each threshold defaults to -1, which means never compress until the .ini file gives a
        /// value of zero or more.
        /// </summary>
        private static int s_thresholdOfCompressingElementsToBorrow = -1;
        private static int s_thresholdOfCompressingUserNamesToWrite = -1;
        private static int s_thresholdOfCompressingWorksetPermissionRecordsToWrite = -1;
        private static int s_thresholdOfCompressingElementPermissionRecordsToWrite = -1;
        private static int s_thresholdOfCompressingRequestsToWrite = -1;

        /// <summary>
        /// Load options using DataStorageServices.OptionsService.getProfileInt()
        /// </summary>
        public static void LoadOptions()
        {
            // Options are read once per process; later .ini changes are not seen until restart.
            // There is no lock, so two threads that start together may both read the file, which
            // is harmless because they write the same values.
            if (s_isOptionsLoaded)
                return;
            // The value already in the field is passed in as the default, so a key missing from
            // the .ini file keeps the built-in value. Any nonzero integer counts as true.
            s_disableCompressionForReadOrWriteAllElementPermissions = DataStorageServices.OptionsService.getProfileInt(DataStorageClientSection, "DisableCompressionForReadOrWriteAllElementPermissions", s_disableCompressionForReadOrWriteAllElementPermissions ? 1 : 0) != 0;
            // The key is spelled "Element" in the singular while the field says "Elements"; the
            // .ini file must use the key exactly as written here.
            s_thresholdOfCompressingElementsToBorrow = DataStorageServices.OptionsService.getProfileInt(DataStorageClientSection, "ThresholdOfCompressingElementToBorrow", s_thresholdOfCompressingElementsToBorrow);
            s_thresholdOfCompressingUserNamesToWrite = DataStorageServices.OptionsService.getProfileInt(DataStorageClientSection, "ThresholdOfCompressingUserNamesToWrite", s_thresholdOfCompressingUserNamesToWrite);
            s_thresholdOfCompressingWorksetPermissionRecordsToWrite = DataStorageServices.OptionsService.getProfileInt(DataStorageClientSection, "ThresholdOfCompressingWorksetPermissionRecordsToWrite", s_thresholdOfCompressingWorksetPermissionRecordsToWrite);
            s_thresholdOfCompressingElementPermissionRecordsToWrite = DataStorageServices.OptionsService.getProfileInt(DataStorageClientSection, "ThresholdOfCompressingElementPermissionRecordsToWrite", s_thresholdOfCompressingElementPermissionRecordsToWrite);
            s_thresholdOfCompressingRequestsToWrite = DataStorageServices.OptionsService.getProfileInt(DataStorageClientSection, "ThresholdOfCompressingRequestsToWrite", s_thresholdOfCompressingRequestsToWrite);
            // Set only after every read succeeds, so an exception part way through lets the next
            // call try loading again.
            s_isOptionsLoaded = true;
        }

        /// <summary>
        /// Determine if we need to disable compressing for element permission records when reading/writing all element permissions.
        /// </summary>
        public static bool NeedCompressElementPermissionRecordsForReadOrWriteAllElementPermissions()
        {
            // Every public query loads lazily, so callers never need to call LoadOptions first.
            LoadOptions();
            // Inverted, because the stored setting disables compression while this method reports
            // whether compression is needed.
            return !s_disableCompressionForReadOrWriteAllElementPermissions;
        }

        /// <summary>
        /// Determine if count of ElementsToCheckout reach to the threshold for compressing, such as borrow elements from central model.
        /// </summary>
        public static bool NeedCompressElementsToCheckout(int countOfElementsToCheckout)
        {
            LoadOptions();
            // A negative threshold turns compression off whatever the count. A zero or positive
            // threshold compresses once the count reaches it, e.g. threshold 500 with 500 elements
            // gives true and with 499 gives false.
            return 0 <= s_thresholdOfCompressingElementsToBorrow && s_thresholdOfCompressingElementsToBorrow <= countOfElementsToCheckout;
        }

        /// <summary>
        /// Determine if count of UserNameTable reach to the threshold for compressing, such as commit or relinquish.
        /// </summary>
        public static bool NeedCompressUserTableToWrite(int sizeOfUserTableToWrite)
        {
            LoadOptions();
            return 0 <= s_thresholdOfCompressingUserNamesToWrite && s_thresholdOfCompressingUserNamesToWrite <= sizeOfUserTableToWrite;
        }

        /// <summary>
        /// Determine if count of WorksetPermissionRecordsToWrite reach to the threshold for compressing, such as commit or relinquish.
        /// </summary>
        public static bool NeedCompressWorksetPermissionRecordsToWrite(int countOfWorksetPermissionRecordsToWrite)
        {
            LoadOptions();
            return 0 <= s_thresholdOfCompressingWorksetPermissionRecordsToWrite && s_thresholdOfCompressingWorksetPermissionRecordsToWrite <= countOfWorksetPermissionRecordsToWrite;
        }

        /// <summary>
        /// Determine if count of ElementPermissionRecordsToWrite reach to the threshold for compressing, such as commit or relinquish.
        /// </summary>
        public static bool NeedCompressElementPermissionRecordsToWrite(int countOfElementPermissionRecordsToWrite)
        {
            LoadOptions();
            return 0 <= s_thresholdOfCompressingElementPermissionRecordsToWrite && s_thresholdOfCompressingElementPermissionRecordsToWrite <= countOfElementPermissionRecordsToWrite;
        }

        /// <summary>
        /// Determine if count of RequestsToWrite reach to the threshold for compressing, such as commit or relinquish.
        /// </summary>
        public static bool NeedCompressRequestsToWrite(int countOfRequestsToWrite)
        {
            LoadOptions();
            return 0 <= s_thresholdOfCompressingRequestsToWrite && s_thresholdOfCompressingRequestsToWrite <= countOfRequestsToWrite;
        }
    }
}
