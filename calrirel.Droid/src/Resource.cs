#pragma warning disable 1591

namespace calrirel.Droid {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
  public partial class Resource {

    public partial class Attribute {

      public const int fontPath = 2130771968;

      static Attribute() {
        global::Android.Runtime.ResourceIdManager.UpdateIdValues();
      }

      private Attribute() {
      }
    }

    public class Boolean {

      public const int abc_action_bar_embed_tabs = 2131689472;

      public const int abc_allow_stacked_button_bar = 2131689473;

      public const int abc_config_actionMenuItemAllCaps = 2131689474;

      public const int abc_config_closeDialogWhenTouchOutside = 2131689475;

      public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131689476;

      static Boolean() {
        global::Android.Runtime.ResourceIdManager.UpdateIdValues();
      }

      private Boolean() {
      }
    }

    public class Color {

      public const int abc_background_cache_hint_selector_material_dark = 2131427512;

      public const int abc_background_cache_hint_selector_material_light = 2131427513;

      public const int abc_btn_colored_borderless_text_material = 2131427514;

      public const int abc_btn_colored_text_material = 2131427515;

      public const int abc_color_highlight_material = 2131427516;

      public const int abc_hint_foreground_material_dark = 2131427517;

      public const int abc_hint_foreground_material_light = 2131427518;

      public const int abc_input_method_navigation_guard = 2131427346;

      public const int abc_primary_text_disable_only_material_dark = 2131427519;

      public const int abc_primary_text_disable_only_material_light = 2131427520;

      public const int abc_primary_text_material_dark = 2131427521;

      public const int abc_primary_text_material_light = 2131427522;

      public const int abc_search_url_text = 2131427523;

      public const int abc_search_url_text_normal = 2131427347;

      public const int abc_search_url_text_pressed = 2131427348;

      public const int abc_search_url_text_selected = 2131427349;

      public const int abc_secondary_text_material_dark = 2131427524;

      public const int abc_secondary_text_material_light = 2131427525;

      public const int abc_tint_btn_checkable = 2131427526;

      public const int abc_tint_default = 2131427527;

      public const int abc_tint_edittext = 2131427528;

      public const int abc_tint_seek_thumb = 2131427529;

      public const int abc_tint_spinner = 2131427530;

      public const int abc_tint_switch_track = 2131427531;

      public const int accent = 2131427510;

      public const int accentDark = 2131427511;

      public const int accent_material_dark = 2131427350;

      public const int accent_material_light = 2131427351;

      public const int app_background = 2131427498;

      public const int background_floating_material_dark = 2131427352;

      public const int background_floating_material_light = 2131427353;

      public const int background_material_dark = 2131427354;

      public const int background_material_light = 2131427355;

      public const int black = 2131427487;

      public const int bright_foreground_disabled_material_dark = 2131427356;

      public const int bright_foreground_disabled_material_light = 2131427357;

      public const int bright_foreground_inverse_material_dark = 2131427358;

      public const int bright_foreground_inverse_material_light = 2131427359;

      public const int bright_foreground_material_dark = 2131427360;

      public const int bright_foreground_material_light = 2131427361;

      public const int button_material_dark = 2131427362;

      public const int button_material_light = 2131427363;

      public const int calendar_active_month_bg = 2131427474;

      public const int calendar_bg = 2131427475;

      public const int calendar_divider = 2131427476;

      public const int calendar_highlighted_day_bg = 2131427477;

      public const int calendar_inactive_month_bg = 2131427478;

      public const int calendar_selected_day_bg = 2131427479;

      public const int calendar_selected_range_bg = 2131427480;

      public const int calendar_text_active = 2131427481;

      public const int calendar_text_highlighted = 2131427482;

      public const int calendar_text_inactive = 2131427483;

      public const int calendar_text_selected = 2131427484;

      public const int calendar_text_selector = 2131427532;

      public const int calendar_text_unselectable = 2131427485;

      public const int cardview_dark_background = 2131427342;

      public const int cardview_light_background = 2131427343;

      public const int cardview_shadow_end_color = 2131427344;

      public const int cardview_shadow_start_color = 2131427345;

      public const int common_google_signin_btn_text_dark = 2131427533;

      public const int common_google_signin_btn_text_dark_default = 2131427334;

      public const int common_google_signin_btn_text_dark_disabled = 2131427335;

      public const int common_google_signin_btn_text_dark_focused = 2131427336;

      public const int common_google_signin_btn_text_dark_pressed = 2131427337;

      public const int common_google_signin_btn_text_light = 2131427534;

      public const int common_google_signin_btn_text_light_default = 2131427338;

