namespace LibWIA.Exceptions
{
    /// <summary>
    /// Kinds of scanner failure that WIAException.ExceptionFactory maps to exception classes.
    /// </summary>
    public enum WIAScannerError
    {
        LibraryNotInstalled,
        OutputFileExists,
        OperationCancelled,
        ScannerNotFound,
        ScannerNotAvailable,
        NoPaper,
        ScannerBusy,
        PaperJam,
        PaperProblem,
        ScannerOffline,
        WarmingUp,
        NeedUserIntervention,
        ItemDeleted,
        CommunicationProblem,
        InvalidCommand,
        InvalidSettings,
        DeviceLocked,
        DriverException,
        InvalidDriverResponse
    }
}
