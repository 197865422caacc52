/*
 * Remembers a form's window state, position, outer and client size and topmost flag, and puts them
 * back later. GetFormCfg captures them from a live form, WriteCfg and ReadCfg move them to and
 * from a string dictionary, and SetFormCfg applies them. SetFormCfg clamps the position into the
 * virtual screen so that a window saved on a monitor that is gone stays reachable. m_Saved is set
 * by a capture or a successful read and gates SetFormCfg, CheckFormPosition and WriteCfg, so one
 * of those two must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dNet {
    public class TFormCfg
    {
        private bool m_StayOnTop;

        /// <summary>
        /// Prefix for every key in the configuration dictionary; the default constructor uses an
        /// empty prefix, so the keys are the bare names.
        /// </summary>
        private string m_CfgSection;

        private bool m_Saved;

        private FormWindowState m_State;
        private int m_Top, m_Left;

        /// <summary>
        /// Outer and client sizes are kept apart so that the frame thickness, outer minus client,
        /// can be reused on forms that cannot be resized.
        /// </summary>
        private uint m_Width, m_Height;
        private uint m_ClientWidth, m_ClientHeight;

        private bool m_SaveExtraData;

        /// <summary>
        /// Tells whether there is geometry to apply or write.
        /// </summary>
        public bool IsSaved { get { return m_Saved; } }

        public bool StayOnTop { get { return m_StayOnTop; } set { m_StayOnTop = value; } }

        public TFormCfg(string cfgSectionName)
        {
            initialize(cfgSectionName);
        }

        public TFormCfg()
        {
            initialize("");
        }

        public void SetFormCfg(Form form)
        {
            if (m_Saved)
            {
                uint width, height, desktopWidth, desktopHeight;
                int desktopLeft, desktopTop;

                desktopWidth = (uint)SystemInformation.VirtualScreen.Size.Width;
                desktopHeight = (uint)SystemInformation.VirtualScreen.Size.Height;
                // Monitors left of or above the primary one give the virtual screen a negative origin.
                desktopLeft = SystemInformation.VirtualScreen.Left;
                desktopTop = SystemInformation.VirtualScreen.Top;

                // Clamps the left edge into the virtual screen; a window wider than the screen
                // starts at its left edge. Example: left 1800, width 400, desktop 0..1920 gives
                // left 1520.
                if (m_Left < desktopLeft)
                    m_Left = desktopLeft;
                else
                {
                    width = m_Width;

                    // In C# an int plus a uint is computed as a long, so a negative left edge on a
                    // monitor left of the primary one compares correctly.
                    if (m_Left + width > desktopLeft + desktopWidth)
                    {
                        if (width > desktopWidth)
                            m_Left = desktopLeft;
                        else
                            m_Left = (int)(desktopLeft + desktopWidth - width);
                    }
                }

                // The vertical clamp works the same way: top 1000, height 300 and desktop 0..1080
                // give top 780.
                if (m_Top < desktopTop)
                    m_Top = desktopTop;
                else
                {
                    height = m_Height;

                    if (m_Top + height > desktopTop + desktopHeight)
                    {
                        if (height > desktopHeight)
                            m_Top = desktopTop;
                        else
                            m_Top = (int)(desktopTop + desktopHeight - height);
                    }
                }

                // StartPosition must be Manual, or Windows Forms replaces the bounds with its own
                // placement when the form is first shown.
                form.StartPosition = FormStartPosition.Manual;
                form.WindowState = m_State;

                switch (form.FormBorderStyle)
                {
                    // Resizable forms get the saved outer size back unchanged.
                    case FormBorderStyle.Sizable:
                    case FormBorderStyle.SizableToolWindow:
                        form.SetDesktopBounds(m_Left, m_Top, (int)m_Width, (int)m_Height);
                        break;

                    default:
                        {
                            uint neww, newh;

                            // A fixed-border form keeps its own client size and adds the saved
                            // frame: a saved width of 416 with client width 400 gives a frame of
                            // 16, so a client width of 500 yields an outer width of 516.
                            if (form.ClientSize.Width != (int)m_ClientWidth)
                                neww = (uint)form.ClientSize.Width + (m_Width - m_ClientWidth);
                            else
                                neww = m_Width;

                            if (form.ClientSize.Height != (int)m_ClientHeight)
                                newh = (uint)form.ClientSize.Height + (m_Height - m_ClientHeight);
                            else
                                newh = m_Height;

                            form.SetDesktopBounds(m_Left, m_Top, (int)neww, (int)newh);
                        }
                        break;
                }
            }
        }

        public bool GetFormCfg(Form form)
        {
            // The result tells whether any of the six geometry values differs from the last
            // capture; window state and topmost are copied without counting as a change.
            bool changed = false;

            m_State = form.WindowState;

            // Fields start at zero, so on the first capture any non-zero value counts as a change.
            if (m_Left != form.Left)
            {
                m_Left = form.Left;
                changed = true;
            }

            if (m_Top != form.Top)
            {
                m_Top = form.Top;
                changed = true;
            }

            if (m_Width != form.Size.Width)
            {
                m_Width = (uint)form.Size.Width;
                changed = true;
            }

            if (m_Height != form.Size.Height)
            {
                m_Height = (uint)form.Size.Height;
                changed = true;
            }

            if (m_ClientWidth != form.ClientSize.Width)
            {
                m_ClientWidth = (uint)form.ClientSize.Width;
                changed = true;
            }

            if (m_ClientHeight != form.ClientSize.Height)
            {
                m_ClientHeight = (uint)form.ClientSize.Height;
                changed = true;
            }

            m_StayOnTop = form.TopMost;

            // Set even when nothing changed, which enables WriteCfg and SetFormCfg from here on.
            m_Saved = true;

            return changed;
        }

        /// <summary>
        /// Clamps the form's current bounds into the virtual screen by the same rules as SetFormCfg
        /// and keeps its size; it does nothing before a capture or read, and it stores nothing back
        /// into the fields.
        /// </summary>
        public void CheckFormPosition(Form form)
        {
            uint width, height;
            int left = form.Left, top = form.Top;
            uint desktopWidth, desktopHeight;
            int desktopLeft = SystemInformation.VirtualScreen.Left, desktopTop = SystemInformation.VirtualScreen.Top;

            width = (uint)form.Width;
            height = (uint)form.Height;

            if (m_Saved)
            {
                desktopWidth = (uint)SystemInformation.VirtualScreen.Size.Width;

                if (left < desktopLeft)
                    left = desktopLeft;
                else if (left + width > desktopLeft + desktopWidth)
                {
                    if (width > desktopWidth)
                        left = desktopLeft;
                    else
                        left = (int)(desktopLeft + desktopWidth - width);
                }

                desktopHeight = (uint)SystemInformation.VirtualScreen.Size.Height;

                if (top < desktopTop)
                    top = desktopTop;
                else if (top + height > desktopTop + desktopHeight)
                {
                    if (height > desktopHeight)
                        top = desktopTop;
                    else
                        top = (int)(desktopTop + desktopHeight - height);
                }

                form.StartPosition = FormStartPosition.Manual;
                form.SetDesktopBounds(left, top, (int)width, (int)height);
            }
        }

        /// <summary>
        /// Puts the captured geometry into cfg, each value named by the section name and its own
        /// (e.g. "CfgSaveLeft"); nothing before GetFormCfg has run.
        /// </summary>
        public void WriteCfg(IDictionary<string, string> cfg)
        {
            if (!m_Saved)
                return;

            // State is stored as the enum's integer value and StayOnTop as True or False, and
            // ReadCfg parses both forms back.
            cfg[m_CfgSection + "State"] = ((int)m_State).ToString();
            cfg[m_CfgSection + "Left"] = m_Left.ToString();
            cfg[m_CfgSection + "Top"] = m_Top.ToString();
            cfg[m_CfgSection + "Width"] = m_Width.ToString();
            cfg[m_CfgSection + "Height"] = m_Height.ToString();
            cfg[m_CfgSection + "ClientWidth"] = m_ClientWidth.ToString();
            cfg[m_CfgSection + "ClientHeight"] = m_ClientHeight.ToString();
            cfg[m_CfgSection + "StayOnTop"] = m_StayOnTop.ToString();
        }

        /// <summary>
        /// Takes the geometry back as WriteCfg put it; when a value is missing or unreadable the
        /// configuration stays as it was and the result is false.
        /// </summary>
        public bool ReadCfg(IDictionary<string, string> cfg)
        {
            string[] names = { "State", "Left", "Top", "Width", "Height", "ClientWidth", "ClientHeight" };
            int[] values = new int[names.Length];
            string text;
            bool stayOnTop;

            // All values are parsed into a local array first, so a key missing halfway through
            // leaves every field unchanged.
            for (int i = 0; i < names.Length; i++)
                if (!cfg.TryGetValue(m_CfgSection + names[i], out text) || !int.TryParse(text, out values[i]))
                    return false;
            if (!cfg.TryGetValue(m_CfgSection + "StayOnTop", out text) || !bool.TryParse(text, out stayOnTop))
                return false;

            m_State = (FormWindowState)values[0];
            m_Left = values[1];
            m_Top = values[2];
            m_Width = (uint)values[3];
            m_Height = (uint)values[4];
            m_ClientWidth = (uint)values[5];
            m_ClientHeight = (uint)values[6];
            m_StayOnTop = stayOnTop;
            m_Saved = true;
            return true;
        }

        public void ActivateExtraDataAccess()
        {
            m_SaveExtraData = true;
        }

        /// <summary>
        /// Empty overridable hooks that receive a raw configuration pointer.
        /// </summary>
        protected virtual void OnReadCfg(IntPtr cfg)
        {
        }

        protected virtual void OnWriteCfg(IntPtr cfg)
        {
        }

        /// <summary>
        /// Geometry fields are not touched here; they keep their default of zero until a capture or
        /// read fills them.
        /// </summary>
        void initialize(string cfgSection)
        {
            m_CfgSection = cfgSection;
            m_Saved = false;
            m_StayOnTop = false;
            m_SaveExtraData = false;
        }
    };
}
