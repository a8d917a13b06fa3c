// Stand-in for Infragistics.Win.UltraWinTabControl (commercial control suite): a tab control made
// of a header strip of buttons and one page panel per tab.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Flat, PropertyPage, Wizard, Excel, VisualStudio, StateButtons, Office2003, Office2007Ribbon, Trapezoid }
    public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }

    /// <summary>One tab: its header text and the page it shows.</summary>
    public class UltraTab
    {
        private bool m_visible = true, m_enabled = true;
        private UltraTabPageControl m_page;
        private string m_text = string.Empty;

        public UltraTab() { }
        public UltraTab(string key, string text) { Key = key; Text = text; }

        public string Key { get; set; }
        public object Tag { get; set; }
        public string Text { get { return m_text; } set { m_text = value; TabControl?.RefreshHeaders(); } }
        public Appearance Appearance { get; } = new Appearance();
        public UltraTabControl TabControl { get; internal set; }
        public int Index { get { return TabControl == null ? -1 : TabControl.Tabs.IndexOf(this); } }
        public bool Selected { get { return TabControl != null && TabControl.SelectedTab == this; } set { if (value && TabControl != null) TabControl.SelectedTab = this; } }
        public bool Active { get { return Selected; } set { Selected = value; } }

        public UltraTabPageControl TabPage
        {
            get { return m_page; }
            set { m_page = value; if (value != null) value.Tab = this; }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; TabControl?.TabsChanged(); }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; TabControl?.RefreshHeaders(); }
        }
    }

    /// <summary>Tabs of a tab control, also reachable by key.</summary>
    public class UltraTabsCollection : Collection<UltraTab>
    {
        private readonly UltraTabControl m_owner;

        internal UltraTabsCollection(UltraTabControl owner) { m_owner = owner; }

        public UltraTab this[string key]
        {
            get { foreach (UltraTab t in this) if (t.Key == key) return t; return null; }
        }

        public UltraTab Add(string key, string text) { UltraTab t = new UltraTab(key, text); Add(t); return t; }
        public UltraTab Add(string key) { return Add(key, key); }
        public bool Exists(string key) { return this[key] != null; }
        public void AddRange(UltraTab[] tabs) { foreach (UltraTab t in tabs) Add(t); }

        protected override void InsertItem(int index, UltraTab item) { base.InsertItem(index, item); item.TabControl = m_owner; m_owner.TabsChanged(); }
        protected override void RemoveItem(int index) { this[index].TabControl = null; base.RemoveItem(index); m_owner.TabsChanged(); }
        protected override void ClearItems() { foreach (UltraTab t in this) t.TabControl = null; base.ClearItems(); m_owner.TabsChanged(); }
    }

    /// <summary>The page (panel) of one tab.</summary>
    public class UltraTabPageControl : Panel
    {
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>Page of the controls shared by all tabs.</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    /// <summary>Arguments of the tab-change events.</summary>
    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; }
        public UltraTab PreviousSelectedTab { get; private set; }
        public UltraTab Tab { get; private set; }
    }

    public class SelectedTabChangingEventArgs : CancelEventArgs
    {
        public SelectedTabChangingEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; private set; }
    }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
    public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);

    /// <summary>Tab control: a strip of header buttons on top and the selected tab's page below.</summary>
    public class UltraTabControl : Control, ISupportInitialize
    {
        private const int HEADER_HEIGHT = 28;
        private readonly FlowLayoutPanel m_header;
        private UltraTab m_selected;
        private bool m_initializing;

        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public event SelectedTabChangingEventHandler SelectedTabChanging;

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
            m_header = new FlowLayoutPanel { Height = HEADER_HEIGHT, WrapContents = false, Padding = new Padding(0), Margin = new Padding(0) };
            Controls.Add(m_header);
        }

        public UltraTabsCollection Tabs { get; private set; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public UltraTabControlStyle Style { get; set; }
        public TabOrientation TabOrientation { get; set; }
        public Appearance Appearance { get; } = new Appearance();
        public Appearance ActiveTabAppearance { get; } = new Appearance();
        public Appearance ClientAreaAppearance { get; } = new Appearance();
        public bool UseAppStyling { get; set; }
        public bool UseOsThemes { get; set; }
        public object ViewStyle { get; set; }
        public DefaultableBoolean ShowPartialTabs { get; set; }
        public DefaultableBoolean ShowTabListButton { get; set; }
        public DefaultableInteger SpaceBeforeTabs { get; set; }

        public UltraTab ActiveTab { get { return SelectedTab; } set { SelectedTab = value; } }

        public UltraTab SelectedTab
        {
            get { return m_selected; }
            set
            {
                if (value == m_selected) return;
                if (value != null && SelectedTabChanging != null)
                {
                    SelectedTabChangingEventArgs a = new SelectedTabChangingEventArgs(value);
                    SelectedTabChanging(this, a);
                    if (a.Cancel) return;
                }
                UltraTab previous = m_selected;
                m_selected = value;
                ShowSelected();
                SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(previous, value));
            }
        }

        internal void TabsChanged()
        {
            if (m_selected == null || m_selected.TabControl != this)
            {
                m_selected = null;
                foreach (UltraTab t in Tabs) if (t.Visible) { m_selected = t; break; }
            }
            RefreshHeaders();
            ShowSelected();
        }

        internal void RefreshHeaders()
        {
            if (m_initializing) return;
            m_header.SuspendLayout();
            m_header.Controls.Clear();
            foreach (UltraTab t in Tabs)
            {
                if (!t.Visible) continue;
                UltraTab tab = t;
                Button b = new Button
                {
                    Text = t.Text,
                    AutoSize = true,
                    Height = HEADER_HEIGHT - 2,
                    Enabled = t.Enabled,
                    FlatStyle = FlatStyle.Flat,
                    Margin = new Padding(0, 0, 2, 0),
                    Font = new Font(Font, tab == m_selected ? FontStyle.Bold : FontStyle.Regular),
                    Tag = tab,
                };
                b.Click += (s, e) => SelectedTab = tab;
                m_header.Controls.Add(b);
            }
            m_header.ResumeLayout();
        }

        private void ShowSelected()
        {
            if (m_initializing) return;
            if (m_selected != null && !m_selected.Visible)
            {
                m_selected = null;
                foreach (UltraTab t in Tabs) if (t.Visible) { m_selected = t; break; }
            }
            foreach (UltraTab t in Tabs)
            {
                if (t.TabPage == null) continue;
                t.TabPage.Visible = t == m_selected;
                if (t == m_selected) t.TabPage.BringToFront();
            }
            if (SharedControlsPage != null) SharedControlsPage.Visible = false;
            RefreshHeaders();
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            m_header.SetBounds(0, 0, ClientSize.Width, HEADER_HEIGHT);
            Rectangle page = new Rectangle(0, HEADER_HEIGHT, ClientSize.Width, Math.Max(ClientSize.Height - HEADER_HEIGHT, 0));
            foreach (Control c in Controls)
            {
                if (c == m_header) continue;
                if (c is UltraTabPageControl || c is UltraTabSharedControlsPage) c.Bounds = page;
            }
        }

        public void PerformAction(object action) { }

        public void BeginInit() { m_initializing = true; }

        public void EndInit()
        {
            m_initializing = false;
            TabsChanged();
        }
    }
}
