#pragma warning disable 1591
// The ids of the app's own resources that the code names and that the designer pieces above
// don't hold, numbered as aapt numbers them (0x7f, type, entry).
namespace Galralio.Droid {
	public partial class Resource {
		public partial class Attribute {
			public const int checkBoxButtonStyle = 2130903040;
			public const int filledViewStyle = 2130903041;
			public const int iconButtonStyle = 2130903042;
		}
		public partial class Color {
			public const int colorNotificationAccent = 2131034112;
			public const int ripple_filled_dark = 2131034113;
			public const int ripple_filled_light = 2131034114;
			public const int soft_gray = 2131034115;
		}
		public partial class Drawable {
			public const int baseline_visibility_24 = 2131165184;
			public const int baseline_visibility_off_24 = 2131165185;
			public const int default_car_photo_small = 2131165186;
			public const int fire_blocked = 2131165187;
			public const int ic_autoteka = 2131165188;
			public const int ic_autoteka_nophone = 2131165189;
			public const int ic_autoteka_novinvin = 2131165190;
			public const int ic_chat_plus = 2131165191;
			public const int ic_favorite = 2131165192;
			public const int ic_favorite_add_list = 2131165193;
			public const int ic_favorite_added = 2131165194;
			public const int ic_favorite_note = 2131165195;
			public const int ic_notification = 2131165196;
			public const int ic_phone = 2131165197;
			public const int ic_price_down = 2131165198;
			public const int ic_price_up = 2131165199;
			public const int img_advert_placeholder = 2131165200;
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Drawable() {
			}
		}
		public partial class Id {
			public const int BackgroundImageView = 2131296256;
			public const int LoadingProgressBar = 2131296257;
			public const int ZoomableImageView = 2131296258;
			public const int actionButton = 2131296259;
			public const int autotekaImageView = 2131296260;
			public const int back = 2131296261;
			public const int backAnimation = 2131296262;
			public const int banner = 2131296263;
			public const int bannerImageView = 2131296264;
			public const int beforePublishingTextView = 2131296265;
			public const int bindingFrameLayout = 2131296266;
			public const int blockedButton = 2131296267;
			public const int blockedTextView = 2131296268;
			public const int blockedView = 2131296269;
			public const int clearButton = 2131296270;
			public const int closeButton = 2131296271;
			public const int commonInfoTextView = 2131296272;
			public const int damagedView = 2131296273;
			public const int dateTextView = 2131296274;
			public const int descriptionTextView = 2131296275;
			public const int editingCheckBox = 2131296276;
			public const int editingContainerView = 2131296277;
			public const int favoriteCheckBox = 2131296278;
			public const int favoriteStatusImageView = 2131296279;
			public const int favoriteTriangleImageView = 2131296280;
			public const int imageView = 2131296281;
			public const int imagesRecyclerView = 2131296282;
			public const int inputEditText = 2131296283;
			public const int lblPriceChanged = 2131296284;
			public const int locationTextView = 2131296285;
			public const int passwordToggleButton = 2131296286;
			public const int pdfView = 2131296287;
			public const int photoCardView = 2131296288;
			public const int photoImageView = 2131296289;
			public const int placeholderView = 2131296290;
			public const int priceDiffImageView = 2131296291;
			public const int priceDiffTextView = 2131296292;
			public const int priceTextView = 2131296293;
			public const int selectableView = 2131296294;
			public const int separatorView = 2131296295;
			public const int textInput = 2131296296;
			public const int titleTextView = 2131296297;
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Id() {
			}
		}
		public partial class Layout {
			public const int ExpandableCollectionViewItemTemplate = 2131492864;
			public const int ImageViewerViewHolderLayout = 2131492865;
			public const int banner = 2131492866;
			public const int card_car_verticalcell_layout = 2131492867;
			public const int card_carbig_verticalcell_layout = 2131492868;
			public const int cell_car_advert_image = 2131492869;
			public const int extended_entry_layout = 2131492870;
			public const int pdf_view = 2131492871;
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Layout() {
			}
		}
		public partial class Style {
			public const int Dark = 2131886080;
			public const int Light = 2131886081;
		}
	}
}
#pragma warning restore 1591
