/*
 * Orders Key objects by SerieName using string.Compare, which is culture-sensitive and sorts null
 * names first.
 */
using System.Collections;

using BravoTix.LicenceViewer.Model;

namespace BravoTix.LicenceViewer.ViewModels
{
    class KeyComparer : IComparer
    {
        #region IComparer Members

        public int Compare(object left, object right)
        {
            // A non-Key argument becomes null here, so the next line then throws.
            Key leftKey = left as Key;
            Key rightKey = right as Key;

            return string.Compare(leftKey.SerieName, rightKey.SerieName);
        }

        #endregion
    }
}
