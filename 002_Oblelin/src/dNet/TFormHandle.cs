using System;
using System.Windows.Forms;

namespace dNet
{
    /// <summary>
    /// Creates and shows one form of a TFormsManager: its TFormCfg geometry is put back before
    /// the form is shown and taken again when it has closed; then the manager is told.
    /// </summary>
    public abstract class TFormHandle
    {
        public readonly TFormsManager Manager;
        public readonly TFormCfg FormCfg;

        private Form m_Form;

        public Form Form { get { return m_Form; } }

        /// <summary>
        /// A handle made without a TFormCfg keeps no geometry.
        /// </summary>
        protected TFormHandle(TFormsManager manager) : this(manager, null)
        {
        }

        protected TFormHandle(TFormsManager manager, TFormCfg cfg)
        {
            Manager = manager;
            FormCfg = cfg;
        }

        public abstract Form OnCreateForm();

        internal void Show()
        {
            m_Form = OnCreateForm();

            if (FormCfg != null)
                FormCfg.SetFormCfg(m_Form);

            m_Form.FormClosed += onFormClosed;
            m_Form.Show();
        }

        private void onFormClosed(object sender, FormClosedEventArgs e)
        {
            if (FormCfg != null)
                FormCfg.GetFormCfg(m_Form);

            Manager.OnFormClosed(this);
        }
    }
}
