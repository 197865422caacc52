using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace BravoTix.LicenceViewer.ViewModels
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for the property a lambda names, e.g.
    /// OnPropertyChanged(() => Property).
    /// </summary>
    abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
        }
    }
}
