/*
 * Drives a three-level master-detail view: keys from the repository, then the products of the
 * selected key, then the features of the selected product. Each level is a collection view with
 * its own filter. Selecting an item at one level rebuilds the view and the enable flag of the
 * level below. Repository change and error events are handled on the UI dispatcher. UpdateEnabled
 * gates Update, so a new repository update starts only after the previous one has reported back;
 * Startup updates without checking that flag.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using BravoTix.LicenceViewer.Model;
using BravoTix.LicenceViewer.Properties;

namespace BravoTix.LicenceViewer.ViewModels
{ 
    class MainViewModel : NotifyPropertyChanged
    {
        private readonly IKeyRepository _keyRepository;

        private bool _enableKeySet;
        private ICollectionView _keyCollection;
        private Key _selectedKey;
        private bool _enableProductSet;
        private ICollectionView _productCollection;
        private Product _selectedProduct;

        private bool _enableFeatSet;
        private ICollectionView _featCollection;

        private bool _filterExpired;
        private bool _updateEnabled;



        internal MainViewModel(IKeyRepository keyRepository)
        {
            if (keyRepository == null)
                throw new ArgumentNullException("keyRepository");

            _keyRepository = keyRepository;
            // GetDefaultView returns the shared default view of the repository's collection, so
            // the filter and sort set here apply wherever that collection is bound through its
            // default view.
            _keyCollection = CollectionViewSource.GetDefaultView(_keyRepository.KeyCollection);
            // Keys whose products all lack feature text are hidden unless the ShowEmptyKPF setting
            // is on. The setting is read for each item, so a change takes effect on the next
            // Refresh.
            _keyCollection.Filter += item => { return Settings.Default.ShowEmptyKPF || !IsKeyEmpty(item as Key); };
            (_keyCollection as ListCollectionView).CustomSort = new KeyComparer();

            // Work is posted to the application dispatcher so the view and the bound properties
            // are touched on the UI thread; BeginInvoke does not wait for that work to finish.
            _keyRepository.ChangedEvent += delegate
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _keyCollection.Refresh();
                    // If the filter leaves no keys after the refresh, the key selector is disabled
                    // and no current item is set.
                    EnableKeySet = !_keyCollection.IsEmpty;
                    if (EnableKeySet)
                        _keyCollection.MoveCurrentToFirst();
                    // Reopens Update, which starts out disabled and is switched off while a
                    // repository update is running.
                    UpdateEnabled = true;
                }));
            };
            _keyRepository.ErrorEvent += delegate(object sender, ErrorEventArgs eventArgs)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Exception ex = eventArgs.Error;
                    // An ArgumentNullException with this parameter name shows only the read-error
                    // message and returns early, so UpdateEnabled is not set back to true on this
                    // path.
                    if (ex is ArgumentNullException && ((ArgumentNullException)ex).ParamName == "14")
                    {
                        MessageBox.Show(Resources.rsKeyReadError, "LicenceViewer");
                        return;
                    }

                    // Other errors show the exception message and the inner exception's message,
                    // or "-" when there is no inner exception.
                    string msg = string.Format("Exception: {0}\nInnerException: {1}", ex.Message, ex.InnerException != null ? ex.InnerException.Message : "-");
                    MessageBox.Show(msg, "LicenceViewer");
                    UpdateEnabled = true;
                }));
            };
        }

        public MainViewModel()
            : this(new KeyRepository())
        {
        }



        public bool EnableKeySet
        {
            get { return _enableKeySet; }
            set
            {
                if (_enableKeySet != value)
                {
                    _enableKeySet = value;
                    OnPropertyChanged(() => EnableKeySet);
                }
            }
        }

        public ICollectionView KeyCollection
        {
            get { return _keyCollection; }
            set
            {
                if (_keyCollection != value)
                {
                    _keyCollection = value;
                    OnPropertyChanged(() => KeyCollection);
                }
            }
        }

        public Key SelectedKey
        {
            get { return _selectedKey; }
            set
            {
                if (_selectedKey != value)
                {
                    _selectedKey = value;
                    OnPropertyChanged(() => SelectedKey);
                    // Assigning ProductCollection attaches ProductFilter, which refreshes the
                    // view, so IsEmpty already reflects the filter and MoveCurrentToFirst lands on
                    // the first product that passes it. Clearing the key clears the product level.
                    if (value != null)
                    {
                        ProductCollection = CollectionViewSource.GetDefaultView(value.ProductCollection);
                        EnableProductSet = !ProductCollection.IsEmpty;
                        ProductCollection.MoveCurrentToFirst();
                    }
                    else
                    {
                        ProductCollection = null;
                        EnableProductSet = false;
                    }
                }
            }
        }

        public bool EnableProductSet
        {
            get { return _enableProductSet; }
            set
            {
                if (_enableProductSet != value)
                {
                    _enableProductSet = value;
                    OnPropertyChanged(() => EnableProductSet);
                }
            }
        }

        public ICollectionView ProductCollection
        {
            get { return _productCollection; }
            set
            {
                if (_productCollection != value)
                {
                    // Default views are shared per source collection, so the filter is detached
                    // from the old view before switching; otherwise the old view would keep
                    // filtering through this view model.
                    if (_productCollection != null)
                        _productCollection.Filter -= ProductFilter;
                    _productCollection = value;
                    if (_productCollection != null)
                        _productCollection.Filter += ProductFilter;

                    _productCollection = value;
                    OnPropertyChanged(() => ProductCollection);
                }
            }
        }

        public Product SelectedProduct
        {
            get { return _selectedProduct; }
            set
            {
                if (_selectedProduct != value)
                {
                    _selectedProduct = value;
                    OnPropertyChanged(() => SelectedProduct);
                    // A null product yields no feature view, and EnableFeatSet is then false.
                    FeatCollection = value != null ? CollectionViewSource.GetDefaultView(value.FeatureCollection) : null;
                    EnableFeatSet = FeatCollection != null && !FeatCollection.IsEmpty;

                }
            }
        }

        public bool EnableFeatSet
        {
            get { return _enableFeatSet; }
            set
            {
                if (_enableFeatSet != value)
                {
                    _enableFeatSet = value;
                    OnPropertyChanged(() => EnableFeatSet);
                }
            }
        }

        public ICollectionView FeatCollection
        {
            get { return _featCollection; }
            set
            {
                if (_featCollection != value)
                {
                    // Same detach-then-attach step as for products, because feature views are also
                    // shared default views.
                    if (_featCollection != null)
                        _featCollection.Filter -= FeatureFilter;
                    _featCollection = value;
                    if (_featCollection != null)
                        _featCollection.Filter += FeatureFilter;

                    OnPropertyChanged(() => FeatCollection);
                }
            }
        }

        public bool FilterExpired
        {
            get { return _filterExpired; }
            set
            {
                if (_filterExpired != value)
                {
                    _filterExpired = value;
                    OnPropertyChanged(() => FilterExpired);
                    // Toggling this flag re-runs FeatureFilter over the current feature view at
                    // once and updates EnableFeatSet. Product and key views are not refreshed.
                    if (FeatCollection != null)
                    {
                        FeatCollection.Refresh();
                        EnableFeatSet = !FeatCollection.IsEmpty;
                    }
                }
            }
        }

        public bool UpdateEnabled
        {
            get { return _updateEnabled; }
            set
            {
                if (_updateEnabled != value)
                {
                    _updateEnabled = value;
                    OnPropertyChanged(() => UpdateEnabled);
                }
            }
        }



        /// <summary>
        /// Starts the first repository update without checking UpdateEnabled, which stays false
        /// until the first change or error event arrives.
        /// </summary>
        public void Startup()
        {
            _keyRepository.Update(true);
        }

        public void Update()
        {
            if (UpdateEnabled)
            {
                // Clearing the flag before the request means a second call made before the
                // repository reports back does nothing.
                UpdateEnabled = false;
                _keyRepository.Update(true);
            }
        }



        private bool ProductFilter(object item)
        {
            // Uses the same emptiness rule as the key filter: with ShowEmptyKPF off, a product is
            // shown only if at least one of its features has non-blank text.
            return Settings.Default.ShowEmptyKPF || !IsProductEmpty(item as Product);
        }

        private bool FeatureFilter(object item)
        {
            // Text is read dynamically and resolved at run time against the item's actual type.
            // Blank text always hides a feature, and when FilterExpired is off every other feature
            // is shown.
            dynamic feature = item;
            if (string.IsNullOrWhiteSpace(feature.Text))
                return false;

            if (!FilterExpired)
                return true;

            // With FilterExpired on, only the perpetual, trial-days and trial-execution states
            // pass. Any other state, or an exception from GetFeatState, hides the feature.
            try
            {
                FeatState featState = FeatHelper.GetFeatState(item);
                switch (featState)
                {
                    case FeatState.Perpetual:
                    case FeatState.TrialDaysNotStarted:
                    case FeatState.TrialDaysStarted:
                    case FeatState.TrialExec:
                        return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }



        /// <summary>
        /// A key with no products counts as empty; otherwise it is non-empty as soon as one product
        /// has a feature with text. Example: product A, whose features all have blank text, plus
        /// product B with one feature "X", make the key non-empty.
        /// </summary>
        private static bool IsKeyEmpty(Key key)
        {
            foreach (var item in key.ProductCollection)
            {
                if (!IsProductEmpty(item))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A product with no features counts as empty, and whitespace-only text counts as blank.
        /// </summary>
        private static bool IsProductEmpty(Product product)
        {
            foreach (var item in product.FeatureCollection)
            {
                if (!string.IsNullOrWhiteSpace(item.Text))
                    return false;
            }
            return true;
        }
    }
}
