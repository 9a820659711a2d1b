using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Invokes a parameterless ManualOptimisationForm method on the form's thread.
    /// </summary>
    public delegate void ManualOptimisationMethod();

    /// <summary>
    /// The MS state Manual Optimisation follows (from the status XML: acquiring, not ready, ready).
    /// </summary>
    public enum MSState
    {
        Ready,
        NotReady,
        Acquiring
    }

    /// <summary>
    /// The tune page's lock as Manual Optimisation asks for it: Lock/Unlock are requests, sent once, that move
    /// to Locked/Unlocked.
    /// </summary>
    public enum TunePageState
    {
        Initialising,
        Lock,
        Locked,
        Unlock,
        Unlocked
    }

    /// <summary>
    /// Which fluidics control Manual Optimisation shows: the standard one or the IDEX one.
    /// </summary>
    public enum FluidicsControlType
    {
        UNKNOWN,
        NORMAL_TYPE,
        IDEX_TYPE
    }

    /// <summary>
    /// The ion-mode polarities, tested as flags.
    /// </summary>
    [System.Flags]
    public enum Polarity
    {
        Positive = 1,
        Negative = 2,
        Both = Positive | Negative
    }

    /// <summary>
    /// The function grid of Manual Optimisation.
    /// </summary>
    public class NewDataGridView : DataGridView
    {
    }

    /// <summary>
    /// One scan type's function table (MRM, SIR, MS scan, daughter scan): four functions, each with its
    /// numbers by column (1 parent, 2 daughter, 3 mass, 4 cone, 5 collision, 6 span or dwell), its ion mode
    /// (column 7) and whether it is checked.
    /// </summary>
    public class FunctionTable
    {
        public const int NumberOfFunctions = 4;
        private const int NumberOfColumns = 8;

        private readonly double[,] data = new double[NumberOfFunctions, NumberOfColumns];
        private readonly string[,] text = new string[NumberOfFunctions, NumberOfColumns];
        private readonly bool[] checkStatus = new bool[NumberOfFunctions];
        private string scanType = string.Empty;

        public string ScanType
        {
            get { return scanType; }
            set { scanType = value; }
        }

        public void SetData(int function, int column, double value)
        {
            data[function, column] = value;
        }

        public void SetData(int function, int column, string value)
        {
            text[function, column] = value;
        }

        public double GetData(int function, int column)
        {
            return data[function, column];
        }

        public string GetIonMode(int function, int column)
        {
            return text[function, column];
        }

        public void SetCheckStatus(int function, bool isChecked)
        {
            checkStatus[function] = isChecked;
        }

        public bool GetCheckStatus(int function)
        {
            return checkStatus[function];
        }
    }
}
