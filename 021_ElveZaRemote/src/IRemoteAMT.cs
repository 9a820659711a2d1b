namespace ElveZa.Remote
{
    /// <summary>
    /// The automation side of an instrument driver, in a form COM clients can call (the journal
    /// icon is passed as a number). Implemented by the column manager's RemoteCoreCMAMT.
    /// </summary>
    public interface IRemoteAMT
    {
        bool IsAutomationEnabled();
        bool IsAutomationEnabled(AutomationFunction f);
        int GetAutomationState();
        string GetAutomationError();
        void SetAutomationError(string s);
        void JournalAdd(string msgResID, int icon, string xml);

        void OnSetupMethod(string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters);
        void OnStopMethod();
        void OnRunFunction(AutomationFunction f, bool force, string xml);

        bool GetColumnPresent(int index);
        bool GetSolventPresent(int index, int sel);
        string GetColumnId(int index);
        string GetSolvent(int index, int pos);
    }

    /// <summary>
    /// Hands out the automation interface of an instrument by its id; implemented by the
    /// server's RemoteStatusServer and by the status client.
    /// </summary>
    public interface IRemoteAMTServer
    {
        IRemoteAMT GetRemoteAMT(string instrumentID);
    }
}
