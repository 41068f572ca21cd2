#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("OneScreenERPMobileApp.Droid.Resource", IsApplication=true)]

namespace OneScreenERPMobileApp.Droid {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Drawable {
			
			public const int ic_arrow_drop_down = 2131230720;
			
			public const int menu = 2131230721;
			
			public const int onescreen_logo = 2131230722;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public const int btnIptal = 2131361792;
			
			public const int listView1 = 2131361793;
			
			public const int txtviewTitle = 2131361794;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			public const int CustomPicker = 2131558400;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Style
		{
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}
		
		public partial class Styleable {
			private Styleable() {
			}
		}


		public partial class Xml {
			
			public const int file_paths = 2131951616;
			
			public const int image_share_filepaths = 2131951617;
			
			public const int standalone_badge = 2131951618;
			
			public const int standalone_badge_gravity_bottom_end = 2131951619;
			
			public const int standalone_badge_gravity_bottom_start = 2131951620;
			
			public const int standalone_badge_gravity_top_start = 2131951621;
			
			public const int standalone_badge_offset = 2131951622;
			
			public const int xamarin_essentials_fileprovider_file_paths = 2131951623;
			
			static Xml() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
