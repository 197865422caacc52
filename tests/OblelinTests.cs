/*
 * Exercises the Oblelin libraries. On the managed side: TFormCfg saving and restoring form bounds,
 * TFormLocal translating a form from .lng language files, a TFormsManager that opens forms and
 * ends the message loop, and the FormUtils and Utils helpers. On the native side: StringConvertor,
 * NativeModule loading and unloading, and native wrappers that must tolerate a second Dispose and
 * read null once released. The form tests write their language files beside the test assembly
 * under the Name constant, and pass that name and assembly to Initialize.
 */
extern alias OblelinLib;

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using dNet;
using Oblelin.DnfMngManaged;
using Xunit;

// Windows Forms tests of one collection run one after another.
[Collection("Oblelin forms")]
public class OblelinFormTests
{
    /// <summary>
    /// Base name of the .lng files. Initialize is given the same name together with the test
    /// assembly.
    /// </summary>
    const string Name = "OblelinTests";

    /// <summary>
    /// Folder of the test assembly, where WriteLanguage puts the files that Initialize then finds.
    /// </summary>
    static string Folder { get { return Path.GetDirectoryName(typeof(OblelinFormTests).Assembly.Location); } }

    static void WriteLanguage(string language, string text)
    {
        // Files are written with a UTF-8 byte-order mark. Each call overwrites the file, so every
        // test replaces what an earlier one wrote.
        File.WriteAllText(Path.Combine(Folder, Name + "." + language + ".lng"), text, new UTF8Encoding(true));
    }

    [Fact]
    public void SetFormCfgClampsIntoScreen()
    {
        Size screen = SystemInformation.VirtualScreen.Size;
        var cfg = new TFormCfg("Main");
        using (var form = new Form { StartPosition = FormStartPosition.Manual, Size = new Size(400, 300) })
        {
            // Saved with the 400x300 form hanging 100 by 50 pixels past the bottom-right corner.
            // SetFormCfg on a new form must pull it back so its bounds end at the screen edge. A
            // position saved at -30,-20 comes back as 0,0, even though the form has moved to 5,5
            // in the meantime.
            form.Location = new Point(screen.Width - 100, screen.Height - 50);
            cfg.GetFormCfg(form);
        }
        using (var form = new Form())
        {
            cfg.SetFormCfg(form);
            Assert.Equal(new Rectangle(screen.Width - 400, screen.Height - 300, 400, 300), form.Bounds);
        }
        using (var form = new Form { StartPosition = FormStartPosition.Manual, Size = new Size(400, 300) })
        {
            form.Location = new Point(-30, -20);
            cfg.GetFormCfg(form);
            form.Location = new Point(5, 5);
            cfg.SetFormCfg(form);
            Assert.Equal(new Point(0, 0), form.Location);
        }
    }

    [Fact]
    public void FixedBorderKeepsSavedFrame()
    {
        // SetFormCfg's own example: saved 316x239 outer, 300x200 client; current client 320x240.
        var cfg = new TFormCfg();
        // Sets the saved fields by reflection, so the example's numbers reach SetFormCfg without a
        // real save. m_Saved marks them as saved.
        foreach (var field in new[] { Tuple.Create("m_Width", 316u), Tuple.Create("m_Height", 239u),
                                      Tuple.Create("m_ClientWidth", 300u), Tuple.Create("m_ClientHeight", 200u) })
            typeof(TFormCfg).GetField(field.Item1, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cfg, field.Item2);
        typeof(TFormCfg).GetField("m_Saved", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cfg, true);
        using (var form = new Form { FormBorderStyle = FormBorderStyle.FixedSingle, ClientSize = new Size(320, 240) })
        {
            cfg.SetFormCfg(form);
            // With a fixed border, the saved frame of 16 by 39 (316-300, 239-200) is kept around
            // the current 320x240 client area, giving 336x279.
            Assert.Equal(new Size(336, 279), form.Size);
        }
    }

    [Fact]
    public void CheckFormPositionOnlyAfterSave()
    {
        var cfg = new TFormCfg();
        using (var form = new Form { StartPosition = FormStartPosition.Manual, Size = new Size(200, 100) })
        {
            form.Location = new Point(-50, -40);
            // Before any GetFormCfg the off-screen form is left at -50,-40. Once a configuration
            // is saved, CheckFormPosition moves it to 0,0.
            cfg.CheckFormPosition(form);
            Assert.Equal(new Point(-50, -40), form.Location);
            cfg.GetFormCfg(form);
            cfg.CheckFormPosition(form);
            Assert.Equal(new Point(0, 0), form.Location);
        }
    }

