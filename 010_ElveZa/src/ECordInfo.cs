namespace ElveZa
{
    /// <summary>
    /// Tag of a solvent drop-down in SolventConfig: the server's solvent index the control stands for.
    /// </summary>
    public class ECordInfo
    {
        private int index;

        public ECordInfo(int index)
        {
            this.index = index;
        }

        public int Index
        {
            get { return index; }
        }
    }
}
