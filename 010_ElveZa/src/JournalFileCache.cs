using System;
using System.Xml;
using System.Windows.Forms;
using ElveZa.Remote;
using static ElveZa.Remote.Journal;

namespace ElveZa {
  /*! \brief A cache of the journal file.
   */
  public class JournalFileCache {

    public event JournalCacheEventHandler Recache;

    private XmlDocument doc = null;
    private XmlNodeList entries = null;

    private int maxCacheSize = 100;
    private int topViewedRecord = 0;
    private int topCachedRecord = 0;
    private int selectedRecord = 0;
    private int maxEntriesLoaded = 0;
    private int pageSize = 10;
    private int cachePercentMargin = 210;

    //! Constructor.
    public JournalFileCache() {
      Reload();
    }

    //! OnRecache.
    /*!
      Call to raise Recache event.
      \param e Recache arguments.
      */
    void OnRecache(CacheEventArgs e) {
      if (Recache != null)
        Recache(this, e);
    }

    //! Reload the cache.
    /*!
      Loads in all entries that match the current filters.
      */
    public void Reload() {
      int numGroups = Enum.GetNames(typeof(Group)).Length;
      string viewableGroups = "";

      for (int i = 0; i < numGroups; i++) {
        if (IsGroupViewable(i)) {
          if (viewableGroups.Length == 0)
            viewableGroups += string.Format("@group={0}", i);
          else
            viewableGroups += string.Format(" or @group={0}", i);
        }
      }

      // With no group viewable, the previously loaded document and entries stay as they were.
      if (viewableGroups.Length > 0) {
        using (AMTJournalAccess access = new AMTJournalAccess()) {
          doc = new XmlDocument();
          doc.Load(AMT.JournalFilePath);
          // This gives, e.g., "//Entry[@group=0 or @group=2]".
          string xpathString = "//Entry[" + viewableGroups + "]";
          entries = doc.DocumentElement.SelectNodes(xpathString);
          topCachedRecord = 0;
          maxEntriesLoaded = (Count > maxCacheSize) ? maxCacheSize : Count;          
        }
      }      
    }

    //! \brief Checks if the user has specified that the group is viewable.
    //!        (Used for filtering.)
    //!
    //! In this implementation, all groups are viewable unless the user
    //! set it not to be.
    /*!
      \param index The journal group to check if it is viewable.
      \return true if group is viewable; false otherwise.
      */
    bool IsGroupViewable(int index) {
      if (index < 0)
        return true;

      string journalFilter = "JournalFilter" + index.ToString();
      string viewable =
        AutomationSettings.LoadSystemSetting("JournalFilters", journalFilter);

      // A missing setting means viewable; only the exact string "false" hides a group.
      return (viewable == null || (viewable != null && viewable != "false"));
    }

    //! The current cache size (in number of entries).
    public int CacheSize {
      get { return maxEntriesLoaded; }
    }

    //! The maximum cache size (in number of entries).
    public int MaxCacheSize {
      set {
        maxCacheSize = value;
        // The cache never claims more entries than exist.
        maxEntriesLoaded = (Count > maxCacheSize) ? maxCacheSize : Count;
      }
      get { return maxCacheSize; }
    }

    //! The number of viewable entries on a page.
    public int PageSize {
      set {
        pageSize = value;
        // Each side of the page gets a margin of cachePercentMargin percent of the page. With
        // pageSize 10 and a margin of 210 this is 10 + 2*210*10/100 = 52 entries.
        MaxCacheSize = pageSize + 2 * cachePercentMargin * pageSize / 100;
      }
      get { return pageSize; }
    }

    //! Total number of viewable entries.
    public int Count {
      get { return (entries == null) ? 0 : entries.Count; }
    }

    //! Index of entry cached at the top of the cache.
    public int TopOfCache {
      get { return topCachedRecord; }
    }

    //! Index of the entry viewed at the top of the viewing area.
    public int Top {
      get { return topViewedRecord; }
      set {
        // Out-of-range values are ignored, so no value is accepted while Count is 0.
        if (value >= 0 && value < Count) {
          topViewedRecord = value;
          // Recache only when the view starts above the cache, or when the page runs past the
          // cache's end. The end test applies only while the cache holds more than one page.
          if (topViewedRecord < topCachedRecord ||
            (CacheSize > pageSize &&
            topViewedRecord + pageSize > topCachedRecord + CacheSize)) {
            // Put the margin above the view; with pageSize 10, the cache starts 21 entries before
            // Top.
            topCachedRecord =
              topViewedRecord - cachePercentMargin * pageSize / 100;
            // Near the end, pull the cache start back so the cache still holds CacheSize entries.
            if (topCachedRecord > 0 && Count - topCachedRecord < CacheSize)
              topCachedRecord = Count - CacheSize;
            // This clamp runs last, so the start is never negative even when Count is below
            // CacheSize.
            if (topCachedRecord < 0)
              topCachedRecord = 0;
            OnRecache(new CacheEventArgs(topViewedRecord));
          }
        }
      }
    }

    //! Index of the entry that is selected.
    public int SelectedRecord {
      get { return selectedRecord; }
      set {
        if (value >= 0 && value < Count) {
          selectedRecord = value;
          // Scrolling keeps the selection on the page; moving below it puts the selection on the
          // bottom row.
          if (selectedRecord < Top)
            Top = selectedRecord;
          else
            if (selectedRecord >= Top + PageSize)
              Top = selectedRecord - PageSize + 1;
        }
      }
    }

    //! \brief Index of the entry that is viewed at the top of the viewing
    //!        area when scrolled to the end (Count - PageSize).
    public int TopViewedRecordAtEnd {
      get {
        int topRecord = Count - PageSize;
        if (topRecord < 0)
          topRecord = 0;
        return topRecord;
      }
    }

    public XmlNode EntryNode(int index) {
      if (entries != null) {
        // The index is counted from the end of the loaded entry list and shifted by TopOfCache.
        // With Count 50 and TopOfCache 5, index 0 reads item 44.
        index = Count - index - 1 - TopOfCache;
        return entries.Item(index);
      }
      else
        return null;
    }

  }
}
