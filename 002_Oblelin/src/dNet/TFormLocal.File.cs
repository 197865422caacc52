using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Oblelin.DnfMngManaged;

namespace dNet
{
public partial class TFormLocal
{
  /// <summary>
  /// Language files are "name.Language.lng" (UTF-8 text, format in the README), beside the
  /// assembly that Initialize names.
  /// </summary>
  private const string FileExtension = ".lng";

  private string m_Directory;
  private string m_Name;

  /// <summary>
  /// Raised after SetLanguage has opened another language file, so that attached forms are
  /// translated again.
  /// </summary>
  internal event EventHandler LanguageChanged;

  public TFormLocal()
  {
    this.m_LoggerWrp = new NativeRecordHandle();
    this.m_LfmHlp = new LfmHelper();
    this.m_File = new LocalFilePointer();
    this.m_Language = string.Empty;
  }

  /// <summary>
  /// Loads the localization module from the folder of the parent module (handle; IntPtr.Zero
  /// is the program itself) and remembers where the language files are: beside the assembly,
  /// or beside the executable when it is null. No language is open until SetLanguage.
  /// </summary>
  public unsafe bool Initialize(IntPtr handle, Assembly assembly, string name)
  {
    string location = assembly == null ? Application.ExecutablePath : assembly.Location;
    this.m_Directory = Path.GetDirectoryName(location);
    this.m_Name = name;
    if (this.m_LfmHlp.CheckLoad())
      return true;
    uint error = 0;
    return this.m_LfmHlp.Load((HINSTANCE__*) handle.ToPointer(), &error);
  }

  /// <summary>
  /// The languages that have a file, sorted; empty before Initialize.
  /// </summary>
  public string[] GetLanguages()
  {
    List<string> languages = new List<string>();
    if (this.m_Directory == null)
      return languages.ToArray();
    string prefix = this.m_Name + ".";
    foreach (string path in Directory.GetFiles(this.m_Directory, prefix + "*" + FileExtension))
    {
      string file = Path.GetFileNameWithoutExtension(path);
      languages.Add(file.Substring(prefix.Length));
    }
    languages.Sort(StringComparer.Ordinal);
    return languages.ToArray();
  }

  /// <summary>
  /// Opens the language's file in place of the current one and takes its font family
  /// ("FontName" in [Common]; the default font's family when missing). When the file can't be
  /// opened, the current language stays and the result is false.
  /// </summary>
  public unsafe bool SetLanguage(string language)
  {
    IResourceObject* root = this.m_LfmHlp.op_MemberSelection();
    if (root == null || this.m_Directory == null)
      return false;
    string fileName = Path.Combine(this.m_Directory, this.m_Name + "." + language + FileExtension);
    ILocalFile* file = null;
    using (StringConvertor fileNameConvertor = new StringConvertor(fileName))
    {
      if (root->Open(fileNameConvertor.NativeCharPtr, &file) != 0)
        return false;
    }
    this.m_File.op_Assign(file);
    this.m_FileName = fileName;
    this.m_Language = language;
    this.Section("Common");
    this.m_FontName = this.Key("FontName", Control.DefaultFont.FontFamily.Name);
    if (this.LanguageChanged != null)
      this.LanguageChanged(this, EventArgs.Empty);
    return true;
  }

  /// <summary>
  /// Makes the section current for Key and KeyI; false when the file has no such section.
  /// </summary>
  public unsafe bool Section(string name)
  {
    ILocalFile* file = this.m_File.op_Implicit();
    if (file == null)
      return false;
    using (StringConvertor nameConvertor = new StringConvertor(name))
      return file->Section(nameConvertor.NativeCharPtr);
  }

  /// <summary>
  /// The key's text in the current section, or defValue when there is none or no file is open.
  /// </summary>
  public unsafe string Key(string key, string defValue)
  {
    ILocalFile* file = this.m_File.op_Implicit();
    if (file == null)
      return defValue;
    using (StringConvertor keyConvertor = new StringConvertor(key))
      return fromUtf8(file->Key(keyConvertor.NativeCharPtr), defValue);
  }

  /// <summary>
  /// The indexed key "key[index]" in the current section, or defValue.
  /// </summary>
  public unsafe string KeyI(string key, uint index, string defValue)
  {
    ILocalFile* file = this.m_File.op_Implicit();
    if (file == null)
      return defValue;
    using (StringConvertor keyConvertor = new StringConvertor(key))
      return fromUtf8(file->KeyI(keyConvertor.NativeCharPtr, index), defValue);
  }

  private static unsafe string fromUtf8(sbyte* text, string defValue)
  {
    if (text == null)
      return defValue;
    int length = 0;
    while (text[length] != 0)
      ++length;
    return new string(text, 0, length, Encoding.UTF8);
  }
}
}
