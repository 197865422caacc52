/*
 * Drives the PatCfgr configurator through its real forms: Start creates a TManager that opens the
 * single TMain, and the tests reach its private controls by reflection, click them and check the
 * lists, files and settings that result. Modal windows block the test inside the click, so a
 * Windows Forms timer, whose ticks still run in the modal message loop, answers them from a queue
 * filled beforehand. Each test works on a copy of Sample.cfg in its own temporary folder and
 * starts without the saved settings file; Dispose closes the form, stops the timer, removes the
 * folder and rethrows any failed answer.
 */
extern alias PatCfgrApp;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PatCfgrApp::PatCfgr;
using Xunit;

// PatCfgr as its users run it: TManager starts, opens TMain through TMainHandle; the tests click its
// buttons and menu items and answer its dialogs (Mono's message box and file dialogs). Mono's
// drawing (libgdiplus) is not thread-safe, so they run in the one collection of forms tests.
[Collection("Oblelin forms")]
public class PatCfgrTests : IDisposable
{
    /// <summary>
    /// The application's own folder, which holds Sample.cfg, the pattern library and the settings
    /// file the tests delete or move.
    /// </summary>
    static string Folder { get { return Path.GetDirectoryName(typeof(TManager).Assembly.Location); } }

    readonly string Work = Path.Combine(Path.GetTempPath(), "PatCfgrTests-" + Guid.NewGuid().ToString("N"));
    readonly string SampleFile;
    TManager Mng;
    TMain Main;

    public PatCfgrTests()
    {
        Directory.CreateDirectory(Work);
        SampleFile = Path.Combine(Work, "a.cfg");
        File.Copy(Path.Combine(Folder, "Sample.cfg"), SampleFile);
        // Dropping the settings left by an earlier test keeps this one from reopening that test's
        // file, configuration, language or window bounds.
        File.Delete(Path.Combine(Folder, TManager.SettingsFileName));
        // The timer is ticking before the first click that can open a dialog.
        Answerer.Tick += Answer;
        Answerer.Start();
    }

    public void Dispose()
    {
        // Answering No to an unsaved-changes question leaves the test's files as they are.
        Stop(DialogResult.No);
        Answerer.Dispose();
        Directory.Delete(Work, true);
        // The failure is rethrown only after cleanup, with its original stack trace kept by
        // ExceptionDispatchInfo.
        if (AnswerFailure != null)
            AnswerFailure.Throw();
    }

    void Start(string argument)
    {
        Mng = new TManager();
        // Initialize reports failure by returning false, with ErrMsg as the assertion message;
        // Single then fails unless exactly one TMain is open.
        Assert.True(Mng.Initialize(argument), Mng.ErrMsg);
        Main = Application.OpenForms.OfType<TMain>().Single();
    }

    // Closes the main form (answering the unsaved-changes question) and ends the manager, which
    // saves the settings.
    void Stop(DialogResult answer)
    {
        // Every answer the test queued must have been used by now, or a dialog it expected never
        // showed.
        Assert.Empty(Answers);
        if (Main != null && !Main.IsDisposed)
        {
            // The answer is queued before Close because the question shows inside Close; when no
            // question shows, the leftover answer is cleared below.
            OnModal(f => f.DialogResult = answer);
            Main.Close();
        }
        Answers.Clear();
        if (Mng != null)
            Mng.Dispose();
        Main = null;
        Mng = null;
    }

    /// <summary>
    /// Reads a non-public instance field declared on type; a wrong name makes GetField return null,
    /// so the call throws.
    /// </summary>
    static T Field<T>(object o, Type type, string name) { return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }

    T Get<T>(string name) { return Field<T>(Main, typeof(TMain), name); }

    /// <summary>
    /// DoEvents lets messages posted by the click be handled before the test checks the form.
    /// </summary>
    void Click(string name) { Get<Button>(name).PerformClick(); Application.DoEvents(); }

    // The answers to the modal windows to come, in order: each acts on the next one that shows.
    readonly Queue<Action<Form>> Answers = new Queue<Action<Form>>();
    /// <summary>
    /// A Windows Forms timer ticks on the UI thread, also inside a modal dialog's message loop,
    /// which is how it acts while the test waits in PerformClick or Close.
    /// </summary>
    readonly Timer Answerer = new Timer { Interval = 50 };
    /// <summary>
    /// The modal form last answered, reset to null once it hides; while set, no further answer is
    /// given.
    /// </summary>
    Form Answered;
    System.Runtime.ExceptionServices.ExceptionDispatchInfo AnswerFailure;

