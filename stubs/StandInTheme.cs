// STAND-IN: DockPanelSuite's theme packages (ThemeVS2005, 2012, 2015 ...) are not served here, and
// DockPanelSuite 3.1.1 shows no window without a theme. This is a plain theme in their place: tabs
// drawn as text with the active one marked, no captions, no auto-hide tabs, square drop indicators.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace PernEditor
{
    public class StandInTheme : ThemeBase
    {
        public StandInTheme()
        {
            Extender.DockPaneStripFactory = new Factory();
            Extender.DockPaneCaptionFactory = new Factory();
            Extender.AutoHideStripFactory = new Factory();
            Extender.AutoHideWindowFactory = new Factory();
            Extender.DockPaneSplitterControlFactory = new Factory();
            Extender.WindowSplitterControlFactory = new Factory();
            Extender.DockWindowFactory = new Factory();
            Extender.DockIndicatorFactory = new Factory();
            Extender.DockOutlineFactory = new Factory();
            Extender.PaneIndicatorFactory = new Factory();
            Extender.PanelIndicatorFactory = new Factory();
        }

        private class Factory : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new TabStrip(pane); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new NoCaption(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new NoAutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new SplitterBase(); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
            public DockOutlineBase CreateDockOutline() { return new NoOutline(); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Indicator(DockStyle.Fill); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Indicator(style); }
        }

        private class TabStrip : DockPaneStripBase
        {
            public TabStrip(DockPane pane) : base(pane) { }

            protected override int MeasureHeight() { return Font.Height + 8; }

            /// <summary>
            /// Does nothing in this stub, so a tab that lies past the strip's right edge is never
            /// brought into view; the tab strips in DockPanelSuite's own themes scroll the strip so
            /// that the given tab shows.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            protected override void OnRefreshChanges() { Invalidate(); }

            private Rectangle TabBounds(int index)
            {
                int x = 0;
                for (int i = 0; ; i++)
                {
                    int width = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText, Font).Width + 12;
                    if (i == index)
                        return new Rectangle(x, 0, width, Height);
                    x += width;
                }
            }

            protected override Rectangle GetTabBounds(Tab tab) { return TabBounds(Tabs.IndexOf(tab)); }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (TabBounds(i).Contains(point))
                        return i;
                return -1;
            }

            // The base strip closes a tab on the middle button's press. When that closes the pane's
            // last window, the strip is gone before the release and Mono keeps the middle button
            // down, so no menu item takes a click after it; the tab is closed on the release.
            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Middle)
                    base.OnMouseDown(e);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                int index = HitTest(e.Location);
                if (e.Button == MouseButtons.Middle && index != -1)
                    TryCloseTab(index);
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(TabBounds(index)));
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.ControlDark);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    IDockContent content = Tabs[i].Content;
                    Rectangle bounds = TabBounds(i);
                    if (content == DockPane.ActiveContent)
                        e.Graphics.FillRectangle(SystemBrushes.Window, bounds);
                    e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                    TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, Font, bounds, SystemColors.ControlText);
                }
            }
        }

        private class NoCaption : DockPaneCaptionBase
        {
            public NoCaption(DockPane pane) : base(pane) { }

            protected override int MeasureHeight() { return 0; }
        }

        /// <summary>
        /// DockPanel sizes this strip to its whole area and puts it on top; it is kept at no size so
        /// the windows under it show.
        /// </summary>
        private class NoAutoHideStrip : AutoHideStripBase
        {
            public NoAutoHideStrip(DockPanel panel) : base(panel) { }

            protected override int MeasureHeight() { return 0; }

            protected override IDockContent HitTest(Point point) { return null; }

            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }

            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(x, y, 0, 0, specified);
            }
        }

        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        private class NoOutline : DockOutlineBase
        {
            /// <summary>
            /// Both do nothing in this stub, so nothing marks where a dragged window would land
            /// while it is being moved; DockPanelSuite's own outline draws a shape over that spot
            /// during the drag.
            /// </summary>
            protected override void OnShow() { }

            protected override void OnClose() { }
        }

        /// <summary>
        /// A square drop target that docks to its own side while the mouse is over it.
        /// </summary>
        private class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            private DockStyle side;

            public Indicator(DockStyle side)
            {
                this.side = side;
                Size = new Size(24, 24);
                BackColor = SystemColors.Highlight;
            }

            public DockStyle Status { get; set; }

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(ClientRectangle);
                    return path;
                }
            }

            public DockStyle HitTest(Point pt)
            {
                return Visible && ClientRectangle.Contains(PointToClient(pt)) ? side : DockStyle.None;
            }
        }
    }
}