      public const int common_google_signin_btn_text_light_disabled = 2131427339;

      public const int common_google_signin_btn_text_light_focused = 2131427340;

      public const int common_google_signin_btn_text_light_pressed = 2131427341;

      public const int common_google_signin_btn_tint = 2131427535;

      public const int darkGray = 2131427490;

      public const int dark_green = 2131427507;

      public const int dark_red = 2131427505;

      public const int dark_yellow = 2131427509;

      public const int design_bottom_navigation_shadow_color = 2131427463;

      public const int design_error = 2131427536;

      public const int design_fab_shadow_end_color = 2131427464;

      public const int design_fab_shadow_mid_color = 2131427465;

      public const int design_fab_shadow_start_color = 2131427466;

      public const int design_fab_stroke_end_inner_color = 2131427467;

      public const int design_fab_stroke_end_outer_color = 2131427468;

      public const int design_fab_stroke_top_inner_color = 2131427469;

      public const int design_fab_stroke_top_outer_color = 2131427470;

      public const int design_snackbar_background_color = 2131427471;

      public const int design_tint_password_toggle = 2131427537;

      public const int dim_foreground_disabled_material_dark = 2131427364;

      public const int dim_foreground_disabled_material_light = 2131427365;

      public const int dim_foreground_material_dark = 2131427366;

      public const int dim_foreground_material_light = 2131427367;

      public const int error_color_material = 2131427368;

      public const int foreground_material_dark = 2131427369;

      public const int foreground_material_light = 2131427370;

      public const int general_background = 2131427496;

      public const int gray = 2131427502;

      public const int green = 2131427506;

      public const int highlighted_text_material_dark = 2131427371;

      public const int highlighted_text_material_light = 2131427372;

      public const int lb_action_text_color = 2131427410;

      public const int lb_background_protection = 2131427411;

      public const int lb_basic_card_bg_color = 2131427412;

      public const int lb_basic_card_content_text_color = 2131427413;

      public const int lb_basic_card_info_bg_color = 2131427414;

      public const int lb_basic_card_title_text_color = 2131427415;

      public const int lb_browse_header_color = 2131427416;

      public const int lb_browse_header_description_color = 2131427417;

      public const int lb_browse_title_color = 2131427418;

      public const int lb_control_button_color = 2131427419;

      public const int lb_control_button_text = 2131427420;

      public const int lb_default_brand_color = 2131427421;

      public const int lb_default_brand_color_dark = 2131427422;

      public const int lb_default_search_color = 2131427423;

      public const int lb_default_search_icon_color = 2131427424;

      public const int lb_details_description_body_color = 2131427425;

      public const int lb_details_description_color = 2131427426;

      public const int lb_details_overview_bg_color = 2131427427;

      public const int lb_error_background_color_opaque = 2131427428;

      public const int lb_error_background_color_translucent = 2131427429;

      public const int lb_error_message = 2131427430;

      public const int lb_grey = 2131427431;

      public const int lb_guidedactions_background = 2131427432;

      public const int lb_guidedactions_background_dark = 2131427433;

      public const int lb_guidedactions_item_unselected_text_color = 2131427434;

      public const int lb_list_item_unselected_text_color = 2131427435;

      public const int lb_media_background_color = 2131427436;

      public const int lb_page_indicator_arrow_background = 2131427437;

      public const int lb_page_indicator_arrow_shadow = 2131427438;

      public const int lb_page_indicator_dot = 2131427439;

      public const int lb_playback_background_progress_color = 2131427440;

      public const int lb_playback_controls_background_dark = 2131427441;

      public const int lb_playback_controls_background_light = 2131427442;

      public const int lb_playback_controls_time_text_color = 2131427443;

      public const int lb_playback_icon_highlight_no_theme = 2131427444;

      public const int lb_playback_media_row_highlight_color = 2131427445;

      public const int lb_playback_media_row_separator_highlight_color = 2131427446;

      public const int lb_playback_now_playing_bar_color = 2131427447;

      public const int lb_playback_progress_color_no_theme = 2131427448;

      public const int lb_playback_secondary_progress_color = 2131427449;

      public const int lb_preference_decor_list_background = 2131427405;

      public const int lb_preference_item_primary_text_color = 2131427538;

      public const int lb_preference_item_primary_text_color_default = 2131427406;

      public const int lb_preference_item_primary_text_color_disabled = 2131427407;

      public const int lb_preference_item_secondary_text_color = 2131427539;

      public const int lb_preference_item_secondary_text_color_default = 2131427408;

      public const int lb_preference_item_secondary_text_color_disabled = 2131427409;