    void OnModal(Action<Form> act)
    {
        Answers.Enqueue(act);
    }

    void Answer(object sender, EventArgs e)
    {
        // A dialog object may be shown again, so the one answered must have closed first.
        if (Answered != null || Answers.Count == 0)
            return;
        // The last visible modal form in OpenForms is taken as the one to answer.
        Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
        if (modal == null)
            return;
        Answered = modal;
        EventHandler closed = null;
        // The handler removes itself, so a form shown again gets a fresh one and Answered is
        // cleared once per showing.
        closed = (s, a) => { modal.VisibleChanged -= closed; Answered = null; };
        modal.VisibleChanged += closed;
        // A failed answer closes its window, and the test fails when it ends.
        try
        {
            Answers.Dequeue()(modal);
        }
        catch (Exception ex)
        {
            AnswerFailure = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex);
            // Abort closes the dialog so the click that opened it returns instead of blocking the
            // test.
            modal.DialogResult = DialogResult.Abort;
        }
    }

    // Types a path into the next file dialog of TMain (dlgOpen or dlgSave) and accepts it.
    void OnFileDialog(string field, string path)
    {
        // The dialog object is read from TMain now, and the answer acts on it rather than on the
        // form passed in.
        FileDialog dialog = Get<FileDialog>(field);
        // Mono's dialog would start in its last folder, or in a missing ~/Desktop with an error box.
        dialog.InitialDirectory = Work;
        OnModal(f =>
        {
            // fileNameComboBox and openSaveButton are private fields of Mono's FileDialog; typing
            // the path and pressing the button accepts it as a user would.
            Field<ComboBox>(dialog, typeof(FileDialog), "fileNameComboBox").Text = path;
            Field<Button>(dialog, typeof(FileDialog), "openSaveButton").PerformClick();
        });
    }

    // The names of the configurations, the selected one, the active patterns and the inactive ones.
    string[] Cfgs { get { return Get<ComboBox>("cbbCfg").Items.Cast<object>().Select(o => o.ToString()).ToArray(); } }
    string Selected { get { return (string)Get<ComboBox>("cbbCfg").SelectedItem; } }
    /// <summary>
    /// Indexes are sorted so the checks ignore the order in which the list or tree shows patterns.
    /// </summary>
    int[] Active { get { return Get<ListView>("lvActivPlates").Items.Cast<ListViewItem>().Select(i => ((TPatItem)i.Tag).Index).OrderBy(i => i).ToArray(); } }
    /// <summary>
    /// Inactive patterns sit one level below the country nodes, so the country nodes themselves are
    /// not counted.
    /// </summary>
    int[] Inactive { get { return Get<TreeView>("hpTree").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => ((TPatItem)n.Tag).Index).OrderBy(i => i).ToArray(); } }

    /// <summary>
    /// Country nodes are keyed by their code, such as RU or LT.
    /// </summary>
    TreeNode Country(string code) { return Get<TreeView>("hpTree").Nodes[code]; }

    void SaveCfgAs(string name)
    {
        OnModal(f =>
        {
            // The dialog must list the current configuration names in order and keep OK disabled
            // until a name is typed.
            Assert.Equal(Cfgs, Field<ListBox>(f, typeof(TCfgSave), "lsbCfgs").Items.Cast<string>());
            Assert.False(Field<Button>(f, typeof(TCfgSave), "btOk").Enabled);
            Field<TextBox>(f, typeof(TCfgSave), "edCfg").Text = name;
            Field<Button>(f, typeof(TCfgSave), "btOk").PerformClick();
        });
        Click("btCfgSave");
    }

    /// <summary>
    /// Starting with the sample shows the library's countries in the order RU, UA, BY, KZ, LT and
    /// the sample's two configuration names, with the Russian interface texts.
    /// </summary>
    [Fact]
    public void StartShowsPatternLibraryAndReadyStatus()
    {
        Start(SampleFile);
        Assert.True(Main.Visible);
        Assert.Equal("Конфигуратор активных шаблонов", Main.Text);
        Assert.Equal("Готово", Get<ToolStripStatusLabel>("sbLabel1").Text);
        Assert.Equal(new[] { "RU", "UA", "BY", "KZ", "LT" }, Get<TreeView>("hpTree").Nodes.Cast<TreeNode>().Select(n => n.Name));
        Assert.Equal(SampleFile, Get<Label>("lbCfgFileName").Text);
        Assert.Equal(new[] { "Россия и Беларусь", "Baltic" }, Cfgs);
    }

    /// <summary>
    /// The library is moved aside only around Start and put back in finally even when Start fails,
    /// since every test loads it from the same folder.
    /// </summary>
    [Fact]
    public void MissingPatternLibraryShowsStatusWarning()
    {
        string library = Path.Combine(Folder, TManager.PatFileName);
        File.Move(library, library + ".away");
        try
        {
            Start(string.Empty);
        }
        finally
        {
            File.Move(library + ".away", library);
        }
        // Without the library the form still opens, with an empty tree and a warning in the second
        // status label.
        Assert.Equal("Can`t load patterns file", Get<ToolStripStatusLabel>("sbLabel2").Text);
        Assert.Empty(Get<TreeView>("hpTree").Nodes);
    }

    [Fact]
    public void OpenFileAndHistory()
    {
        // other holds one configuration, Baltic, with pattern 40; gone is created only after its
        // dialog answer is queued, and deleted later.
        string other = Path.Combine(Work, "b.cfg"), gone = Path.Combine(Work, "gone.cfg");
        File.WriteAllText(other, "Configurations\n\tBaltic\n\t\t40\n");
        Start(string.Empty);
        Assert.Equal(string.Empty, Get<Label>("lbCfgFileName").Text);
        // With no file every pattern is inactive.
        Assert.Equal(15, Inactive.Length);

        OnFileDialog("dlgOpen", other);
        // PerformButtonClick runs the split button's own action, which shows dlgOpen and loads the
        // file typed into it.
        Get<ToolStripSplitButton>("btOpen").PerformButtonClick();
        Assert.Equal(other, Get<Label>("lbCfgFileName").Text);
        Assert.Equal(new[] { 40 }, Active);

        OnFileDialog("dlgOpen", gone);
        File.Copy(SampleFile, gone);
        Get<ToolStripMenuItem>("miOpen").PerformClick();
        // The history lists the most recently opened file first.
        Assert.Equal(new[] { gone, other }, Get<ToolStripSplitButton>("btOpen").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        // The same configuration name is kept when the new file has it.
        Assert.Equal("Baltic", Selected);

        // A file of the history that is gone: asked, then dropped.
        File.Delete(gone);
        OnModal(f => f.DialogResult = DialogResult.Yes);
        ToolStripSplitButton open = Get<ToolStripSplitButton>("btOpen");
        // Clicking the entry of the deleted file raises a question answered Yes, which drops the
        // entry; the label still shows gone, the last file opened.
        open.DropDownItems[0].PerformClick();
        Assert.Equal(new[] { other }, open.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        Assert.Equal(gone, Get<Label>("lbCfgFileName").Text);
    }

    /// <summary>
    /// The first configuration holds 1, 2 and 20; index 1 of cbbCfg is Baltic, with 40 and 41
    /// grouped under LT.
    /// </summary>
    [Fact]
    public void SelectActivateDeactivate()
    {
        Start(SampleFile);
        Assert.Equal(new[] { 1, 2, 20 }, Active);
        Assert.DoesNotContain(1, Inactive);
        Get<ComboBox>("cbbCfg").SelectedIndex = 1;
        Assert.Equal(new[] { 40, 41 }, Active);
        Assert.Equal(new[] { "LT" }, Get<ListView>("lvActivPlates").Groups.Cast<ListViewGroup>().Select(g => g.Name));
        // The country's flag (ilFlags, ISO codes in order), the plate picture of the tree's height.
        Assert.Equal(132, Country("LT").ImageIndex);
        Assert.Equal(20, ((TPatItem)Country("UA").Nodes[0].Tag).Image.Height);

        // One pattern, then a whole country; the selected pattern is drawn on the highlight colour.
        TreeView tree = Get<TreeView>("hpTree");
        tree.SelectedNode = Country("UA").Nodes[0];
        using (var shot = new System.Drawing.Bitmap(tree.Width, tree.Height))
        {
            // The pixel two across and one down from the right end of the selected node's text
            // must have the highlight colour, so the highlight reaches past the text.
            tree.DrawToBitmap(shot, tree.ClientRectangle);
            System.Drawing.Rectangle row = tree.SelectedNode.Bounds;
            Assert.Equal(System.Drawing.SystemColors.Highlight.ToArgb(), shot.GetPixel(row.Right + 2, row.Top + 1).ToArgb());
        }
        // Adding a pattern node moves only that pattern, 10; adding a country node then moves all
        // its remaining patterns, 11 and 12, and leaves the country empty.
        Click("btAddPl");
        Assert.Equal(new[] { 10, 40, 41 }, Active);
        Get<TreeView>("hpTree").SelectedNode = Country("UA");
        Click("btAddPl");
        Assert.Equal(new[] { 10, 11, 12, 40, 41 }, Active);
        Assert.Empty(Country("UA").Nodes);

        ListView list = Get<ListView>("lvActivPlates");
        list.Items.Cast<ListViewItem>().First(i => ((TPatItem)i.Tag).Index == 11).Selected = true;
        // Removing one pattern returns it to the tree; removing a group takes every pattern of the
        // selected item's country, here 40 and 41.
        Click("btRmvPl");
        Assert.Equal(new[] { 10, 12, 40, 41 }, Active);
        Assert.Contains(11, Inactive);
        list.Items.Cast<ListViewItem>().First(i => ((TPatItem)i.Tag).Index == 40).Selected = true;
        Click("btRmvGroup");
        Assert.Equal(new[] { 10, 12 }, Active);
        // After Remove all, the library's 15 patterns are all inactive again.
        Click("btRmvAll");
        Assert.Empty(Active);
        Assert.Equal(15, Inactive.Length);
    }

    /// <summary>
    /// A new name is appended and selected; saving the same name again replaces its patterns, here
    /// after removing KZ's 30 and 31, without adding an entry; deleting the first configuration
    /// selects Baltic.
    /// </summary>
    [Fact]
    public void SaveAndDeleteNamedConfiguration()
    {
        Start(SampleFile);
        Get<TreeView>("hpTree").SelectedNode = Country("KZ");
        Click("btAddPl");
        SaveCfgAs("Kazakhstan too");
        Assert.Equal(new[] { "Россия и Беларусь", "Baltic", "Kazakhstan too" }, Cfgs);
        Assert.Equal("Kazakhstan too", Selected);
        Assert.Equal(new[] { 1, 2, 20, 30, 31 }, Active);

        // The same name again replaces it.
        Get<ListView>("lvActivPlates").Items.Cast<ListViewItem>().First(i => ((TPatItem)i.Tag).Index == 30).Selected = true;
        Click("btRmvGroup");
        SaveCfgAs("Kazakhstan too");
        Assert.Equal(3, Cfgs.Length);
        Assert.Equal(new[] { 1, 2, 20 }, Active);

        Get<ComboBox>("cbbCfg").SelectedIndex = 0;
        Click("btCfgDel");
        Assert.Equal(new[] { "Baltic", "Kazakhstan too" }, Cfgs);
        Assert.Equal("Baltic", Selected);
    }

    /// <summary>
    /// Save first copies the old file to a.~cfg, then writes the remaining configuration; btSave is
    /// enabled after a change and disabled again once saved.
    /// </summary>
    [Fact]
    public void SaveKeepsOldFileAndSaveAsSwitchesToNewFile()
    {
        string original = File.ReadAllText(SampleFile), other = Path.Combine(Work, "b.cfg");
        Start(SampleFile);
        Assert.False(Get<ToolStripButton>("btSave").Enabled);
        Click("btCfgDel");
        Assert.True(Get<ToolStripButton>("btSave").Enabled);
        Get<ToolStripButton>("btSave").PerformClick();
        Assert.Equal(original, File.ReadAllText(Path.Combine(Work, "a.~cfg")));
        Assert.Equal("Configurations\n\tBaltic\n\t\t40\n\t\t41\n", File.ReadAllText(SampleFile));
        Assert.False(Get<ToolStripButton>("btSave").Enabled);

        // Deleting Baltic as well leaves only the header line; Save As writes that to the new
        // file, makes it the open file and puts it first in the history.
        Click("btCfgDel");
        OnFileDialog("dlgSave", other);
        Get<ToolStripMenuItem>("miSaveAs").PerformClick();
        Assert.Equal("Configurations\n", File.ReadAllText(other));
        Assert.Equal(other, Get<Label>("lbCfgFileName").Text);
        Assert.Equal(other, Get<ToolStripSplitButton>("btOpen").DropDownItems[0].Text);
    }

    /// <summary>
    /// Queued answers go to dialogs in the order they appear: on closing, the question then the
    /// save-as dialog; on opening, the open dialog then the question.
    /// </summary>
    [Fact]
    public void UnsavedChangesAreAskedAbout()
    {
        // Yes on closing a new file, then its save-as dialog cancelled: the form stays open.
        Start(string.Empty);
        Get<TreeView>("hpTree").SelectedNode = Country("KZ");
        Click("btAddPl");
        SaveCfgAs("New");
        // Set here because this save-as dialog is cancelled rather than answered through
        // OnFileDialog, which would set it.
        Get<FileDialog>("dlgSave").InitialDirectory = Work;
        OnModal(f => f.DialogResult = DialogResult.Yes);
        OnModal(f => f.DialogResult = DialogResult.Cancel);
        Main.Close();
        Assert.True(Main.Visible);
        Stop(DialogResult.No);

        string original = File.ReadAllText(SampleFile);
        Start(SampleFile);
        Click("btCfgDel");
        // Cancel: the form stays open.
        OnModal(f => f.DialogResult = DialogResult.Cancel);
        Main.Close();
        Assert.True(Main.Visible);
        // Yes on opening another file: saved first.
        OnFileDialog("dlgOpen", SampleFile);
        // The open dialog shows first and the question after it, so this Yes saves the deletion to
        // SampleFile before that same file is reloaded.
        OnModal(f => f.DialogResult = DialogResult.Yes);
        Get<ToolStripSplitButton>("btOpen").PerformButtonClick();
        Assert.NotEqual(original, File.ReadAllText(SampleFile));
        Assert.Equal(new[] { "Baltic" }, Cfgs);
        // No on closing: dropped.
        Click("btCfgDel");
        Stop(DialogResult.No);
        // Only the save made on opening reached the file; the second deletion was dropped.
        Assert.Equal("Configurations\n\tBaltic\n\t\t40\n\t\t41\n", File.ReadAllText(SampleFile));
    }

    [Fact]
    public void BinaryExportOfActivePatterns()
    {
        string bin = Path.Combine(Work, "act.bin");
        Start(SampleFile);
        ContextMenuStrip menu = Get<ContextMenuStrip>("pmSaveToBin");
        ListView list = Get<ListView>("lvActivPlates");
        // The context menu opens over the active list and must be visible before its item is
        // clicked.
        menu.Show(list, System.Drawing.Point.Empty);
        Assert.True(menu.Visible);
        OnFileDialog("dlgSave", bin);
        Get<ToolStripMenuItem>("pmiSaveToBinToolStripMenuItem").PerformClick();
        // The expected bytes are those exported for the first configuration's active patterns 1, 2
        // and 20.
        Assert.Equal(new byte[] { 80, 65, 84, 66, 3, 0, 0, 0, 1, 0, 0, 0, 2, 0, 0, 0, 20, 0, 0, 0 }, File.ReadAllBytes(bin));

        // With nothing active the menu does not open.
        menu.Close();
        list.Items[0].Selected = true;
        Click("btRmvAll");
        menu.Show(list, System.Drawing.Point.Empty);
        Assert.False(menu.Visible);
    }

    /// <summary>
    /// English is the first entry of miLanguage; switching changes the form, button and status
    /// texts and the pattern descriptions, while the configuration name stays as it was.
    /// </summary>
    [Fact]
    public void LanguageSwitchesTextsAndPatternNames()
    {
        Start(SampleFile);
        ToolStripMenuItem language = Get<ToolStripMenuItem>("miLanguage");
        Assert.Equal(new[] { "English", "Russian" }, language.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        Assert.Equal("Легковой, двузначный регион", Get<ListView>("lvActivPlates").Items[0].SubItems[2].Text);

        language.DropDownItems[0].PerformClick();
        Assert.Equal("Active pattern configurator", Main.Text);
        Assert.Equal("Activate pattern(s)", Get<Button>("btAddPl").Text);
        Assert.Equal("Ready", Get<ToolStripStatusLabel>("sbLabel1").Text);
        Assert.Equal("Private car, two-digit region", Get<ListView>("lvActivPlates").Items[0].SubItems[2].Text);
        Assert.Equal("Россия и Беларусь", Selected);
    }

    /// <summary>
    /// The open file, selected configuration, language and window bounds are saved when Stop
    /// disposes the manager, and Start with an empty argument restores them.
    /// </summary>
    [Fact]
    public void SettingsSurviveRestart()
    {
        Start(SampleFile);
        Get<ComboBox>("cbbCfg").SelectedIndex = 1;
        Get<ToolStripMenuItem>("miLanguage").DropDownItems[0].PerformClick();
        Main.SetDesktopBounds(20, 30, 700, 500);
        // None would not close a question, so no unsaved-changes question is expected here and the
        // queued answer is cleared unused.
        Stop(DialogResult.None);

        Start(string.Empty);
        Assert.Equal(SampleFile, Get<Label>("lbCfgFileName").Text);
        Assert.Equal("Baltic", Selected);
        Assert.Equal("Active pattern configurator", Main.Text);
        Assert.Equal(new System.Drawing.Rectangle(20, 30, 700, 500), Main.DesktopBounds);
    }
}