    /// <summary>
    /// Holds one control of each kind the translation test covers: a button with a tooltip, combo
    /// items, list view columns and a cell, menu items, and old-style toolbar buttons. Each Name is
    /// its key in the language file. Tips is created inside Parts, the container that Execute is
    /// given.
    /// </summary>
    class TestForm : Form
    {
        public readonly Container Parts = new Container();
        public readonly ToolTip Tips;
        public readonly Button btGo = new Button { Name = "btGo", Text = "go" };
        public readonly ComboBox cbMode = new ComboBox { Name = "cbMode" };
        public readonly ListView lvList = new ListView { Name = "lvList", View = View.Details };
        public readonly MenuStrip msMain = new MenuStrip { Name = "msMain" };
        public readonly ToolStripMenuItem miFile = new ToolStripMenuItem("file") { Name = "miFile" };
        public readonly ToolStripMenuItem miOpen = new ToolStripMenuItem("open") { Name = "miOpen" };
        public readonly ToolBar tbMain = new ToolBar { Name = "tbMain" };
        public readonly ToolBarButton tbOpen = new ToolBarButton("open") { Name = "tbOpen" };

        public TestForm()
        {
            Name = "TestForm";
            Text = "form";
            Tips = new ToolTip(Parts);
            cbMode.Items.AddRange(new object[] { "a", "b" });
            lvList.Columns.Add("c0");
            lvList.Columns.Add("c1");
            lvList.Items.Add(new ListViewItem(new[] { "r0", "r0c1" }));
            miFile.DropDownItems.Add(miOpen);
            msMain.Items.Add(miFile);
            tbMain.Buttons.Add(tbOpen);
            Controls.AddRange(new Control[] { btGo, cbMode, lvList, msMain, tbMain });
        }
    }

    [Fact]
    public void TranslatesFormFromLanguageFile()
    {
        string font = FontFamily.GenericMonospace.Name;
        // [Common] FontName sets the font. Name=text sets Text and h_Name sets the tooltip.
        // cbMode[i] and cbMode:i both address item i, and index 1 ends as "Second", not "indexed".
        // lvList[0] and lvList:1 set column headers, and lvList:1:0 sets subitem 1 of row 0.
        // Spaces around = are trimmed, and CRLF endings and a leading ; line still parse.
        WriteLanguage("English", "; test\n[Common]\nFontName=" + font + "\n[TestForm]\nTestForm = Form title\nbtGo=Go\r\n" +
            "h_btGo=Start it\ncbMode[0]=First\ncbMode[1]=indexed\ncbMode:1=Second\nlvList[0]=Name\nlvList:1=Value\n" +
            "lvList:1:0=cell\nmiFile=File\nmiOpen=Open\nh_miOpen=Open a file\ntbOpen=Open it\nh_tbOpen=Opens\n");
        WriteLanguage("Russian", "[TestForm]\nbtGo=Пуск\n");
        using (var local = new TFormLocal())
        using (var form = new TestForm())
        {
            local.Execute(form, form.Parts);
            // Before Initialize, Execute leaves the form untouched.
            Assert.Equal("go", form.btGo.Text);

            Assert.True(local.Initialize(IntPtr.Zero, typeof(OblelinFormTests).Assembly, Name));
            Assert.Equal(new[] { "English", "Russian" }, local.GetLanguages());
            Assert.True(local.SetLanguage("English"));
            Assert.Equal("English", local.GetLanguage());
            local.Execute(form, form.Parts);

            Assert.Equal("Form title", form.Text);
            Assert.Equal("Go", form.btGo.Text);
            Assert.Equal("Start it", form.Tips.GetToolTip(form.btGo));
            Assert.Equal(font, form.btGo.Font.Name);
            Assert.Equal(new object[] { "First", "Second" }, new object[] { form.cbMode.Items[0], form.cbMode.Items[1] });
            Assert.Equal("Name", form.lvList.Columns[0].Text);
            Assert.Equal("Value", form.lvList.Columns[1].Text);
            Assert.Equal("cell", form.lvList.Items[0].SubItems[1].Text);
            Assert.Equal("File", form.miFile.Text);
            Assert.Equal("Open", form.miOpen.Text);
            Assert.Equal("Open a file", form.miOpen.ToolTipText);
            Assert.Equal("Open it", form.tbOpen.Text);
            Assert.Equal("Opens", form.tbOpen.ToolTipText);

            // Key reads from the section chosen by Section and returns the given default for a key
            // that section lacks. SetLanguage with an unknown language returns false and keeps the
            // current language.
            local.Section("TestForm");
            Assert.Equal("fallback", local.Key("missing", "fallback"));
            Assert.False(local.SetLanguage("Klingon"));
            Assert.Equal("English", local.GetLanguage());
        }
    }

