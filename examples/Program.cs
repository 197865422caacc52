// One short example per library, chosen by the first argument: mono Examples.exe NAME [ARGS...]
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        string name = args.Length > 0 ? args[0] : "";
        switch (name)
        {
            case "torri": return Torri();
            case "part": return Part(args);
            case "hw": return Hw();
            case "cm": return Cm(args);
            case "oblelin": return Oblelin(args);
        }
        Console.Error.WriteLine("usage: Examples.exe torri | part URL FILE.jpg | hw | cm CODE | oblelin [LANGUAGE]");
        return 2;
    }

    // Fill a Localization and print its texts.
    static int Torri()
    {
        var loc = new TorriRia.Localization { HeaderText = "Face attributes", GroupBoxText = "Attributes",
            age = "Age", gender = "Gender", emotion = "Emotion", liveness = "Liveness" };
        foreach (var p in typeof(TorriRia.Localization).GetProperties())
            Console.WriteLine("{0} = {1}", p.Name, p.GetValue(loc) ?? "(null)");
        return 0;
    }

    // Register a client for the server at URL and print what it answers for the image.
    static int Part(string[] args)
    {
        Executer.Register(1, args[1], null, 0, 3600);
        string reply = Executer.Inst(1).Execute(File.ReadAllBytes(args[2]));
        Console.WriteLine(reply ?? "(null: no reply)");
        Executer.Destroy(1);
        return reply != null ? 0 : 1;
    }

    // Print this machine's name as TWMIInfo reads it through WMI.
    static int Hw()
    {
        using (var wmi = new Oblelin.HwPlatformInfoManaged.TWMIInfo())
            Console.WriteLine(wmi.GetComputerName());
        return 0;
    }

    // Check a container code and print the engine's confidence, valid and result figures.
    static int Cm(string[] args)
    {
        using (var accr = new cm.cmAccr())
        {
            bool valid = accr.CheckCode(args[1]);
            Console.WriteLine("confidence = {0}, valid = {1}", accr.GetCodeConfidence(), valid);
            int err = accr.GetResult();
            Console.WriteLine("result {0}: code length = {1}, confidence = {2}, images = {3}",
                err, accr.GetCodeLength(), accr.GetConfidence(), accr.GetNumberOfImages());
            return valid ? 0 : 1;
        }
    }

    // Translate a small form from Examples.LANGUAGE.lng (beside Examples.exe) and print its texts.
    static int Oblelin(string[] args)
    {
        using (var local = new dNet.TFormLocal())
        using (var form = new System.Windows.Forms.Form { Name = "Example", Text = "form" })
        {
            var button = new System.Windows.Forms.Button { Name = "btGo", Text = "go" };
            form.Controls.Add(button);
            if (!local.Initialize(IntPtr.Zero, typeof(Program).Assembly))
                return 1;
            Console.WriteLine("languages: " + string.Join(", ", local.GetLanguages()));
            if (!local.SetLanguage(args.Length > 1 ? args[1] : "English"))
                return 1;
            local.Execute(form, null);
            Console.WriteLine("{0}: {1} / {2}", local.GetLanguage(), form.Text, button.Text);
        }
        return 0;
    }
}
