using System;
using System.Runtime.Serialization;

namespace LibWIA.Exceptions
{
    [Serializable()]
    public class WIALibraryNotInstalledException : WIAException
    {
        public WIALibraryNotInstalledException() : base("The scanner library is not installed") { }

        protected WIALibraryNotInstalledException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAOutputFileExistsException : WIAException
    {
        public WIAOutputFileExistsException() : base("The output file already exists") { }

        protected WIAOutputFileExistsException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAOperationCancelledException : WIAException
    {
        public WIAOperationCancelledException() : base("The scan was cancelled") { }

        protected WIAOperationCancelledException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAScannerNotFoundException : WIAException
    {
        public WIAScannerNotFoundException() : base("No scanner was found") { }

        protected WIAScannerNotFoundException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAScannerNotAvailableException : WIAException
    {
        public WIAScannerNotAvailableException() : base("The scanner is not available") { }

        protected WIAScannerNotAvailableException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIANoPaperException : WIAException
    {
        public WIANoPaperException() : base("There is no paper in the scanner") { }

        protected WIANoPaperException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAScannerBusyException : WIAException
    {
        public WIAScannerBusyException() : base("The scanner is busy") { }

        protected WIAScannerBusyException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAPaperJamException : WIAException
    {
        public WIAPaperJamException() : base("The paper is jammed in the scanner") { }

        protected WIAPaperJamException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAPaperProblemException : WIAException
    {
        public WIAPaperProblemException() : base("The scanner has a paper problem") { }

        protected WIAPaperProblemException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAScannerOfflineException : WIAException
    {
        public WIAScannerOfflineException() : base("The scanner is offline") { }

        protected WIAScannerOfflineException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAWarmingUpException : WIAException
    {
        public WIAWarmingUpException() : base("The scanner is warming up") { }

        protected WIAWarmingUpException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIANeedUserInterventionException : WIAException
    {
        public WIANeedUserInterventionException() : base("The scanner needs user intervention") { }

        protected WIANeedUserInterventionException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAItemDeletedException : WIAException
    {
        public WIAItemDeletedException() : base("The scanner item was deleted") { }

        protected WIAItemDeletedException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIACommunicationProblemException : WIAException
    {
        public WIACommunicationProblemException() : base("The scanner cannot be reached") { }

        protected WIACommunicationProblemException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAInvalidCommandException : WIAException
    {
        public WIAInvalidCommandException() : base("The scanner received an invalid command") { }

        protected WIAInvalidCommandException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAInvalidSettingsException : WIAException
    {
        public WIAInvalidSettingsException() : base("The scanner received invalid settings") { }

        protected WIAInvalidSettingsException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIADeviceLockedException : WIAException
    {
        public WIADeviceLockedException() : base("The scanner is locked") { }

        protected WIADeviceLockedException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIADriverException : WIAException
    {
        public WIADriverException() : base("The scanner driver failed") { }

        protected WIADriverException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }

    [Serializable()]
    public class WIAInvalidDriverResponseException : WIAException
    {
        public WIAInvalidDriverResponseException() : base("The scanner driver gave an invalid response") { }

        protected WIAInvalidDriverResponseException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }
    }
}
