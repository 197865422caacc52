/*
 * Turns one Key element into an object holding its id, series id, series name and its products
 * sorted by name. A missing or blank attribute throws an ArgumentNullException that names the
 * attribute, and KeyRepository catches it to skip that key.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BravoTix.LicenceViewer.Model
{
    internal class Key
    {
        /// <summary>
        /// Keyed by product Name, so products come out in name order and two products with the same
        /// name make Add throw.
        /// </summary>
        private SortedList<string, Product> _productCollection = new SortedList<string, Product>();
        public string Id { get; private set; }
        public string SerieId { get; private set; }
        public string SerieName { get; private set; }
        public ReadOnlyCollection<Product> ProductCollection
        {
            get { return new ReadOnlyCollection<Product>(_productCollection.Values); }
        }

        internal Key(IProductFactory productFactory, XElement paramSet)
        {
            if (productFactory == null)
                throw new ArgumentNullException("productFactory");

            if (paramSet == null)
                throw new ArgumentNullException("paramSet");

            string s;

            if (paramSet.Attribute("Id") != null)
            {
                s = paramSet.Attribute("Id").Value;
                if (String.IsNullOrWhiteSpace(s)) throw new ArgumentNullException("Id");
                Id = s;
            }
            else throw new ArgumentNullException("Id");

            if (paramSet.Attribute("SerieId") != null)
            {
                s = paramSet.Attribute("SerieId").Value;
                if (String.IsNullOrWhiteSpace(s)) throw new ArgumentNullException("SerieId");
                SerieId = s;
            }
            else throw new ArgumentNullException("SerieId");

            // SerieName is the attribute HaspService.AttachText adds for known series, so keys of
            // an unknown series fail here.
            if (paramSet.Attribute("SerieName") != null)
            {
                s = paramSet.Attribute("SerieName").Value;
                if (String.IsNullOrWhiteSpace(s)) throw new ArgumentNullException("SerieName");
                SerieName = s;
            }
            else throw new ArgumentNullException("SerieName");

            foreach (var xProds in paramSet.Elements("Product"))
            {
                // Every Product element needs a Name attribute; without one, reading Value throws
                // a NullReferenceException rather than an ArgumentNullException.
                _productCollection.Add(xProds.Attribute("Name").Value, productFactory.Create(xProds));
            }
        }

        public Key(XElement paramSet) : this(new ProductFactory(), paramSet) { }
    }
}
