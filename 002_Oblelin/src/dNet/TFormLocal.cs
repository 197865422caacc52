/*
 * Translates a WinForms form and its controls with strings looked up by Key and KeyI, and moves
 * each control onto the configured font family. ExecuteS first selects a section, then picks a
 * ToolTip for hints. It then walks the form and each component control depth first, setting texts,
 * item texts, column headers and hints. Every Execute entry does nothing while the file pointer is
 * null. Dispose releases the native objects first and then disposes the file, the helper and the
 * logger wrappers.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Oblelin.DnfMngManaged;

namespace dNet
{
public partial class TFormLocal : IDisposable
{
  private readonly NativeRecordHandle m_LoggerWrp;
  private readonly LfmHelper m_LfmHlp;
  private readonly LocalFilePointer m_File;
  private string m_FileName;
  private string m_Language;
  private string m_FontName;
  /// <summary>
  /// Only ExecuteS sets this field. ExecuteC keeps whatever the last ExecuteS left here, so its
  /// hints go to that form's ToolTip, or nowhere if that form had none.
  /// </summary>
  private ToolTip m_FormToolTip;

  public bool Initialize(IntPtr handle, Assembly assembly)
  {
    // With no assembly, the name is the executable's file name including its extension, e.g.
    // App.exe. An assembly supplies its simple name instead, e.g. App.
    if (assembly == null)
      return this.Initialize(handle, assembly, Path.GetFileName(Application.ExecutablePath));
    return this.Initialize(handle, assembly, assembly.GetName().Name);
  }

  public string GetLanguage()
  {
    return this.m_Language;
  }

  public void Execute(Form form, IContainer components)
  {
    this.ExecuteS(form.Name, form, components);
  }

  public unsafe void ExecuteS(string section, Form form, IContainer components)
  {
    if (this.m_File.op_Implicit() == null)
      return;
    // The section is selected before any lookup, so Key and KeyI read from it. Execute passes the
    // form's Name here.
    this.Section(section);
    this.m_FormToolTip = null;
    if (components != null)
    {
      // The field is assigned before the break, so it ends as the first ToolTip found, or null
      // when there is none.
      foreach (Component component in components.Components)
      {
        ToolTip toolTip = component as ToolTip;
        this.m_FormToolTip = toolTip;
        if (toolTip != null)
          break;
      }
    }
    this.handleControl(form);
    if (components == null)
      return;
    foreach (Component component in components.Components)
    {
      Control control = component as Control;
      if (control != null)
        this.handleControl(control);
    }
  }

  public unsafe void ExecuteC(Control control)
  {
    if (this.m_File.op_Implicit() == null)
      return;
    this.handleControl(control);
  }

  public unsafe void ExecuteC(Control.ControlCollection controls)
  {
    if (this.m_File.op_Implicit() == null)
      return;
    foreach (Control control in controls)
      this.handleControl(control);
  }

  private void handleControl(Control control)
  {
    // Children are handled before their parent, so every nested control is translated and given
    // the new font.
    foreach (Control child in control.Controls)
      this.handleControl(child);
    this.setFont(control);
    // Hints use the name prefixed with h_, e.g. h_btnOk for btnOk. A missing key returns the null
    // default and leaves the hint unchanged.
    string hint = this.Key("h_" + control.Name, null);
    if (hint != null && this.m_FormToolTip != null)
      this.m_FormToolTip.SetToolTip(control, hint);
    switch (control)
    {
      case TabControl tabControl:
        foreach (TabPage tabPage in tabControl.TabPages)
        {
          string text = this.Key(tabPage.Name, null);
          if (text != null)
            tabPage.Text = text;
        }
        break;
      case ComboBox comboBox:
        for (int index = 0; index < comboBox.Items.Count; ++index)
        {
          // Both index key styles are tried. When both exist, name:index wins because it is
          // applied last, e.g. cbMode:2 overrides KeyI(cbMode, 2).
          string text = this.KeyI(control.Name, (uint) index, null);
          if (text != null)
            comboBox.Items[index] = text;
          text = this.Key(control.Name + ":" + index, null);
          if (text != null)
            comboBox.Items[index] = text;
        }
        break;
      case ListBox listBox:
        for (int index = 0; index < listBox.Items.Count; ++index)
        {
          string text = this.KeyI(control.Name, (uint) index, null);
          if (text != null)
            listBox.Items[index] = text;
          text = this.Key(control.Name + ":" + index, null);
          if (text != null)
            listBox.Items[index] = text;
        }
        break;
      case ListView listView:
        if (listView.View == View.Details)
        {
          for (int column = 0; column < listView.Columns.Count; ++column)
          {
            string text = this.KeyI(control.Name, (uint) column, null);
            if (text != null)
              listView.Columns[column].Text = text;
            text = this.Key(control.Name + ":" + column, null);
            if (text != null)
              listView.Columns[column].Text = text;
            for (int row = 0; row < listView.Items.Count; ++row)
            {
              // Cells use name:column:row. Column 0 is the item's own text, and higher columns are
              // written only when that row already has that subitem.
              string cell = this.Key(control.Name + ":" + column + ":" + row, null);
              if (cell != null)
              {
                if (column == 0)
                  listView.Items[row].Text = cell;
                else if (column < listView.Items[row].SubItems.Count)
                  listView.Items[row].SubItems[column].Text = cell;
              }
            }
          }
        }
        else
        {
          for (int index = 0; index < listView.Items.Count; ++index)
          {
            string text = this.KeyI(control.Name, (uint) index, null);
            if (text != null)
              listView.Items[index].Text = text;
            text = this.Key(control.Name + ":" + index, null);
            if (text != null)
              listView.Items[index].Text = text;
          }
        }
        break;
      case ToolStrip toolStrip:
        foreach (ToolStripItem item in toolStrip.Items)
          this.handleToolStripItem(item);
        break;
      case ToolBar toolBar:
        foreach (ToolBarButton toolBarButton in toolBar.Buttons)
        {
          string text = this.Key(toolBarButton.Name, null);
          if (text != null)
            toolBarButton.Text = text;
          // Toolbar buttons keep their own ToolTipText, so their hints don't depend on the form's
          // ToolTip.
          string buttonHint = this.Key("h_" + toolBarButton.Name, null);
          if (buttonHint != null)
            toolBarButton.ToolTipText = buttonHint;
        }
        break;
      default:
        {
          string text = this.Key(control.Name, null);
          if (text != null)
            control.Text = text;
        }
        break;
    }
  }

  private void handleToolStripItem(ToolStripItem item)
  {
    string hint = this.Key("h_" + item.Name, null);
    if (hint != null)
      item.ToolTipText = hint;
    string text = this.Key(item.Name, null);
    switch (item)
    {
      // A dropdown item recurses into its submenu entries before taking its own text.
      case ToolStripDropDownItem dropDownItem:
        foreach (ToolStripItem child in dropDownItem.DropDownItems)
          this.handleToolStripItem(child);
        if (text != null)
          dropDownItem.Text = text;
        break;
      case ToolStripComboBox toolStripComboBox:
        for (int index = 0; index < toolStripComboBox.Items.Count; ++index)
        {
          // A combo box in a tool strip takes only name:index keys. Its own name key is not
          // applied.
          string itemText = this.Key(toolStripComboBox.Name + ":" + index, null);
          if (itemText != null)
            toolStripComboBox.Items[index] = itemText;
        }
        break;
      default:
        if (text != null)
          item.Text = text;
        break;
    }
  }

  private void setFont(Control control)
  {
    Font font = control.Font;
    // Only the family changes. Size, style and unit are carried over from the current font.
    control.Font = new Font(this.m_FontName, font.Size, font.Style, font.Unit);
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      // The nested finally blocks run every later disposal even when an earlier step throws. The
      // order is native release, file, helper, logger.
      try
      {
        this.releaseNative();
      }
      finally
      {
        try
        {
          this.m_File.Dispose();
        }
        finally
        {
          try
          {
            this.m_LfmHlp.Dispose();
          }
          finally
          {
            this.m_LoggerWrp.Dispose();
          }
        }
      }
    }
    else
    {
      // A Dispose call with disposing false is treated as a missed close and throws.
      this.throwNotClosed();
    }
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }

  private void releaseNative()
  {
    // Releases the file, then the helper's root object, then unloads the helper, before any
    // wrapper is disposed.
    this.m_File.Release();
    this.m_LfmHlp.RootObj.Release();
    this.m_LfmHlp.Unload();
  }

  private void throwNotClosed()
  {
    throw new Exception("Object [dNet::TFormLocal] must be properly closed");
  }
}
}