      public const int lb_search_bar_hint = 2131427450;

      public const int lb_search_bar_hint_speech_mode = 2131427451;

      public const int lb_search_bar_text = 2131427452;

      public const int lb_search_bar_text_speech_mode = 2131427453;

      public const int lb_search_plate_hint_text_color = 2131427454;

      public const int lb_speech_orb_not_recording = 2131427455;

      public const int lb_speech_orb_not_recording_icon = 2131427456;

      public const int lb_speech_orb_not_recording_pulsed = 2131427457;

      public const int lb_speech_orb_recording = 2131427458;

      public const int lb_tv_white = 2131427459;

      public const int lb_view_dim_mask_color = 2131427460;

      public const int lightGray = 2131427491;

      public const int light_gray = 2131427501;

      public const int light_red = 2131427504;

      public const int material_blue_grey_800 = 2131427373;

      public const int material_blue_grey_900 = 2131427374;

      public const int material_blue_grey_950 = 2131427375;

      public const int material_deep_teal_200 = 2131427376;

      public const int material_deep_teal_500 = 2131427377;

      public const int material_grey_100 = 2131427378;

      public const int material_grey_300 = 2131427379;

      public const int material_grey_50 = 2131427380;

      public const int material_grey_600 = 2131427381;

      public const int material_grey_800 = 2131427382;

      public const int material_grey_850 = 2131427383;

      public const int material_grey_900 = 2131427384;

      public const int menu_fragment_background = 2131427499;

      public const int normal_background = 2131427495;

      public const int normal_text = 2131427493;

      public const int notification_action_color_filter = 2131427472;

      public const int notification_icon_bg_color = 2131427473;

      public const int notification_material_background_media_default_color = 2131427462;

      public const int place_autocomplete_prediction_primary_text = 2131427328;

      public const int place_autocomplete_prediction_primary_text_highlight = 2131427329;

      public const int place_autocomplete_prediction_secondary_text = 2131427330;

      public const int place_autocomplete_search_hint = 2131427331;

      public const int place_autocomplete_search_text = 2131427332;

      public const int place_autocomplete_separator = 2131427333;

      public const int preference_fallback_accent_color = 2131427461;

      public const int primary = 2131427488;

      public const int primaryDark = 2131427489;

      public const int primary_dark_material_dark = 2131427385;

      public const int primary_dark_material_light = 2131427386;

      public const int primary_material_dark = 2131427387;

      public const int primary_material_light = 2131427388;

      public const int primary_text_default_material_dark = 2131427389;

      public const int primary_text_default_material_light = 2131427390;

      public const int primary_text_disabled_material_dark = 2131427391;

      public const int primary_text_disabled_material_light = 2131427392;

      public const int red = 2131427503;

      public const int ripple_material_dark = 2131427393;

      public const int ripple_material_light = 2131427394;

      public const int second_background = 2131427497;

      public const int secondary_text_default_material_dark = 2131427395;

      public const int secondary_text_default_material_light = 2131427396;

      public const int secondary_text_disabled_material_dark = 2131427397;

      public const int secondary_text_disabled_material_light = 2131427398;

      public const int selected_menu_item_background = 2131427500;

      public const int switch_thumb_disabled_material_dark = 2131427399;

      public const int switch_thumb_disabled_material_light = 2131427400;

      public const int switch_thumb_material_dark = 2131427540;

      public const int switch_thumb_material_light = 2131427541;

      public const int switch_thumb_normal_material_dark = 2131427401;

      public const int switch_thumb_normal_material_light = 2131427402;

      public const int system_text = 2131427494;

      public const int tooltip_background_dark = 2131427403;

      public const int tooltip_background_light = 2131427404;

      public const int transparent = 2131427492;

      public const int white = 2131427486;

      public const int yellow = 2131427508;

      public const int bootstrap_orange = 2131427542;

      public const int Button1ColorTheme = 2131427543;

      public const int colorMarkerText = 2131427544;

      public const int colorPrimaryDeepTrans = 2131427545;

      public const int md_grey_300 = 2131427546;

      public const int md_white_1000 = 2131427547;

      public const int ownBlue = 2131427548;

      public const int ownRed = 2131427549;

      public const int tag_color = 2131427550;

      public const int tap_target_menu_max_background = 2131427551;

      public const int tap_target_text_color = 2131427552;

      public const int txtColor = 2131427553;

      static Color() {
        global::Android.Runtime.ResourceIdManager.UpdateIdValues();
      }

      private Color() {
      }
    }

    public class Id {

      public const int actionbar_notifcation_textview = 2131361792;

