// Stand-in for RTControls.RTButton, the shaded button control of a third-party library that
// can't be had: a plain Button that keeps the properties PatCfgr's designer code sets; they
// change nothing in how it is drawn.
using System.Drawing;
using System.Windows.Forms;

namespace RTControls
{
	public class RTButton : Button
	{
		public byte Coloring { get; set; }
		public Color FocusColor { get; set; }
		public byte Granularity { get; set; }
		public byte HighLight { get; set; }
		public bool LockState { get; set; }
		public Color ShadeColor { get; set; }
	}
}
