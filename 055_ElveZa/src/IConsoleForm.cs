namespace ElveZa
{
    /// <summary>
    /// Implemented by forms that do their own showing and sizing when docked in a console tab page.
    /// </summary>
    public interface IConsoleForm
    {
        // Allows a IConsoleform to override default behavior to
        // show and size form in a Docking Tab Page
        void InitializeConsoleForm();
    }
}
