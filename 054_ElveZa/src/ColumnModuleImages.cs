namespace ElveZa
{
    /// <summary>
    /// The image of the sample manager's column heater (or heater/cooler) of the stand-alone type, named by its
    /// column module type's text; it shows as the column page's image does.
    /// </summary>
    public class AllianceCHInstrumentImage : ColumnInstrumentImage
    {
        public AllianceCHInstrumentImage(string moduleName)
            : base(moduleName)
        {
        }
    }

    /// <summary>
    /// The image of the sample manager's own 30 cm column heater (the one with the eCord reader), named by its
    /// column module type's text.
    /// </summary>
    public class CH30AInstrumentImage : ColumnInstrumentImage
    {
        public CH30AInstrumentImage(string moduleName)
            : base(moduleName)
        {
        }
    }
}
