/*
 * Shows a modal dialog for choosing a configuration name to save under. Picking an entry in the
 * list copies its text into the edit box. OK is enabled only while that box is non-empty, and
 * clicking it writes the text to the result object passed in. The constructor attaches the form to
 * the shared controls helper, and disposal detaches it before the components are released.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;


using dNet;

namespace PatCfgr
{
	internal enum TStatusState
	{
		Find = 0,
		Load = 1,
		Ready = 2,
		Entry = 3,
		Error = 4,
		Save = 5,
		Update = 6,
		Warning = 7,
		Attention = 8,
		Last = 9
	}

	internal partial class TCfgSave : System.Windows.Forms.Form
	{
		private ListBox lsbCfgs;
		private TextBox edCfg;
		private Button btOk;
		private Button btCancel;
		private TFormCtrls Ctrls;
		private TManager Mng;
		private unsafe Oblelin.ConfigSet* Cfgs;
		private TStrResult Dst;
		private Container components;

		/// <summary>
		/// If anything in the try throws, constructed stays false and the finally disposes the partly
		/// built form before the exception propagates.
		/// </summary>
		public unsafe TCfgSave(TFormCtrls ctrls, TManager mng, Form owner, Oblelin.ConfigSet* ct, TStrResult dst)
		{
			this.Ctrls = ctrls;
			this.Mng = mng;
			bool constructed = false;
			try
			{
				this.InitializeComponent();
				this.Owner = owner;
				this.Cfgs = ct;
				this.Dst = dst;
				this.Ctrls.Attach(this, this.components, this.Mng.Local);
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		private void CleanUp()
		{
			this.Ctrls.Detach();
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		private void OnCfgChanged()
		{
			string text = null;
			// SelectedIndex is -1 when nothing is selected, so the edit box is cleared instead of
			// reading SelectedItem.
			if (this.lsbCfgs.SelectedIndex != -1)
			{
				text = this.lsbCfgs.SelectedItem.ToString();
			}
			this.edCfg.Text = text;
		}

		private void TCfgSave_Load(object sender, EventArgs e)
		{
			this.LoadData();
		}

		private void lsbCfgs_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.OnCfgChanged();
		}

		private void edCfg_TextChanged(object sender, EventArgs e)
		{
			this.btOk.Enabled = !string.IsNullOrEmpty(this.edCfg.Text);
		}

		private void btOk_Click(object sender, EventArgs e)
		{
			// Because the button's DialogResult is OK, the dialog closes with OK after this stores
			// the name. Cancel leaves Dst unchanged.
			this.Dst.Ptr = this.edCfg.Text;
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(TCfgSave));
			this.lsbCfgs = new ListBox();
			this.edCfg = new TextBox();
			this.btOk = new Button();
			this.btCancel = new Button();
			this.SuspendLayout();
			this.lsbCfgs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lsbCfgs.Enabled = false;
			this.lsbCfgs.FormattingEnabled = true;
			this.lsbCfgs.Location = new Point(5, 12);
			this.lsbCfgs.Name = "lsbCfgs";
			this.lsbCfgs.Size = new Size(385, 173);
			this.lsbCfgs.TabIndex = 0;
			this.lsbCfgs.SelectedIndexChanged += new EventHandler(lsbCfgs_SelectedIndexChanged);
			this.edCfg.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.edCfg.Enabled = false;
			this.edCfg.Location = new Point(5, 190);
			this.edCfg.Name = "edCfg";
			this.edCfg.Size = new Size(385, 20);
			this.edCfg.TabIndex = 1;
			this.edCfg.TextChanged += new EventHandler(edCfg_TextChanged);
			this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btOk.DialogResult = DialogResult.OK;
			this.btOk.Enabled = false;
			this.btOk.Location = new Point(235, 220);
			this.btOk.Name = "btOk";
			this.btOk.Size = new Size(75, 23);
			this.btOk.TabIndex = 2;
			this.btOk.Text = "OK";
			this.btOk.UseVisualStyleBackColor = true;
			this.btOk.Click += new EventHandler(btOk_Click);
			this.btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.btCancel.Location = new Point(315, 220);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new Size(75, 23);
			this.btCancel.TabIndex = 3;
			this.btCancel.Text = "Отменить";
			this.btCancel.UseVisualStyleBackColor = true;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(394, 250);
			this.Controls.Add(btCancel);
			this.Controls.Add(btOk);
			this.Controls.Add(edCfg);
			this.Controls.Add(lsbCfgs);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TCfgSave";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Сохранение конфигурации";
			this.Load += new EventHandler(TCfgSave_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Ctrls.Detach runs only on the disposing path, pairing with Attach in the constructor;
		/// the finalizer path skips this managed cleanup.
		/// </summary>
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally runs base.Dispose(true) even if CleanUp throws.
				try
				{
					this.CleanUp();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}
}
