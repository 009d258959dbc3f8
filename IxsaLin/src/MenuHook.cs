/*
 * Repaints the frame of a subclassed window in the provider's colors. The provider attaches one to
 * each menu window it sees created, passing the width of the open menu bar item. WndProc takes
 * over frame painting and printing and hands the device context to DrawBorder, which draws a
 * background band and a border whose top edge stays open over that width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace IxsaLin
{
	internal class MenuHook : NativeWindow
	{
		private const int WM_NCPAINT=0x85;
		private const int WM_PRINT=0x317;
		private RRSpecialMenuProvider _parent=null;
		private int _lastwidth=0;
		public MenuHook(RRSpecialMenuProvider parent, int lastwidth)
		{
			if (parent==null) throw new ArgumentNullException();
			this._parent=parent;
			this._lastwidth=lastwidth;
		}

		protected override void WndProc(ref Message m)
		{
			// рисовать несоменения команда приходит с меню
			switch (m.Msg) {
				case WM_NCPAINT: //рисуем манюалли
					// The base handler is skipped, so the system frame is never drawn; a zero
					// result reports the message handled.
					IntPtr hDC=Win32.GetWindowDC(m.HWnd);
					Graphics gt=Graphics.FromHdc(hDC);
					this.DrawBorder(gt);
					Win32.ReleaseDC(m.HWnd,hDC);
					gt.Dispose();
					m.Result=IntPtr.Zero;
					break;
				case WM_PRINT: //рисуем манюалли
					// The base handler first renders the window into the DC passed in WParam, so
					// the border lands on top.
					base.WndProc (ref m);
					IntPtr hDC2=m.WParam;
					Graphics g=Graphics.FromHdc(hDC2);
					this.DrawBorder(g);
					g.Dispose();
					break;
				default:
					base.WndProc (ref m);
					break;
			}
		}

		private void DrawBorder(Graphics gr)
		{
			Rectangle rct=Rectangle.Round(gr.VisibleClipBounds);
			rct.Width-=1;rct.Height-=1;
			const int bordersize=0;
			SolidBrush bgbr=new SolidBrush(this._parent.BackColor);
			gr.FillRectangle(bgbr,rct.X+1,rct.Y+1,2,rct.Height-2);
			gr.FillRectangle(bgbr,rct.X+1,rct.Y+1,bordersize,2);
			gr.FillRectangle(bgbr,rct.X+1,rct.Bottom-2,bordersize,2);
			gr.FillRectangle(bgbr,rct.X+bordersize+1,rct.Y+1,rct.Width-bordersize-1,2);
			gr.FillRectangle(bgbr,rct.X+bordersize+1,rct.Bottom-2,rct.Width-bordersize-1,2);
			gr.FillRectangle(bgbr,rct.Right-2,rct.Y+1,2,rct.Height);
			bgbr.Dispose();
			Pen borderpen=new Pen(this._parent.BorderColor);
			Pen bgpen=new Pen(this._parent.BackColor);
			// With lastwidth 50 and X 0, top pixels 1 to 48 get the back color and the border
			// starts at 49, leaving an opening under the menu bar item.
			gr.DrawLine(bgpen,rct.X+1,rct.Y,rct.X+this._lastwidth-2,rct.Y);
			gr.DrawLine(borderpen,rct.X,rct.Y,rct.X,rct.Bottom);
			gr.DrawLine(borderpen,rct.X,rct.Bottom,rct.Right,rct.Bottom);
			gr.DrawLine(borderpen,rct.Right,rct.Bottom,rct.Right,rct.Y);
			gr.DrawLine(borderpen,rct.Right,rct.Y,rct.X+this._lastwidth-1,rct.Y);
			borderpen.Dispose();
			bgpen.Dispose();
		}


	}
}
