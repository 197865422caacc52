/*
 * Builds a product from an XML element. The Name attribute becomes the product name, and each
 * Feature child becomes a Feature created by the given factory and keyed by its integer Id.
 * Features are kept sorted by Id, and when an Id repeats, the first element with that Id wins.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace BravoTix.LicenceViewer.Model
{
    class Product
    {
        public string Name { get; private set; }
        /// <summary>
        /// Each read wraps the sorted list's current values in a new read-only view, so features
        /// always come out in ascending Id order.
        /// </summary>
        public ReadOnlyCollection<Feature> FeatureCollection { get { return new ReadOnlyCollection<Feature>(_featureCollection.Values); } }
        private SortedList<int, Feature> _featureCollection = new SortedList<int, Feature>();

        internal Product(IFeatureFactory featureFactory, XElement paramSet)
        {
            if (featureFactory == null)
                throw new ArgumentNullException("featureFactory");
            if (paramSet == null)
                throw new ArgumentNullException("paramSet");

            string name = paramSet.Attribute("Name").Value;
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException("Id");

            Name = name;

            // create feature collection
            foreach (var item in paramSet.Elements("Feature"))
            {
                // int.Parse throws on an Id that is not an integer. A repeated Id skips the later
                // element and never calls the factory for it.
                int id = int.Parse(item.Attribute("Id").Value);
                if (!_featureCollection.ContainsKey(id))
                    _featureCollection.Add(id, featureFactory.Create(item));
            }
        }

        /// <summary>
        /// Uses the default FeatureFactory; the internal constructor lets a different factory be
        /// supplied.
        /// </summary>
        public Product(XElement paramSet)
            : this(new FeatureFactory(), paramSet)
        {
        }
    }
}
