namespace ElveZa
{
    using System.Collections.Specialized;

    /// <summary>
    /// Command-line parameters for an emulator session.
    /// </summary>
    public struct AcquityCommandLineParameters
    {
        /// <summary>
        /// System name
        /// </summary>
        public string System;

        /// <summary>
        /// Machine avatar to be launched initially
        /// by the acquity console.  Ideally either empty
        /// string, or instance name, but does support
        /// moniker or code name if desired.
        /// </summary>
        public string Machine;

        /// <summary>
        /// Instrument avatars to be launched initially
        /// by the acquity console.  Ideally either empty
        /// string, or instance name, but does support
        /// moniker or code name if desired.
        /// </summary>
        public StringCollection Instruments;

        /// <summary>
        /// Form to be launched initially
        /// by the acquity console.
        /// </summary>
        public string InitialForm;

        /// <summary>
        /// Service password, to be populated by
        /// the setup program in a production
        /// environment.
        /// </summary>
        public string ServicePassword;

        /// <summary>
        /// Facade to be launched initially
        /// by the acquity console.
        /// </summary>
        public string Facade;

        /// <summary>
        /// StandAlone
        /// </summary>
        public bool StandAlone;

        /// <summary>
        /// Language
        /// </summary>
        public string Language;
    }
}
