using System;

//Description: Stores single line of Column Library data 
namespace ElveZa
{
	using System;
    /// <summary>
    /// Column Library Data storing class
    /// </summary>
	public class ColumnLibraryData
	{
        /// <summary>
        /// Column Part Number
        /// </summary>
        public string PartNumber;
        /// <summary>
        /// Column Description
        /// </summary>
        public string Description;
        /// <summary>
        /// Particle Type
        /// </summary>
        public string ParticleType;
        /// <summary>
        /// Stationary phase Chemistry
        /// </summary>
        public string Chemistry;
        /// <summary>
        /// Particle_Chemistry
        /// </summary>
        public string Particle_Chemistry;
        /// <summary>
        /// Column Package quantity
        /// </summary>
        public string PackageQuantity;
        /// <summary>
        /// Column ID
        /// </summary>
        public string ID;
        /// <summary>
        /// Column Length
        /// </summary>
        public string Length;
        /// <summary>
        /// Column configuration
        /// </summary>
        public string Configuration;
        /// <summary>
        /// Column characteristic description
        /// </summary>
        public string CharacteristicDescription;
        /// <summary>
        /// Description String II
        /// </summary>
        public string DescriptionII;
        /// <summary>
        /// Quote String I
        /// </summary>
        public string QuoteTextI;
        /// <summary>
        /// Quote String II
        /// </summary>
        public string QuoteTextII;
        /// <summary>
        /// Column Price
        /// </summary>
        public string ListPrice;
        /// <summary>
        /// Set only by the constructor, which makes a row's validity fixed once it is parsed.
        /// </summary>
        bool isValid;
        /// <summary>
        /// Init
        /// </summary>
        /// <param name="s">string Column info</param>
        public ColumnLibraryData(string s)
        {
            // Starts invalid so any row that fails the field count check reports false.
            isValid = false;
            // Splits on every comma with no quote handling, so a field that itself contains a
            // comma shifts the count and the row is rejected.
            string[] sa = s.Split(new Char[] { ',' });
            // Only a row of exactly 14 fields is accepted; fewer or more leave every field null
            // and IsValid false.
            if (sa.Length == 14)
            {
                // Fields are read strictly by position, so this assignment order must match the
                // column order of the catalogue row.
                int x = 0;
                PartNumber = sa[x++];
                Description = sa[x++];
                ParticleType = sa[x++];
                Chemistry = sa[x++];
                Particle_Chemistry = sa[x++];
                PackageQuantity = sa[x++];
                ID = sa[x++];
                Length = sa[x++];
                Configuration = sa[x++];
                CharacteristicDescription = sa[x++];
                DescriptionII = sa[x++];
                QuoteTextI = sa[x++];
                QuoteTextII = sa[x++];
                // Price is kept as raw text; no numeric parsing is done here.
                ListPrice = sa[x++];
                isValid = true;
            }
        }
        /// <summary>
        /// Is Valid status
        /// </summary>
        public bool IsValid { get { return isValid; } }
    }
}
