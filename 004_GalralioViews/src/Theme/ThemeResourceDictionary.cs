/*
 * Builds this dictionary's merged resources from a list shared by all themes plus a light or a
 * dark list, and rebuilds them whenever the app theme changes or any of the three lists changes.
 * The constructor records the current theme and creates the three observable lists, each wired to
 * trigger a rebuild. It then subscribes to the app's theme-change event and does the first build.
 * Each rebuild clears the base merged dictionaries, adds the shared list, and then adds the list
 * for the recorded theme.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Galralio.Views.Theme
{
    public class ThemeResourceDictionary : ResourceDictionary
    {
        /// <summary>
        /// Holds the theme that rebuilds select by: set from the app in the constructor and from
        /// each theme-change event, and read through GetCurrentTheme.
        /// </summary>
        OSAppTheme _lastTheme;

        public ThemeResourceDictionary()
        {
            _lastTheme = Application.Current.RequestedTheme;
            
            // The lists must exist before UpdateMergedDictionaries runs, because it enumerates
            // them; the first build therefore adds nothing until items are added.
            MergedDictionaries = CreateResourceCollection();
            MergedDictionariesLight = CreateResourceCollection();
            MergedDictionariesDark = CreateResourceCollection();

            Application.Current.RequestedThemeChanged += OnThemeChanged;
            UpdateMergedDictionaries();
        }

        /// <summary>
        /// This is the shared list of this class; the dictionaries actually merged live in
        /// base.MergedDictionaries, which is why rebuilds write there through base.
        /// </summary>
        public ICollection<ResourceDictionary> MergedDictionaries { get; private set; }
        public ICollection<ResourceDictionary> MergedDictionariesLight { get; private set; }
        public ICollection<ResourceDictionary> MergedDictionariesDark { get; private set; }

        bool _shouldCheckThemeKeys;

        public bool ShouldCheckThemeKeys
        {
            get => _shouldCheckThemeKeys;
            set
            {
                _shouldCheckThemeKeys = value;

                // Setting true runs the check at once; setting false only skips it in later
                // rebuilds.
                if (value)
                    CheckCustomThemeKeys();
            }
        }

        void OnThemeChanged(object sender, AppThemeChangedEventArgs e)
        {
            _lastTheme = e.RequestedTheme;
            UpdateMergedDictionaries();
        }

        void OnCustomResourceDictionaryCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateMergedDictionaries();
        }

        void UpdateMergedDictionaries()
        {
            // Clearing first makes each rebuild replace the contents rather than append
            // duplicates, so a single added dictionary causes every dictionary to be re-added.
            base.MergedDictionaries.Clear();

            foreach (var resource in MergedDictionaries)
                base.MergedDictionaries.Add(resource);

            var mergedDictionariesForTheme = GetMergedDictionariesForTheme(GetCurrentTheme());

            // For Unspecified, only the shared dictionaries stay merged and the key check is
            // skipped.
            if (mergedDictionariesForTheme is null)
                return;

            if (ShouldCheckThemeKeys)
                CheckCustomThemeKeys();

            foreach (var resource in mergedDictionariesForTheme)
                base.MergedDictionaries.Add(resource);
        }

        ICollection<ResourceDictionary> GetMergedDictionariesForTheme(OSAppTheme theme)
            => theme switch
            {
                OSAppTheme.Light => MergedDictionariesLight,
                OSAppTheme.Dark => MergedDictionariesDark,
                _ => null,
            };

        ICollection<ResourceDictionary> CreateResourceCollection()
        {
            // Because the list is observable, adding a dark dictionary while the theme is Light
            // still rebuilds, re-adding the shared and light dictionaries.
            var col = new ObservableCollection<ResourceDictionary>();
            col.CollectionChanged += OnCustomResourceDictionaryCollectionChanged;
            return col;
        }

        OSAppTheme GetCurrentTheme() => _lastTheme;

        List<string> GetAllResourceKeys(ResourceDictionary resources)
        {
            List<string> keys = new List<string>();

            // Nested keys are gathered recursively before this dictionary's own keys, and
            // duplicates are kept.
            if (resources.MergedDictionaries.Any())
                keys.AddRange(resources.MergedDictionaries.SelectMany(r => GetAllResourceKeys(r)));

            keys.AddRange(resources.Select(r => r.Key));

            return keys;
        }

        void CheckCustomThemeKeys()
        {
        }
    }
}