    class Handle : TFormHandle
    {
        /// <summary>
        /// Each handle gets a fresh TFormCfg, which is saved by the time the loop ends (IsSaved is
        /// checked at the end of the test).
        /// </summary>
        public Handle(TFormsManager manager) : base(manager, new TFormCfg()) { }

        public readonly TFormCtrls Ctrls = new TFormCtrls();

        public override Form OnCreateForm()
        {
            var form = new TestForm();
            // Attach ties the form's controls to the manager's TFormLocal, so later SetLanguage
            // calls retranslate the open form. After Detach they no longer do, as the test checks.
            Ctrls.Attach(form, form.Parts, Manager.Local);
            return form;
        }
    }

    class Manager : TFormsManager
    {
        protected override TFormHandle OnCreateHandle(string type)
        {
            // For any other type this returns null, and OpenForm then returns null too.
            return type == "Test" ? new Handle(this) : null;
        }
    }

    [Fact]
    public void Framework_OpensTranslatesAndEndsLoopWithLastForm()
    {
        WriteLanguage("English", "[TestForm]\nbtGo=Go\n");
        WriteLanguage("Russian", "[TestForm]\nbtGo=Пуск\n");
        using (var manager = new Manager())
        {
            Assert.True(manager.Local.Initialize(IntPtr.Zero, typeof(OblelinFormTests).Assembly, Name));
            Assert.True(manager.Local.SetLanguage("English"));
            Assert.Null(manager.OpenForm("Other"));
            var handle = (Handle)manager.OpenForm("Test");
            var form = (TestForm)handle.Form;
            Assert.True(form.Visible);
            Assert.Equal("Go", form.btGo.Text);
            Assert.True(manager.Local.SetLanguage("Russian"));
            Assert.Equal("Пуск", form.btGo.Text);
            handle.Ctrls.Detach();
            Assert.True(manager.Local.SetLanguage("English"));
            Assert.Equal("Пуск", form.btGo.Text);

            bool timedOut = false;
            // close shows a modal dialog that closes itself, then closes the form. guard calls
            // ExitThread after 10 seconds and records the timeout, so a loop that never ends fails
            // the test instead of hanging it.
            var close = new Timer { Interval = 50 };
            // A modal loop ended before the last form closes must not keep the outer loop running.
            close.Tick += (s, e) => { close.Stop(); using (var dialog = new Form()) { dialog.Shown += (d, a) => dialog.Close(); dialog.ShowDialog(); } form.Close(); };
            var guard = new Timer { Interval = 10000 };
            guard.Tick += (s, e) => { guard.Stop(); timedOut = true; Application.ExitThread(); };
            close.Start();
            guard.Start();
            // Run is given no form, so it returns only when the loop is ended: after the last form
            // closes, or when guard calls ExitThread.
            Application.Run();
            guard.Stop();
            Assert.False(timedOut);
            // Closing the form saved its bounds into the handle's TFormCfg.
            Assert.True(handle.FormCfg.IsSaved);
        }
    }

    [Fact]
    public void ClickBlinkMemoryStream()
    {
        using (var form = new Form())
        using (var button = new Button())
        using (var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, BackColor = Color.White })
        {
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            form.Controls.Add(button);
            // Both overloads, with and without the form, raise Click once each.
            FormUtils.ClickButton(form, button);
            FormUtils.ClickButton(button);
            Assert.Equal(2, clicks);

            // After BlinkComboBox returns, the colour and FlatStyle are as they were.
            FormUtils.BlinkComboBox(combo);
            Assert.Equal(Color.White, combo.BackColor);
            Assert.Equal(FlatStyle.Standard, combo.FlatStyle);
        }
        // The native buffer is freed before the stream is read, and the stream still holds 1, 2,
        // 3. So CreateMemoryStream keeps its own copy of the bytes.
        IntPtr buffer = Marshal.AllocHGlobal(3);
        Marshal.Copy(new byte[] { 1, 2, 3 }, 0, buffer, 3);
        MemoryStream stream;
        unsafe { stream = Utils.CreateMemoryStream(buffer.ToPointer(), 3); }
        Marshal.FreeHGlobal(buffer);
        Assert.Equal(new byte[] { 1, 2, 3 }, stream.ToArray());
    }
}

public class OblelinNativeTests
{
    [Fact]
    public unsafe void StringConvertorAssignsAndCopies()
    {
        // The same Cyrillic text comes back through the narrow and the wide pointer. op_Assign
        // returns the new value: empty for null, and a char array's text, which CharArray then
        // also holds.
        var convertor = new OblelinLib::dNet.StringConvertor("Пуск");
        sbyte* narrow = convertor.NativeCharPtr;
        char* wide = convertor.NativeWideCharPtrC;
        Assert.Equal("Пуск", Marshal.PtrToStringAnsi((IntPtr)narrow));
        Assert.Equal("Пуск", new string(wide));
        Assert.Equal("", convertor.op_Assign((string)null));
        Assert.Equal("ab", convertor.op_Assign(new[] { 'a', 'b' }));
        Assert.Equal("ab", new string(convertor.CharArray));
        // A second Dispose must not throw.
        convertor.Dispose();
        convertor.Dispose();
    }

