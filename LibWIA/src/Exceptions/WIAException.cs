/*
 * Defines the library's base exception and a factory that turns a WIAScannerError value into the
 * matching exception subclass. Callers pass an error value to ExceptionFactory and throw what it
 * returns; the chosen type carries the meaning. The WIAScannerError and ErrorCode properties are
 * plain storage that the factory leaves at their defaults, so a caller that needs them must set
 * them on the returned object.
 */
using System;
using System.Runtime.Serialization;

namespace LibWIA.Exceptions
{
    /// <summary>
    /// The Serializable attribute works together with the protected (info, context) constructor so
    /// that a formatter can rebuild the exception on the far side of a serialization boundary.
    /// </summary>
    [Serializable()]
    public class WIAException : ApplicationException //this is a top level exception for this lib
    {
        /// <summary>
        /// Holds which error this exception stands for; it keeps the enum's zero value until the
        /// property setter is called.
        /// </summary>
        private WIAScannerError wiaScannerError;
        /// <summary>
        /// Holds a numeric code alongside the enum value; it is zero until a caller assigns it.
        /// </summary>
        private uint errorCode;

        public WIAException() { }

        public WIAException(string message) : base(message) { }

        public WIAException(string message, Exception inner) 
                : base(message, inner) { }

        /// <summary>
        /// this is very important for remoting
        /// used, when the exception is send through the .NET Remoting infrastructure.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected WIAException(SerializationInfo info, StreamingContext context) 
                : base(info, context) { }

        /// <summary>
        /// Maps each listed error value to its own subclass, built with that subclass's
        /// parameterless constructor, so callers can catch specific conditions. For example,
        /// WIAScannerError.PaperJam returns a WIAPaperJamException.
        /// </summary>
        public static WIAException ExceptionFactory(WIAScannerError errorCode)
        {
            WIAException wiaException;
            // Every branch assigns wiaException, including default, so it is always set before the
            // return.
            switch (errorCode)
            {
                case WIAScannerError.LibraryNotInstalled:
                    wiaException = new WIALibraryNotInstalledException();
                    break;
                case WIAScannerError.OutputFileExists:
                    wiaException = new WIAOutputFileExistsException();
                    break;
                case WIAScannerError.OperationCancelled:
                    wiaException = new WIAOperationCancelledException();
                    break;
                case WIAScannerError.ScannerNotFound:
                    wiaException = new WIAScannerNotFoundException();
                    break;
                case WIAScannerError.ScannerNotAvailable:
                    wiaException = new WIAScannerNotAvailableException();
                    break;
                case WIAScannerError.NoPaper:
                    wiaException = new WIANoPaperException();
                    break;
                case WIAScannerError.ScannerBusy:
                    wiaException = new WIAScannerBusyException();
                    break;
                case WIAScannerError.PaperJam:
                    wiaException = new WIAPaperJamException();
                    break;
                case WIAScannerError.PaperProblem:
                    wiaException = new WIAPaperProblemException();
                    break;
                case WIAScannerError.ScannerOffline:
                    wiaException = new WIAScannerOfflineException();
                    break;
                case WIAScannerError.WarmingUp:
                    wiaException = new WIAWarmingUpException();
                    break;
                case WIAScannerError.NeedUserIntervention:
                    wiaException = new WIANeedUserInterventionException();
                    break;
                case WIAScannerError.ItemDeleted:
                    wiaException = new WIAItemDeletedException();
                    break;
                case WIAScannerError.CommunicationProblem:
                    wiaException = new WIACommunicationProblemException();
                    break;
                case WIAScannerError.InvalidCommand:
                    wiaException = new WIAInvalidCommandException();
                    break;
                case WIAScannerError.InvalidSettings:
                    wiaException = new WIAInvalidSettingsException();
                    break;
                case WIAScannerError.DeviceLocked:
                    wiaException = new WIADeviceLockedException();
                    break;
                case WIAScannerError.DriverException:
                    wiaException = new WIADriverException();
                    break;
                case WIAScannerError.InvalidDriverResponse:
                    wiaException = new WIAInvalidDriverResponseException();
                    break;
                // Any value without a case, such as an integer cast to the enum outside its named
                // members, ends here as a plain WIAException with a generic message.
                default:
                    wiaException = new WIAException("Unknown scanner exception");
                    break;
            }
            return wiaException;
        }

        /// <summary>
        /// The property shares its name with its enum type; it reads and writes the field without
        /// any check.
        /// </summary>
        public WIAScannerError WIAScannerError
        {
            get { return wiaScannerError; }
            set { wiaScannerError = value; }
        }
        
        /// <summary>
        /// Accepts any uint without validation.
        /// </summary>
        public uint ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
    }
}