      public const int ApplyRequestedChangesButton = 2131361793;

      public const int autocompleteSearchSearchSeller = 2131361794;

      public const int avi = 2131361795;

      public const int birthdate = 2131361796;

      public const int brand_name_autocomplete = 2131361797;

      public const int buttonMyLocation = 2131361798;

      public const int Buyer = 2131361799;

      public const int Buyer0Layout = 2131361800;

      public const int card_view = 2131361801;

      public const int CartPriceTextView = 2131361802;

      public const int CartSumTextView = 2131361803;

      public const int clear_extendable_filter = 2131361804;

      public const int content_frame = 2131362176;

      public const int content_frame_Menu = 2131361805;

      public const int drawer_layout = 2131361806;

      public const int EditBuyerButton = 2131361807;

      public const int EditProductsOfInvoiceButton = 2131361808;

      public const int expand = 2131361809;

      public const int FirstSectionSale = 2131362100;

      public const int FirstSectionSaleReturn = 2131362102;

      public const int FirstSectionSettlement = 2131362104;

      public const int HowLongTagGroup = 2131361810;

      public const int id = 2131361811;

      public const int img_close_menu = 2131361812;

      public const int img_toolbar_back = 2131361813;

      public const int InvoiceAddressListSpinner = 2131361814;

      public const int InvoiceDetailApplyChangesButton = 2131361815;

      public const int InvoiceDetailDescriptionLabel = 2131361816;

      public const int InvoiceDetailDescriptionTextView = 2131361817;

      public const int InvoiceDetailIsPriceRequestChecked = 2131361818;

      public const int InvoiceDetailsActionButtonsLayout = 2131361819;

      public const int IsPriceRequestInvoiceDetailText = 2131361820;

      public const int ListSpinnerLayout = 2131361821;

      public const int mainusermenuimageview_Menu = 2131361822;

      public const int mapFrameLayout = 2131361823;

      public const int MobileNumberButton = 2131361824;

      public const int mobileNumberEditText = 2131361825;

      public const int mobileNumberEditTextLabel = 2131361826;

      public const int nearSellersLinearLayout = 2131361827;

      public const int NotifyChangesToSellerCardView = 2131361828;

      public const int product_count_number_picker = 2131361829;

      public const int product_name_autocomplete = 2131361830;

      public const int product_unit_number_picker = 2131361831;

      public const int ProductListAndColumnHeader = 2131361832;

      public const int profile_refresher = 2131361833;

      public const int recyclerView = 2131361834;

      public const int ReferenceId = 2131361835;

      public const int referenceId0Layout = 2131361836;

      public const int register_shopping_button = 2131361837;

      public const int RelativeLayoutButton_image = 2131361838;

      public const int RelativeLayoutButton_text = 2131361839;

      public const int ReportsRecyclerView = 2131362414;

      public const int searchresults_list = 2131361840;

      public const int searchresults_refresher = 2131361841;

      public const int SecondSectionSale = 2131362109;

      public const int SecondSectionSaleReturn = 2131362111;

      public const int SecondSectionSettlement = 2131362113;

      public const int selectBuyerLocationButton = 2131361842;

      public const int selectedProductsSwipeContainer = 2131361843;

      public const int Seller = 2131361844;

      public const int Seller0Layout = 2131361845;

      public const int sellerDrawable = 2131361846;

      public const int show_extendable_filter_card = 2131361847;

      public const int show_extendable_filter_down_bar = 2131361848;

      public const int spinnerSelectSeller = 2131361849;

      public const int StatusTagGroup = 2131361850;

      public const int submit = 2131361851;

      public const int tag_group = 2131361852;

      public const int tag_group_parent = 2131361853;

      public const int textView = 2131361854;

      public const int TextViewHeader = 2131361855;

      public const int titleTextview = 2131361856;

      public const int toolbar = 2131361857;

      public const int txt_toolbar_title = 2131361858;

      public const int txt_user_lastname = 2131361859;

      public const int txt_user_nick = 2131361860;

      public const int txt_username = 2131361861;

      public const int txtFullTitle = 2131361862;

      public const int verificationCodeEditText = 2131361863;

      public const int verificationCodeEditTextLabel = 2131361864;

      static Id() {
        global::Android.Runtime.ResourceIdManager.UpdateIdValues();
      }

      private Id() {
      }
    }

    public class Mipmap {

      public const int emptyIcon = 2131820544;

      public const int notificationIcon = 2131820545;

      static Mipmap() {
        global::Android.Runtime.ResourceIdManager.UpdateIdValues();
      }

      private Mipmap() {
      }
    }
  }
}
#pragma warning restore 1591
