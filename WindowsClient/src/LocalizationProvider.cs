/*
 * Applies translated text from an XML file, loaded once into a singleton, to Windows Forms
 * controls, list view column headers and named tokens. Each lookup starts at the locale element
 * whose id matches Program.Configuration.UI.Locale. It then picks a section by the kind of control
 * and an element named after the control's type. recurseControls walks the control tree, matching
 * child elements by control Name, and hands menu items to recurseSubmenus. Missing elements or
 * attributes leave the existing text unchanged.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;

namespace WindowsClient.Presentation
{
	public class LocalizationProvider
	{
		/// <summary>
		/// Created eagerly on first use of the class, so the XML is read once and shared by every
		/// static method.
		/// </summary>
		private static LocalizationProvider _instance = new LocalizationProvider();
		private XmlDocument _data;

		private LocalizationProvider()	{
			_data = new XmlDocument();
			try {
				// Reads localization.xml beside the executable; on any failure an empty
				// localization root is used instead, so later lookups find no locale and change
				// nothing.
				_data.Load(AppDomain.CurrentDomain.BaseDirectory + "localization.xml");
			} catch {
				_data = new XmlDocument();
				_data.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><localization></localization>");
			}
		}

		public static void SaveData() {

		}

		public static void Configure(CustomListView item) {
			if (_instance._data != null) {
				string viewType = "lists";
				string viewName = item.Name;
				string locale = Program.Configuration.UI.Locale;
				XmlElement localeSource = (XmlElement)_instance._data.SelectSingleNode("/localization/locale[@id='"+locale+"']");

				// Path is lists/<list view Name>/<column Name>; a column named colDate takes the
				// inner text of its element. Lists are keyed by the control's Name, not its type
				// name.
				if (localeSource != null && localeSource[viewType] != null && localeSource[viewType][viewName] != null) {
					localeSource = localeSource[viewType][viewName];
					foreach (ColumnHeader col in item.Columns) {
						if (localeSource[col.Name] != null) {
							col.Text = localeSource[col.Name].InnerText;
						}
					}
				}
			}
		}

		public static void Configure(SidebarItem item) {
			Configure((Control)item);
		}

		public static void Configure(ActionBarBase actionBar) {
			Configure((Control)actionBar);
		}

		public static void Configure(IView viewInstance) {
			Configure((Control)viewInstance);
		}

		public static void Configure(Form viewInstance) {
			Configure((Control)viewInstance);
		}

		private static void Configure(Control control) {
			if (_instance._data != null && Program.Configuration != null) {
				string viewType = "views";
				// Later checks override earlier ones, so a control matching several types uses the
				// section of the last match.
				if (control is HeaderBase) viewType = "headers";
				if (control is SidebarItem) viewType = "sidebars";
				if (control is Form) viewType = "forms";
				if (control is ActionBarBase) viewType = "actions";
				string viewName = control.GetType().Name;

				string locale = Program.Configuration.UI.Locale;
				XmlElement localeSource = (XmlElement)_instance._data.SelectSingleNode("/localization/locale[@id='" + locale + "']");
				if (localeSource != null && localeSource[viewType] != null) {
					// The actions section itself is the root here, not an element under it named
					// after the type, so every action bar shares one set of entries.
					if (viewType == "actions") {
						recurseControls(localeSource[viewType], control);
					} else {
						if (localeSource[viewType][viewName] != null) recurseControls(localeSource[viewType][viewName], control);
					}
				}
			}
		}

		private static void recurseControls(XmlElement langSource, Control control) {
			// Menu items are ToolStripItems rather than Controls, so they need a walk of their
			// own.
			if (control is MenuStrip) {
				foreach (ToolStripMenuItem child in ((MenuStrip)control).Items) {
					if (langSource[child.Name] != null) {
						recurseSubmenus(langSource[child.Name], child);
					}
				}
			} else if (control is TabControl) {
				foreach (TabPage child in ((TabControl)control).TabPages) {
					if (langSource[child.Name] != null) {
						recurseControls(langSource[child.Name], child);
					}
				}
			} else if (control is Label || control is Form || control is GroupBox || control is SidebarItem || control is CheckBox || control is RadioButton || control is Button || control is TabPage) {
				// Only these control kinds take text. Empty attribute values are skipped so they
				// cannot blank the existing text.
				if (langSource.Attributes["text"] != null && langSource.Attributes["text"].Value != "") control.Text = langSource.Attributes["text"].Value;
				if (langSource.Attributes["tooltip"] != null && langSource.Attributes["tooltip"].Value != "") {
					System.Reflection.PropertyInfo p;
					// The tooltip is set through reflection on a ToolTipText property only if the
					// control's type has one; otherwise it is ignored.
					p = control.GetType().GetProperty("ToolTipText"); 
					if (p != null) p.SetValue(control, langSource.Attributes["tooltip"].Value, null);
				}
			}

			foreach (Control child in control.Controls) {
				if (langSource[child.Name] != null) {
					// Action bars directly inside a form are not walked with the form's entries;
					// Configure(ActionBarBase) reads them from the actions section instead.
					if (!(control is Form) || !(child is ActionBarBase)) recurseControls(langSource[child.Name], child);
				}
			}
		}

		private static void recurseSubmenus(XmlElement langSource, ToolStripMenuItem menu) {
			// Unlike recurseControls, an empty text attribute here does set the menu text to
			// empty.
			if (langSource.Attributes["text"] != null) menu.Text = langSource.Attributes["text"].Value;
			foreach (ToolStripItem child in menu.DropDownItems) {
				if (child is ToolStripMenuItem) {
					if (langSource[child.Name] != null) {
						recurseSubmenus(langSource[child.Name], (ToolStripMenuItem)child);
					}
				}
			}
		}

		public static string GetToken(string name) {
			// The fallback is the name with every "Event" removed, so "SaveEvent" gives "Save".
			// The lookup below still uses the unchanged name.
			string result = name.Replace("Event", "");

			if (_instance._data != null) {
				string viewType = "tokens";
				string locale = Program.Configuration.UI.Locale;
				XmlElement localeSource = (XmlElement)_instance._data.SelectSingleNode("/localization/locale[@id='" + locale + "']");
				if (localeSource != null && localeSource[viewType] != null && localeSource[viewType][name] != null) {
					localeSource = localeSource[viewType][name];
					result = localeSource.InnerText;
				}
			}
			return result;
		}
	}
}
