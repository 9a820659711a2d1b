/*
 * Two attributes take the text given to their constructors as a resource key and look it up
 * through Resources.GetString for property-grid categories and display names. The category
 * attribute uses CategoryAttribute's own lookup hook, while the display-name attribute swaps in
 * the localized text on the first read of DisplayName.
 */
using System;

namespace MisaFen
{
    [AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple= false)]
    internal class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        public LocalizedCategoryAttribute(string name)
            : base(name) { }

        /// <summary>
        /// CategoryAttribute calls this when the category is read; if it returns null, the name
        /// passed to the constructor is kept.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return Resources.GetString(value);
        }
    }

    [AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple= false)]
    internal class LocalizedDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        /// <summary>
        /// Set once DisplayNameValue holds the looked-up text, so later reads do not use that text
        /// as a key again.
        /// </summary>
        private bool _localized;
        public LocalizedDisplayNameAttribute(string text)
            : base(text) { _localized = false; }

        public override string DisplayName
        {
            get
            {
                if (!_localized)
                {
                    System.Reflection.Assembly callingAssem = System.Reflection.Assembly.GetCallingAssembly();
                    System.Reflection.Assembly execAssem = System.Reflection.Assembly.GetExecutingAssembly();
                    System.Reflection.Assembly entryAssem = System.Reflection.Assembly.GetEntryAssembly();
                    // The flag is set before the lookup, so if the lookup throws, later reads
                    // return the original key without retrying.
                    _localized = true;
                    DisplayNameValue = Resources.GetString(DisplayNameValue);
                }
                return base.DisplayName;
            }
        }
    }
}
