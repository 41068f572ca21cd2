/*
 * Bundles one layout-settings object, four menu item lists and a language list into a single
 * response that also carries the response-entity base members. The constructor creates empty
 * MainMenuItemList, BottomTabBarMenuItemList, ProfileMenuItemList and LanguageList.
 * MasterLayoutModel and CustomMenuItemList start null, so callers must check or assign them before
 * use.
 */
using CYSANOR.PortableCore.ResponseEntities;
using System.Collections.Generic;

namespace CYSANOR.UICorePortable.MVCViewModels
{
    public class MasterLayoutViewModelBase : ResponseEntityBase
    {
        public MasterLayoutModel MasterLayoutModel { get; set; }

        public List<MainMenuItem > MainMenuItemList { get; set; }

        public List<MainMenuItem> BottomTabBarMenuItemList { get; set; }

        public List<MainMenuItem> ProfileMenuItemList { get; set; }

        public List<MainMenuItem> CustomMenuItemList { get; set; }

        public ListItemResponse LanguageList { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MasterLayoutViewModelBase()
        {
            ////Init lists
            MainMenuItemList = new List<MainMenuItem>();
            BottomTabBarMenuItemList = new List<MainMenuItem>();
            ProfileMenuItemList = new List<MainMenuItem>();
            LanguageList = new ListItemResponse();
        }
    }
}
