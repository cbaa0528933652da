// Stand-in for the HRuler control of the outside Mad.Windows.Forms library, which no registry
// serves: a control that draws a horizontal etched line across its width.
using System.Windows.Forms;

namespace Mad.Windows.Forms
{
	public class HRuler : Control
	{
		public HRuler()
		{
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D(e.Graphics, 0, 0, this.Width, this.Height, Border3DStyle.Etched, Border3DSide.Top);
			base.OnPaint(e);
		}
	}
}
