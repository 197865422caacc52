using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace dNet
{
    /// <summary>
    /// Joins a form to the shared TFormLocal: the form is translated when it is attached and again
    /// each time the language changes, until it is detached.
    /// </summary>
    public class TFormCtrls : IDisposable
    {
        private Form m_Form;
        private IContainer m_Components;
        private TFormLocal m_Local;

        public TFormLocal Local { get { return m_Local; } }

        /// <summary>
        /// A form attached before is detached first, so one TFormCtrls can serve a dialog that is
        /// created again each time it is shown.
        /// </summary>
        public void Attach(Form form, IContainer components, TFormLocal local)
        {
            Detach();

            m_Form = form;
            m_Components = components;
            m_Local = local;

            m_Local.LanguageChanged += onLanguageChanged;
            m_Local.Execute(form, components);
        }

        /// <summary>
        /// Local stays set after Detach; detaching twice does nothing.
        /// </summary>
        public void Detach()
        {
            if (m_Form != null)
                m_Local.LanguageChanged -= onLanguageChanged;

            m_Form = null;
            m_Components = null;
        }

        public void Dispose()
        {
            Detach();
        }

        private void onLanguageChanged(object sender, EventArgs e)
        {
            m_Local.Execute(m_Form, m_Components);
        }
    }
}