    /// <summary>
    /// OnLoad can refuse a load: it writes an error code, which LoadByParent passes back to its
    /// caller, and returns false, after which CheckLoad is false.
    /// </summary>
    class Rejecting : NativeModule
    {
        protected override unsafe bool OnLoad(uint* error)
        {
            *error = 42;
            return false;
        }
    }

    /// <summary>
    /// Calls Dispose(false), the path a finalizer takes.
    /// </summary>
    class Finalized : NativeModule
    {
        public void DisposeAsFinalizer() { Dispose(false); }
    }

    class Parent : NativeModule
    {
        /// <summary>
        /// Library is the loaded module's handle, given to a child's LoadByParent as its parent.
        /// </summary>
        public unsafe HINSTANCE__* Handle { get { return Library; } }
    }

    [Fact]
    public unsafe void LoadByPathOrParentRejectUnload()
    {
        uint error = 0;
        using (var parent = new Parent())
        using (var child = new NativeModule())
        using (var rejecting = new Rejecting())
        using (var missing = new NativeModule())
        using (var helper = new LfmHelper { FileName = "dnfmng.dll" })
        {
            // With a null parent the file is looked up in the application base directory, and
            // FilePath is that full path. A child loaded through a parent's handle is found in the
            // parent's directory.
            Assert.True(parent.LoadByParent(null, "lfm.dll", &error));
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lfm.dll"), parent.FilePath);
            Assert.True(child.LoadByParent(parent.Handle, "libdnfmng.so", &error));
            Assert.Equal(Path.GetDirectoryName(parent.FilePath), Path.GetDirectoryName(child.FilePath));
            child.Unload();
            Assert.False(child.CheckLoad());
            parent.Unload();

            Assert.False(rejecting.LoadByParent(null, "liblfm.so", &error));
            Assert.Equal(42u, error);
            Assert.False(rejecting.CheckLoad());

            // nosuch.dll fails with error 126. An LfmHelper pointed at dnfmng.dll fails in Load
            // with 127, unlike the default LfmHelper used in WrappersReleaseOnce.
            Assert.False(missing.LoadByParent(null, "nosuch.dll", &error));
            Assert.Equal(126u, error);

            Assert.False(helper.Load(null, &error));
            Assert.Equal(127u, error);
        }
        // The finalizer's path throws nothing: on the finalizer thread that would end the process.
        new Finalized().DisposeAsFinalizer();
    }

    [Fact]
    public unsafe void WrappersReleaseOnce()
    {
        // Each wrapper is disposed twice in a row, and afterwards each reads null through
        // op_Implicit. A new NativeRecordHandle already holds a record before that.
        var guid = new GuidHandle((_GUID*)Marshal.AllocHGlobal(16).ToPointer());
        var buffer = new NativeBuffer();
        var record = new NativeRecordHandle();
        Assert.True(record.op_Implicit() != null);
        foreach (IDisposable wrapper in new IDisposable[] { guid, guid, buffer, buffer, record, record })
            wrapper.Dispose();
        Assert.True(guid.op_Implicit() == null && buffer.op_Implicit() == null && record.op_Implicit() == null);

        uint error = 0;
        // A one-section language file beside the test assembly, opened through the helper's native
        // interface.
        string path = Path.Combine(Path.GetDirectoryName(typeof(OblelinNativeTests).Assembly.Location), "lng.tmp");
        File.WriteAllText(path, "[S]\nk=v\n");
        var file = new LocalFilePointer();
        using (var helper = new LfmHelper())
        {
            Assert.True(helper.Load(null, &error));
            Assert.True(helper.RootObj.op_Implicit() != null);
            ILocalFile* opened = null;
            var name = Marshal.StringToHGlobalAnsi(path);
            // Open returns 0 on success and writes the opened file into opened. That file is
            // handed to a LocalFilePointer, which must survive a second Dispose and then read
            // null.
            Assert.Equal(0u, helper.op_MemberSelection()->Open((sbyte*)name, &opened));
            Marshal.FreeHGlobal(name);
            file.op_Assign(opened);
            file.Dispose();
            file.Dispose();
            Assert.True(file.op_Implicit() == null);
            // The helper is closed first, then its root object is released by hand. After Release
            // the root pointer reads null.
            helper.Close();
            helper.RootObj.Release();
            Assert.True(helper.RootObj.op_Implicit() == null);
        }
    }
}
