using System.Collections.Generic;
using System.Linq;

namespace CYSANOR.UICorePortable.MVCViewModels
{
    /// <summary>
    /// One menu entry; entries form a tree through ID and PID or by nesting in SubMenuItemList.
    /// </summary>
    public class MainMenuItem
    {
        public string Title { get; set; }

        public string SubTitle { get; set; }

        public string Description { get; set; }

        public string IconCss { get; set; }

        public string IconColor { get; set; }

        public string Link { get; set; }

        public string Code { get; set; }

        public bool Selected { get; set; }

        /// <summary>
        /// This property is used in ajax sub menu load requests.
        /// </summary>
        public List<MainMenuItem> SubMenuItemList { get; set; }

        /// <summary>
        /// Null means the item has no parent and sits at the top level.
        /// </summary>
        public int? PID { get; set; }

        public int ID { get; set; }

        /// <summary>
        /// This value will be used to resolve data source type by client logic.
        /// This will be combination of original "PID" and corrsponding "MNUType.Code".
        /// Example value: IND_1001
        /// </summary>
        public string PIDWithTypeCode { get; set; }

        /// <summary>
        /// This value will be used to resolve data source type by client logic.
        /// This will be combination of original "ID" and corrsponding "MNUType.Code".
        /// Example value: IND_1002
        /// </summary>
        public string IDWithTypeCode { get; set; }

        /// <summary>
        /// Sort key for items that share the same parent.
        /// </summary>
        public int OrderNo { get; set; }

        /// <summary>
        /// Determines if item has children. Used when building tree.
        /// </summary>
        public bool HasChildren { get; set; }

        /// <summary>
        /// A flag set by the caller; nothing in this class reads it.
        /// </summary>
        public bool HasCustomTitle { get; set; }

        /// <summary>
        /// Used for determining if a menu item should be rendered in inline webview control.
        /// </summary>
        public bool MobileOpenInWebView { get; set; }        

        /// <summary>
        /// Determines if at least one sub menu is exists.
        /// </summary>
		public bool HasSubMenu
		{
			// False when SubMenuItemList is null or empty; it does not look at HasChildren, which
			// is set on its own.
			get
			{
				// The null check must come first; Any() on a null list throws.
				return (SubMenuItemList != null && SubMenuItemList.Any ());
			}
		}

		/// <summary>
		/// Determines if at least one sub menu is active. For appropriate selection purposes.
		/// </summary>
		public bool HasSelectedSubMenu
		{
			// Looks only at direct children; a selected grandchild does not make this true.
			get
			{
				// False for a null list, so items loaded without sub menus never show as holding
				// the selection.
				return (SubMenuItemList != null && SubMenuItemList.Where (o => o.Selected).Any ());	
			}
		}

        /// <summary>
        /// Copied as is for the client; no value is checked here.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Determines if menu item is collapsed. Used when rendering in sidemenu. First time, by default, menu items will be collapsed in UI all the time.
        /// </summary>
        public bool? Collapsed { get; set; }

        /// <summary>
        /// When Collapsed == null or false (?? false), by default, all menu items will be collapsed. UserManualCollapsed property indicates if
        /// menu item is manually collapsed by the user. 
        /// Every time user opens Main menu UserManualCollapsed = false for all items,
        /// Collapsed = true (default)
        /// If user manually modifies visibillity of menu item: UserManualCollapsed = true for that specific item.
        /// </summary>
        public bool? UserManualCollapsed { get; set; }

        /// <summary>
        /// A parameter dictionary already serialised to a JSON string, so clients must parse it
        /// themselves.
        /// </summary>
        public string ParamDictJSON { get; set; }

        /// <summary>
        /// Unique business entity identifier. For identified menues, this may be corresponding UILMenu.ID value. For custom menu items, this can be -1 or something else.
        /// </summary>
        public int TipID { get; set; }
    }

}
