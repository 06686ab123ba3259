// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: the tab control, on TabControl.

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// A tab control whose tabs are UltraTab objects, each showing an UltraTabPageControl.
	/// </summary>
	/// <remarks>
	/// The designer pattern works: pages go in through Controls.Add, the tabs (with Key, Text and
	/// TabPage) through Tabs.AddRange, which puts the pages in tab order. The controls of
	/// SharedControlsPage are shown on whichever tab is selected. The user cannot select a
	/// disabled tab; code can.
	/// </remarks>
	public class UltraTabControl : TabControl
	{
		private readonly UltraTabsCollection tabs;
		private UltraTabSharedControlsPage sharedControlsPage;
		private bool selectingInCode;

		public UltraTabControl()
		{
			tabs = new UltraTabsCollection(this);
		}

		public UltraTabsCollection Tabs
		{
			get { return tabs; }
		}

		/// <summary>
		/// The selected tab, or null.
		/// </summary>
		public new UltraTab SelectedTab
		{
			get
			{
				UltraTabPageControl page = base.SelectedTab as UltraTabPageControl;
				return page == null ? null : page.Tab;
			}
			set
			{
				selectingInCode = true;
				try
				{
					base.SelectedTab = value == null ? null : value.TabPage;
				}
				finally
				{
					selectingInCode = false;
				}
			}
		}

		/// <summary>
		/// The page whose controls show on every tab.
		/// </summary>
		public UltraTabSharedControlsPage SharedControlsPage
		{
			get { return sharedControlsPage; }
			set
			{
				sharedControlsPage = value;
				ShowSharedControls();
			}
		}

		/// <summary>
		/// Puts the tabs' pages in tab order (after Tabs.AddRange).
		/// </summary>
		internal void ArrangePages()
		{
			TabPages.Clear();
			foreach (UltraTab tab in tabs)
				TabPages.Add(tab.TabPage);
			ShowSharedControls();
		}

		private void ShowSharedControls()
		{
			TabPage page = base.SelectedTab;
			if (sharedControlsPage == null || page == null)
				return;
			foreach (Control control in sharedControlsPage.SharedControls)
			{
				if (control.Parent != page)
				{
					page.Controls.Add(control);
					control.BringToFront();
				}
			}
		}

		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			UltraTabPageControl page = e.TabPage as UltraTabPageControl;
			if (!selectingInCode && page != null && page.Tab != null && !page.Tab.Enabled)
				e.Cancel = true;
			base.OnSelecting(e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			ShowSharedControls();
			base.OnSelectedIndexChanged(e);
		}

		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new UltraTabControlCollection(this);
		}

		/// <summary>
		/// Takes the shared controls page, which is not a tab, aside from the tab pages.
		/// </summary>
		private class UltraTabControlCollection : TabControl.ControlCollection
		{
			private readonly UltraTabControl owner;

			public UltraTabControlCollection(UltraTabControl owner)
				: base(owner)
			{
				this.owner = owner;
			}

			public override void Add(Control value)
			{
				UltraTabSharedControlsPage shared = value as UltraTabSharedControlsPage;
				if (shared != null)
					owner.SharedControlsPage = shared;
				else
					base.Add(value);
			}
		}
	}

	/// <summary>
	/// UltraTabControl.Tabs: the tabs in order, by index or key (keys compare without regard to
	/// case).
	/// </summary>
	public class UltraTabsCollection : IEnumerable<UltraTab>
	{
		private readonly UltraTabControl owner;
		private readonly List<UltraTab> tabs = new List<UltraTab>();

		internal UltraTabsCollection(UltraTabControl owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return tabs.Count; }
		}

		public UltraTab this[int index]
		{
			get { return tabs[index]; }
		}

		/// <exception cref="KeyNotFoundException">No tab has the key.</exception>
		public UltraTab this[string key]
		{
			get
			{
				foreach (UltraTab tab in tabs)
				{
					if (string.Equals(tab.Key, key, StringComparison.OrdinalIgnoreCase))
						return tab;
				}
				throw new KeyNotFoundException("The tab control has no tab with key '" + key + "'.");
			}
		}

		/// <summary>
		/// Adds tabs at the end, each with its TabPage (a new page if none was set).
		/// </summary>
		public void AddRange(UltraTab[] tabs)
		{
			foreach (UltraTab tab in tabs)
			{
				tab.Collection = this;
				this.tabs.Add(tab);
			}
			owner.ArrangePages();
		}

		internal int IndexOf(UltraTab tab)
		{
			return tabs.IndexOf(tab);
		}

		public IEnumerator<UltraTab> GetEnumerator()
		{
			return tabs.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// A tab: its heading (Text), key, enabled state and page.
	/// </summary>
	public class UltraTab : KeyedSubObjectBase
	{
		private UltraTabPageControl tabPage;
		private string text = string.Empty;
		private bool enabled = true;

		internal UltraTabsCollection Collection { get; set; }

		/// <summary>
		/// Heading of the tab.
		/// </summary>
		public string Text
		{
			get { return text; }
			set
			{
				text = value ?? string.Empty;
				if (tabPage != null)
					tabPage.Text = text;
			}
		}

		/// <summary>
		/// A disabled tab greys its page and cannot be selected by the user.
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				if (tabPage != null)
					tabPage.Enabled = value;
			}
		}

		/// <summary>
		/// Position among the tabs; -1 before the tab is added.
		/// </summary>
		public int Index
		{
			get { return Collection == null ? -1 : Collection.IndexOf(this); }
		}

		/// <summary>
		/// The page shown under the tab; created on first use if not set.
		/// </summary>
		public UltraTabPageControl TabPage
		{
			get
			{
				if (tabPage == null)
					TabPage = new UltraTabPageControl();
				return tabPage;
			}
			set
			{
				tabPage = value;
				tabPage.Tab = this;
				tabPage.Text = text;
				tabPage.Enabled = enabled;
			}
		}
	}

	/// <summary>
	/// The page of one tab.
	/// </summary>
	public class UltraTabPageControl : TabPage
	{
		internal UltraTab Tab { get; set; }
	}

	/// <summary>
	/// Holds the controls shown on every tab of an UltraTabControl; it is not a tab itself.
	/// </summary>
	public class UltraTabSharedControlsPage : Panel
	{
		internal List<Control> SharedControls { get; } = new List<Control>();

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (!SharedControls.Contains(e.Control))
				SharedControls.Add(e.Control);
		}
	}
}
