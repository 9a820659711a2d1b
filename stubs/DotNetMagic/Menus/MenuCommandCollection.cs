// Stand-in for the outside UI library's MenuCommandCollection (no registry serves the library).
using Crownwood.DotNetMagic.Collections;

namespace Crownwood.DotNetMagic.Menus
{
    public class MenuCommandCollection : CollectionWithEvents
    {
        public MenuCommand Add(MenuCommand value)
        {
            List.Add(value);
            return value;
        }

        public void AddRange(MenuCommand[] values)
        {
            foreach (MenuCommand value in values)
                Add(value);
        }

        public void Insert(int index, MenuCommand value)
        {
            List.Insert(index, value);
        }

        public MenuCommand this[int index]
        {
            get { return (MenuCommand)List[index]; }
        }
    }
}
