using System;
using System.Globalization;
using System.Threading;

namespace ElveZa
{
    /// <summary>
    /// Temporarily set the UI culture to 'en-CA' to enable instances of a form to be created
    /// that have hardcoded strings in the designer.
    /// </summary>
    /// <remarks>
    /// An instance of this class must be created before the form, and disposed afterwards.  Generally
    /// this is implemented with in a using statement for convenience.  For example:
    /// <code>
    ///         using (new EnglishResourceContext())
    ///         {
    ///             form = new CheckConnectionsForm();
    ///         }
    /// </code>
    /// 
    /// Note that this class only has an effect if the UI language is Chinese, Japanese or Korean.
    /// </remarks>
    public class EnglishResourceContext : IDisposable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public EnglishResourceContext()
        {
            // Only do this for Chinese, Japanese and Korean
            if (AcquityResources.Language == AcquityResources.LocalLanguage.Chinese ||
                AcquityResources.Language == AcquityResources.LocalLanguage.Japanese ||
                AcquityResources.Language == AcquityResources.LocalLanguage.Korean)
            {

                // So set the UI Culture temporarily
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-CA", true);
                // The formatting culture is switched too, and short dates are forced to
                // month/day/four-digit year whatever en-CA would give. Language is checked again
                // on Dispose, so if it changes inside the using block, SetCulture is not called.
                System.Globalization.CultureInfo CA = System.Globalization.CultureInfo.CreateSpecificCulture("en-CA");
                CA.DateTimeFormat.ShortDatePattern = "M/d/yyyy";
                Thread.CurrentThread.CurrentCulture = CA;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose the context, which restores the UI Language.
        /// </summary>
        public void Dispose()
        {
            // Only do this for Chinese, Japanese and Korean
            if (AcquityResources.Language == AcquityResources.LocalLanguage.Chinese ||
                AcquityResources.Language == AcquityResources.LocalLanguage.Japanese ||
                AcquityResources.Language == AcquityResources.LocalLanguage.Korean)
            {
                // Restore the UI locale to the default
                AcquityResources.SetCulture();
            }
        }

        #endregion
    }
}
