/*
 * Owner-draws classic WinForms MenuItems and recolors their popup frames. SetNewStyleActive or
 * SetMenuGlyph records an item in _menuitems and subscribes control_MeasureItem and
 * control_DrawItem, which size and paint menu bar and popup items from the color properties.
 * Setting OwnerForm, done automatically in the designer through Site, installs a window-procedure
 * hook on the form's thread. When a window of the matched class is created, OnHookProc subclasses
 * it with a MenuHook, handing over _lastwidth. _lastwidth is the width of the menu bar item that
 * DrawItem last drew as selected. The hook is removed when OwnerForm changes, on Dispose, or when
 * the form's window is destroyed for good.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Text;

namespace IxsaLin
{
	[ToolboxBitmap(typeof(RRSpecialMenuProvider),"RRSpecialMenuProvider.bmp")]
	[ProvideProperty("NewStyleActive",typeof(MenuItem))]
	[ProvideProperty("MenuGlyph",typeof(MenuItem))]
	public class RRSpecialMenuProvider : Component, IExtenderProvider
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Maps each MenuItem to its MenuItemInfo; an item with no entry has no glyph.
		/// </summary>
		private Hashtable _menuitems;
		/// <summary>
		/// Popup item height; the glyph column is a square of this side, and the check mark offsets
		/// assume 20.
		/// </summary>
		private readonly int k_PopupItemHeight=20;
		private readonly int k_MenuBarItemHeight=16;
		private readonly int k_MenuWidthsExtraSpace=41;
		private const int WH_CALLWNDPROC=4;
		private const int HC_ACTION=0;
		private const int WM_CREATE=1;
		private const int WM_DESTROY=2;
		#region fields

		private Color m_TextColor=Color.White;
		private Color m_TextColorHover=Color.White;
		private Color m_TextColorDisabled=Color.Gray;
		private Color m_BackColor=Color.DarkGray;
		private Color m_BackColorHover=Color.Blue;
		private Color m_BorderColor=Color.Gray;
		private Color m_SeparatorColor=Color.DarkGray;
		private Color m_BorderColorHover=Color.Transparent;
		#endregion
		private Form _owner=null;
		private IntPtr _hook=IntPtr.Zero;
		/// <summary>
		/// Kept in a field so the delegate passed to native code stays referenced for as long as
		/// the hook is installed.
		/// </summary>
		private Win32.HookProc _hookprc=null;
		private MenuHook lastHook=null;
		private StringFormat fmt=new StringFormat();
		/// <summary>
		/// Written by DrawItem for a selected menu bar item, then read and reset to 0 by OnHookProc
		/// when the next menu window is created.
		/// </summary>
		private int _lastwidth=0;
		public RRSpecialMenuProvider()
		{
			components = new System.ComponentModel.Container();
			_menuitems=new Hashtable();
			// Show makes DrawString underline the mnemonic letter after '&' instead of printing
			// the ampersand.
			fmt.HotkeyPrefix=System.Drawing.Text.HotkeyPrefix.Show;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Going through the property setter removes the hook as well.
				OwnerForm=null;
			}
			base.Dispose( disposing );
		}

		#region IExtenderProvider Members

		bool System.ComponentModel.IExtenderProvider.CanExtend(object target)
		{
			return target is MenuItem;
		}

		#endregion

		#region ISite Members

		public override System.ComponentModel.ISite Site {
			get
			{
				return base.Site;
			}
			set {
				base.Site = value;
				if (Site != null) {
					IDesignerHost dh = ((IDesignerHost)Site.GetService(typeof(IDesignerHost)));
					// Only at design time does the designer host supply the root form; otherwise
					// OwnerForm has to be assigned for frames to be recolored.
					if (dh!=null && dh.RootComponent is Form) {
						this.OwnerForm=(Form)dh.RootComponent;
					}
				}
			}

		}
		#endregion


		#region Drawing and measuring
		/// <summary>
		/// Widths come from the text without '&amp;' plus the shortcut text, measured in the menu
		/// font, or in bold for the default item.
		/// </summary>
		private void control_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item == null) return;
			//сепаратор?
			if (item.Text == "-") {
				e.ItemHeight = 3; //специально делаем его НЕчетным, чтобы отличить от меню бара
				return;
			}
			//определяем ширину элемента
			string text=item.Text.Replace("&","");
			//нужно отображать шорткат?
			if (item.Shortcut != Shortcut.None && item.ShowShortcut) {
				text+=GetShortcutString((Keys)item.Shortcut);
			}
			Font fnt=item.DefaultItem?new Font(SystemInformation.MenuFont,FontStyle.Bold):SystemInformation.MenuFont;
			float width=e.Graphics.MeasureString(text,fnt,PointF.Empty,fmt).Width;
			// Only the bold font is disposed, since it is the only one created here.
			if (item.DefaultItem) fnt.Dispose();
			//элемент в главном меню?
			if (item.Parent==item.Parent.GetMainMenu()) {
				e.ItemHeight=k_MenuBarItemHeight;
				e.ItemWidth=(int)width+2;
				return;
			}
			//высота всех элементов (для каждого элемента свой MeasureItem event)
			e.ItemHeight=k_PopupItemHeight;
			// The extra 41 px cover the 20 px glyph column, the 5 px text gap and the 16 px
			// shortcut margin. For example, 60 px of text gives a width of 101.
			e.ItemWidth=(int)width+k_MenuWidthsExtraSpace;

		}

		private void control_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// The glyph comes from _menuitems and is null for items without an entry.
			DrawItemInfo inf=new DrawItemInfo(sender, e, this.GetMenuGlyph((MenuItem)sender));
			if (inf.IsTopItem) {
				Form frm=inf.MainMenu.GetForm();
				// Adds half the frame overhang to the client width; a form 808 px wide with an 800
				// px client area gives 804.
				int rightx=frm.ClientSize.Width+(frm.Width-frm.ClientSize.Width)/2;
				//при правом краю для меню бара еще нету
				SolidBrush bgbr=new SolidBrush(this.m_BackColor);
				// The last bar item fills up to rightx, so the bar's strip to the right of the
				// final item also gets the back color.
				if (e.Index==inf.MainMenu.MenuItems.Count-1) {
					e.Graphics.FillRectangle(bgbr,inf.Rct.X,inf.Rct.Y,rightx-inf.Rct.X,inf.Rct.Height);
				} else {
					e.Graphics.FillRectangle(bgbr,inf.Rct);
				}
				bgbr.Dispose();
				//запоминаем ширину
				_lastwidth=0;
				// The width is only kept while the item is selected, so the popup opened from it
				// can leave that span of its top border open.
				if (inf.Selected) _lastwidth=e.Bounds.Width;
				//расчерчиваем элемент
				inf.Rct.Width-=1;inf.Rct.Height-=1;
				// A selected item with no submenu is drawn like a hot item with a full frame.
				if ((inf.Selected) && (inf.Item.IsParent==false)) inf.HotLight=true;
				if ((inf.HotLight) && (!inf.Disabled)) {
					SolidBrush bgbr2=new SolidBrush(this.GetBackColorForItem(inf));
					Pen pen=new Pen(this.m_BorderColor,1);
					e.Graphics.FillRectangle(bgbr2,inf.Rct);
					e.Graphics.DrawRectangle(pen,inf.Rct);
					pen.Dispose();
					bgbr2.Dispose();
				} else if ((inf.Selected)  && (!inf.Disabled)) {
					SolidBrush bgbr2=new SolidBrush(this.GetBackColorForItem(inf));
					Pen pen=new Pen(this.m_BorderColor,1);
					e.Graphics.FillRectangle(bgbr2,inf.Rct);
					e.Graphics.DrawLines(pen,new Point[] { new Point(inf.Rct.X,inf.Rct.Bottom),
															new Point(inf.Rct.X,inf.Rct.Y),
															new Point(inf.Rct.Right,inf.Rct.Y),
															new Point(inf.Rct.Right,inf.Rct.Bottom)});
					pen.Dispose();
					bgbr2.Dispose();
				}
				//рисуем текст
				if (inf.Item.Text!="") {
					SizeF size=e.Graphics.MeasureString(inf.Item.Text.Replace("&",""),e.Font);
					SolidBrush txtbr=new SolidBrush(this.GetTextColorForItem(inf));
					// Centering uses the size without '&', but the text is drawn with it so fmt
					// underlines the mnemonic; a 40 px wide rectangle with 30 px of text starts 5
					// px in.
					e.Graphics.DrawString(inf.Item.Text,e.Font,txtbr,inf.Rct.X+(inf.Rct.Width-(int)size.Width)/2,inf.Rct.Y+(inf.Rct.Height-(int)size.Height)/2,fmt);
					txtbr.Dispose();
				}
				return;
			}
			//для popup items
			#region ПРОЦЕДУРА ДЛЯ POPUP ПУНКТОВ МЕНЮ
			SolidBrush bgbr3=new SolidBrush(this.m_BackColor);
			// Fills from x 0 across the full width, not from Rct.X.
			e.Graphics.FillRectangle(bgbr3,0,inf.Rct.Y,inf.Rct.Width,inf.Rct.Height);
			bgbr3.Dispose();
			if (inf.Item.Text=="-") {
				//надо нарисовать рисочку как меню сепаратор				
				Pen pen=new Pen(this.m_SeparatorColor);
				// For the 3 px separator height this draws at Y+1.
				e.Graphics.DrawLine(pen,inf.Rct.X,inf.Rct.Y+inf.Rct.Height/2,inf.Rct.Right,inf.Rct.Y+inf.Rct.Height/2);
				pen.Dispose();
				return;
			}
			Pen pen2=new Pen(this.m_BorderColor,1);
			SolidBrush txtbr2=new SolidBrush(this.GetTextColorForItem(inf));
			// Hover fill and frame stop one pixel short on the right and bottom so the frame fits
			// inside the bounds.
			if ((inf.Selected) &&  (!inf.Disabled)) {
				SolidBrush bgbr5=new SolidBrush(this.GetBackColorForItem(inf));
				e.Graphics.FillRectangle(bgbr5,inf.Rct.X,inf.Rct.Y,inf.Rct.Width-1,inf.Rct.Height-1);
				// A Transparent BorderColorHover turns off the hover frame.
				if (this.m_BorderColorHover!=Color.Transparent) {
					Pen bdrw=new Pen(this.m_BorderColorHover,1);
					e.Graphics.DrawRectangle(bdrw,inf.Rct.X,inf.Rct.Y,inf.Rct.Width-1,inf.Rct.Height-1);
					bdrw.Dispose();
				}
				bgbr5.Dispose();
			} else if (inf.HotLight &&  (!inf.Disabled)) {
				SolidBrush bgbr5=new SolidBrush(this.GetBackColorForItem(inf));
				e.Graphics.FillRectangle(bgbr5,inf.Rct.X,inf.Rct.Y,inf.Rct.Width-1,inf.Rct.Height-1);
				if (this.m_BorderColorHover!=Color.Transparent) {
					Pen bdrw=new Pen(this.m_BorderColorHover,1);
					e.Graphics.DrawRectangle(bdrw,inf.Rct.X,inf.Rct.Y,inf.Rct.Width-1,inf.Rct.Height-1);
					bdrw.Dispose();
				}
				bgbr5.Dispose();
			}
			// A check mark or radio dot is drawn only when the item has no glyph; the glyph takes
			// the same slot.
			if ((inf.Checked) && (inf.Glyph==null)) {
				e.Graphics.SmoothingMode=SmoothingMode.AntiAlias;
				e.Graphics.PixelOffsetMode=PixelOffsetMode.HighQuality;
				if (inf.Item.RadioCheck==false) {
					// Points are offsets inside the 20 px glyph square, giving a tick roughly
					// between x 6 and 14.
					e.Graphics.FillPolygon(txtbr2,new Point[] {new Point(inf.Rct.X+6,inf.Rct.Y+9),
																   new Point(inf.Rct.X+9,inf.Rct.Y+12),
																   new Point(inf.Rct.X+14,inf.Rct.Y+7),
																   new Point(inf.Rct.X+14,inf.Rct.Y+9),
																   new Point(inf.Rct.X+9,inf.Rct.Y+14),
																   new Point(inf.Rct.X+6,inf.Rct.Y+11)});
				} else {
					// The 8 px dot at offset 6 is centered in the 20 px square.
					e.Graphics.FillEllipse(txtbr2,inf.Rct.X+6,inf.Rct.Y+6,8,8);
				}
				e.Graphics.SmoothingMode=SmoothingMode.Default;
			}
			pen2.Dispose();
			//рисуем иконку
			if (inf.Glyph!=null) {
				if (!inf.Disabled) {
					// The glyph is centered in a square of side Rct.Height at the left edge; a 16
					// px glyph in a 20 px row sits 2 px in from both edges.
					e.Graphics.DrawImageUnscaled(inf.Glyph,inf.Rct.X+(inf.Rct.Height-inf.Glyph.Width)/2,inf.Rct.Y+(inf.Rct.Height-inf.Glyph.Height)/2);
				} else {
					ControlPaint.DrawImageDisabled(e.Graphics,inf.Glyph,inf.Rct.X+(inf.Rct.Height-inf.Glyph.Width)/2,inf.Rct.Y+(inf.Rct.Height-inf.Glyph.Height)/2,Color.Transparent);
				}
			}
			//текст и шорткат
			Font fnt=inf.Item.DefaultItem?new Font(e.Font,FontStyle.Bold):SystemInformation.MenuFont;
			if (inf.Item.Text!="") {
				SizeF tsize=e.Graphics.MeasureString(inf.Item.Text,fnt);
				// Text starts after the glyph square plus 5 px, the same 25 px that
				// k_MenuWidthsExtraSpace reserves ahead of it.
				e.Graphics.DrawString(inf.Item.Text,fnt,txtbr2,inf.Rct.X+inf.Rct.Height+5,inf.Rct.Y+(inf.Rct.Height-(int)tsize.Height)/2,fmt);
			}
			if ((inf.Item.Shortcut!=Shortcut.None) && (inf.Item.ShowShortcut)) {
				string shortcutstr=GetShortcutString((Keys)inf.Item.Shortcut);
				SizeF sct=e.Graphics.MeasureString(shortcutstr,fnt);
				// The shortcut is right-aligned 16 px from the edge, the margin included in the
				// measured width.
				e.Graphics.DrawString(shortcutstr,fnt,txtbr2,inf.Rct.Right-(int)sct.Width-16,inf.Rct.Y+(inf.Rct.Height-(int)sct.Height)/2);
			}
			txtbr2.Dispose();
			// Disposes only the bold copy created for the default item, never the system menu
			// font.
			if (inf.Item.DefaultItem) fnt.Dispose();
			#endregion
		}


		#region internal
		/// <summary>
		/// A disabled state wins over hover; hot or selected items otherwise get the hover color.
		/// </summary>
		private Color GetTextColorForItem(DrawItemInfo inf)
		{
			Color cl=this.m_TextColor;
			if (inf.Disabled) {
				cl=this.m_TextColorDisabled;
			} else if (inf.HotLight || inf.Selected) {
				cl=this.m_TextColorHover;
			}
			return cl;
		}

		/// <summary>
		/// Disabled items keep the normal back color even when selected, so they show no highlight.
		/// </summary>
		private Color GetBackColorForItem(DrawItemInfo inf)
		{
			Color cl=this.m_BackColor;
			if (inf.Disabled) {
				cl=this.m_BackColor;
			} else if (inf.HotLight || inf.Selected) {
				cl=this.BackColorHover;
			}
			return cl;
		}
		#endregion



		#region public - new property & Glyph
		[Browsable(false)]
		[Description("Specifies wheter NewStyle-Drawing is enabled or not")]
		public bool GetNewStyleActive(MenuItem control)
		{
			// Always returns true; whether an item is owner-drawn depends only on what the setter
			// has done.
			return true;
		}

		public void SetNewStyleActive(MenuItem control, bool value)
		{
			// Turning the style off drops the entry, glyph included, and returns the item to
			// system drawing.
			if (!value) {
				//OFF
				//выключить меню
				if (_menuitems.Contains(control)) _menuitems.Remove(control);
				control.OwnerDraw=false;
				control.MeasureItem-=new MeasureItemEventHandler(this.control_MeasureItem);
				control.DrawItem-=new DrawItemEventHandler(this.control_DrawItem);
			} else {
				//включить меню
				if (!_menuitems.Contains(control)) {
					_menuitems.Add(control,new MenuItemInfo(true,null));
				} else {
					MenuItemInfo minf=(MenuItemInfo)_menuitems[control];
					minf.NewStyle=true;
				}
				control.OwnerDraw=true;
				// Handlers are removed before being added so repeated calls leave one
				// subscription; removing a handler that is not subscribed does nothing.
				control.MeasureItem-=new MeasureItemEventHandler(this.control_MeasureItem);
				control.DrawItem-=new DrawItemEventHandler(this.control_DrawItem);
				control.MeasureItem+=new MeasureItemEventHandler(this.control_MeasureItem);
				control.DrawItem+=new DrawItemEventHandler(this.control_DrawItem);
			}
		}

		[Description("Specifies the image displayed next to the MenuItem")]
		[DefaultValue(null)]
		public Image GetMenuGlyph(MenuItem control)
		{
			// The Hashtable indexer yields null for an unknown item, so such items report no
			// glyph.
			MenuItemInfo minf=(MenuItemInfo)_menuitems[control];
			if (minf==null) return null;
			return minf.Glyph;
		}

		public void SetMenuGlyph(MenuItem control, Image value)
		{
			if (value==null) {
				//интересует старый МЕНЮ ЭЙТЕМ
				if (_menuitems.Contains(control)) {
					MenuItemInfo inf=(MenuItemInfo)_menuitems[control];
					inf.Glyph=null;
					// An entry is dropped only when the new style is off; otherwise it stays with
					// no glyph.
					if (inf.NewStyle==false) {
						//можно выключить меню
						_menuitems.Remove(control);
					}
				}
			} else {
				// Giving a glyph to an unregistered item also switches on owner drawing for it.
				if (!_menuitems.Contains(control)) {
					_menuitems.Add(control,new MenuItemInfo(true,value));
					control.OwnerDraw=true;
					control.MeasureItem+=new MeasureItemEventHandler(this.control_MeasureItem);
					control.DrawItem+=new DrawItemEventHandler(this.control_DrawItem);
				} else {
					MenuItemInfo inf=(MenuItemInfo)_menuitems[control];
					inf.Glyph=value;
				}
			}
		}
		#endregion

		#region WINAPI Magic
		[Browsable(false)]
		public Form OwnerForm {
			get {
				return _owner;
			}
			set {
				// Any previous hook is removed first, so only one hook is held at a time.
				if (_hook!=IntPtr.Zero) {
					//отцепляем
					Win32.UnhookWindowsHookEx(_hook);
					_hook=IntPtr.Zero;
				}
				_owner=value;
				if (_owner!=null) {
					//цепляем ту форму
					if (_hookprc==null) _hookprc=new Win32.HookProc(OnHookProc);
					// Reading Handle forces the form's window to exist; the hook then sees
					// messages sent to every window on that thread, menu windows included.
					_hook=Win32.SetWindowsHookEx(WH_CALLWNDPROC,_hookprc,IntPtr.Zero,Win32.GetWindowThreadProcessId(_owner.Handle,0));
				}
			}
		}

		private int OnHookProc(int code, IntPtr wparam, ref Win32.CWPSTRUCT cwp)
		{
			// Non-action codes are only passed on down the chain.
			if (code==HC_ACTION) {
				switch (cwp.message) {
					case WM_CREATE: //создано окно меню?
						StringBuilder classname=new StringBuilder(64);
						Win32.GetClassName(cwp.hwnd,classname,classname.Capacity);
						string cls=classname.ToString();
						// The comparison is case-sensitive; each match gets a new MenuHook, which
						// replaces lastHook as the reference kept here.
						if (string.Compare(cls,"#32768",false)==0) {
							//подклинимись
							lastHook=new MenuHook(this,_lastwidth);
							lastHook.AssignHandle(cwp.hwnd);
							// Resetting means a popup not opened from a selected bar item gets a
							// closed top border.
							_lastwidth=0;
						}
						break;
					case WM_DESTROY: //форма закрывается?
						// Unhooks when the owner form's own window is destroyed for good, not when
						// it is recreated. Other windows on the thread are ignored.
						if (cwp.hwnd==_owner.Handle && !_owner.RecreatingHandle) {
							//отцепись
							if (this._hook!=IntPtr.Zero) {
								Win32.UnhookWindowsHookEx(_hook);
								this._hook=IntPtr.Zero;
							}
						}
						break;
				}
			}
			// Every message, matched or not, is passed on to the next hook.
			return Win32.CallNextHookEx(_hook,code,wparam,ref cwp);
		}
		#endregion

		private string GetShortcutString(Keys shortcut)
		{
			// Formats the key combination with the Keys type converter; MeasureItem and DrawItem
			// both use it, so measured and drawn text agree.
			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(shortcut);
		}

		#endregion

		#region Properties
		[Category("Colors")]
		[Description("Sets or gets the item text color")]
		[DefaultValue(typeof(Color),"255,255,255")]
		public Color TextColor
		{
			get
			{
				return m_TextColor;
			}
			set
			{
				m_TextColor=value;
			}
		}

		[Category("Colors")]
		[Description("Sets or gets the item text color when item selected")]
		[DefaultValue(typeof(Color),"255,255,255")]
		public Color TextColorHover
		{
			get
			{
				return m_TextColorHover;
			}
			set
			{
				m_TextColorHover=value;
			}
		}

		[Category("Colors")]
		[Description("Sets or gets the item text color when item disabled")]
		[DefaultValue(typeof(Color),"128,128,128")]
		public Color TextColorDisabled
		{
			get
			{
				return m_TextColorDisabled;
			}
			set
			{
				m_TextColorDisabled=value;
			}
		}

		/// <summary>
		/// Also read by MenuHook for the band inside popup frames and the opening in their top
		/// edge.
		/// </summary>
		[Category("Colors")]
		[Description("Sets or gets the menu back color")]
		[DefaultValue(typeof(Color),"169,169,169")]
		public Color BackColor
		{
			get
			{
				return m_BackColor;
			}
			set
			{
				m_BackColor=value;
			}
		}

		[Category("Colors")]
		[Description("Sets or gets the item back color when item selected")]
		[DefaultValue(typeof(Color),"0,0,255")]
		public Color BackColorHover
		{
			get
			{
				return m_BackColorHover;
			}
			set
			{
				m_BackColorHover=value;
			}
		}

		[Category("Colors")]
		[Description("The color of the border of the selection frame and the popup menu itself")]
		[DefaultValue(typeof(Color),"128,128,128")]
		public Color BorderColor
		{
			// Used for bar item frames, popup item outlines and the popup frame drawn by MenuHook.
			get
			{
				return m_BorderColor;
			}
			set
			{
				m_BorderColor=value;
			}
		}

		[Category("Colors")]
		[Description("The color of the separator item")]
		[DefaultValue(typeof(Color),"204,204,204")]
		public Color SeparatorColor
		{
			get
			{
				return m_SeparatorColor;
			}
			set
			{
				m_SeparatorColor=value;
			}
		}

		[Category("Colors")]
		[Description("The color of the item border when selected")]
		[DefaultValue(typeof(Color),"128,128,128")]
		public Color BorderColorHover {
			get {
				return this.m_BorderColorHover;
			}
			set {
				this.m_BorderColorHover=value;
			}
		}

		#endregion

	}
}
