#pragma warning disable 1591

namespace calrirel.Droid
{
	public partial class Resource
	{
		
		public class Integer
		{
			
			// aapt resource value: 0x7f0b0001
			public const int abc_config_activityDefaultDur = 2131558401;
			
			// aapt resource value: 0x7f0b0002
			public const int abc_config_activityShortDur = 2131558402;
			
			// aapt resource value: 0x7f0b0028
			public const int app_bar_elevation_anim_duration = 2131558440;
			
			// aapt resource value: 0x7f0b0029
			public const int bottom_sheet_slide_duration = 2131558441;
			
			// aapt resource value: 0x7f0b0003
			public const int cancel_button_image_alpha = 2131558403;
			
			// aapt resource value: 0x7f0b0004
			public const int config_tooltipAnimTime = 2131558404;
			
			// aapt resource value: 0x7f0b0027
			public const int design_snackbar_text_max_lines = 2131558439;
			
			// aapt resource value: 0x7f0b0000
			public const int google_play_services_version = 2131558400;
			
			// aapt resource value: 0x7f0b002a
			public const int hide_password_duration = 2131558442;
			
			// aapt resource value: 0x7f0b0007
			public const int lb_browse_headers_transition_delay = 2131558407;
			
			// aapt resource value: 0x7f0b0008
			public const int lb_browse_headers_transition_duration = 2131558408;
			
			// aapt resource value: 0x7f0b0009
			public const int lb_browse_rows_anim_duration = 2131558409;
			
			// aapt resource value: 0x7f0b000a
			public const int lb_card_activated_animation_duration = 2131558410;
			
			// aapt resource value: 0x7f0b000b
			public const int lb_card_selected_animation_delay = 2131558411;
			
			// aapt resource value: 0x7f0b000c
			public const int lb_card_selected_animation_duration = 2131558412;
			
			// aapt resource value: 0x7f0b000d
			public const int lb_details_description_body_max_lines = 2131558413;
			
			// aapt resource value: 0x7f0b000e
			public const int lb_details_description_body_min_lines = 2131558414;
			
			// aapt resource value: 0x7f0b000f
			public const int lb_details_description_subtitle_max_lines = 2131558415;
			
			// aapt resource value: 0x7f0b0010
			public const int lb_details_description_title_max_lines = 2131558416;
			
			// aapt resource value: 0x7f0b0011
			public const int lb_error_message_max_lines = 2131558417;
			
			// aapt resource value: 0x7f0b0012
			public const int lb_guidedactions_item_animation_duration = 2131558418;
			
			// aapt resource value: 0x7f0b0013
			public const int lb_guidedactions_item_description_min_lines = 2131558419;
			
			// aapt resource value: 0x7f0b0014
			public const int lb_guidedactions_item_title_max_lines = 2131558420;
			
			// aapt resource value: 0x7f0b0015
			public const int lb_guidedactions_item_title_min_lines = 2131558421;
			
			// aapt resource value: 0x7f0b0016
			public const int lb_guidedstep_activity_background_fade_duration_ms = 2131558422;
			
			// aapt resource value: 0x7f0b0017
			public const int lb_onboarding_header_description_delay = 2131558423;
			
			// aapt resource value: 0x7f0b0018
			public const int lb_onboarding_header_title_delay = 2131558424;
			
			// aapt resource value: 0x7f0b0019
			public const int lb_playback_bg_fade_in_ms = 2131558425;
			
			// aapt resource value: 0x7f0b001a
			public const int lb_playback_bg_fade_out_ms = 2131558426;
			
			// aapt resource value: 0x7f0b001b
			public const int lb_playback_controls_fade_in_ms = 2131558427;
			
			// aapt resource value: 0x7f0b001c
			public const int lb_playback_controls_fade_out_ms = 2131558428;
			
			// aapt resource value: 0x7f0b001d
			public const int lb_playback_controls_show_time_ms = 2131558429;
			
			// aapt resource value: 0x7f0b001e
			public const int lb_playback_description_fade_in_ms = 2131558430;
			
			// aapt resource value: 0x7f0b001f
			public const int lb_playback_description_fade_out_ms = 2131558431;
			
			// aapt resource value: 0x7f0b0020
			public const int lb_playback_rows_fade_delay_ms = 2131558432;
			
			// aapt resource value: 0x7f0b0021
			public const int lb_playback_rows_fade_in_ms = 2131558433;
			
			// aapt resource value: 0x7f0b0022
			public const int lb_playback_rows_fade_out_ms = 2131558434;
			
			// aapt resource value: 0x7f0b0023
			public const int lb_search_bar_speech_mode_background_alpha = 2131558435;
			
			// aapt resource value: 0x7f0b0024
			public const int lb_search_bar_text_mode_background_alpha = 2131558436;
			
			// aapt resource value: 0x7f0b0025
			public const int lb_search_orb_pulse_duration_ms = 2131558437;
			
			// aapt resource value: 0x7f0b0026
			public const int lb_search_orb_scale_duration_ms = 2131558438;
			
			// aapt resource value: 0x7f0b002b
			public const int show_password_duration = 2131558443;
			
			// aapt resource value: 0x7f0b0005
			public const int slideEdgeEnd = 2131558405;
			
			// aapt resource value: 0x7f0b0006
			public const int slideEdgeStart = 2131558406;
			
			// aapt resource value: 0x7f0b002c
			public const int status_bar_notification_info_maxnum = 2131558444;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_menu_item_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_menu_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_mode_bar = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_mode_close_item_material = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_activity_chooser_view = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view_list_item = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_alert_dialog_button_bar_material = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_material = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_alert_dialog_title_material = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_dialog_title_material = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_expanded_menu_layout = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_list_menu_item_checkbox = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_icon = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_layout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_radio = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_popup_menu_header_item_layout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_popup_menu_item_layout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_screen_content_include = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_screen_simple = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_screen_simple_overlay_action_mode = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_screen_toolbar = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_search_dropdown_item_icons_2line = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int abc_search_view = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int abc_select_dialog_material = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int buyerversion_item_invoice_search_result = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int buyerversion_item_saved_invoice = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int buyerversion_item_seller = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int buyerversion_item_seller_dropdown = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int buyerversion_item_seller_marker = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int BuyerVersion_ProfileView = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int BuyerVersion_SelectLocationAndSellerView = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int BuyerVersion_SelectProductView = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int common_alert_dialog_title = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int common_item_auto_complete_row = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int common_item_chat_product = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int common_item_currency = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int common_item_menu = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int common_item_place_auto_complete_row = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int common_item_product_grid = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int common_item_product_result = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int common_item_product_smallview = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int common_item_relative_layout_button = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int common_item_report = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int common_item_simple_string = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int Common_toolbar = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int Common_toolbar_shadow = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int CommonView_AboutView = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int CommonView_AdvanceChatView = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int CommonView_fragment_menu = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int CommonView_InvoiceDetailsView = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int CommonView_MainView = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int CommonView_SearchInvoiceView = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int CommonView_SearchResultsView = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int Commonview_Verification = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int CommonView_Waiting = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int default_indicator = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int design_bottom_navigation_item = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int design_bottom_sheet_dialog = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int design_layout_snackbar = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int design_layout_snackbar_include = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int design_layout_tab_icon = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int design_layout_tab_text = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int design_menu_item_action_area = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int design_navigation_item = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int design_navigation_item_header = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int design_navigation_item_separator = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int design_navigation_item_subheader = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int design_navigation_menu = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int design_navigation_menu_item = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int design_text_input_password_icon = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int fragment_intro = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int fragment_intro2 = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int fragment_intro_content = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int intro_layout = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int intro_layout2 = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int lb_action_1_line = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int lb_action_2_lines = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int lb_background_window = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int lb_browse_fragment = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int lb_browse_title = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int lb_control_bar = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int lb_control_button_primary = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int lb_control_button_secondary = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int lb_details_description = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int lb_details_fragment = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int lb_details_overview = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int lb_divider = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int lb_error_fragment = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int lb_fullwidth_details_overview = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int lb_fullwidth_details_overview_logo = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int lb_guidance = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int lb_guidedactions = 2130903133;
			
			// aapt resource value: 0x7f03005e
			public const int lb_guidedactions_datepicker_item = 2130903134;
			
			// aapt resource value: 0x7f03005f
			public const int lb_guidedactions_item = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int lb_guidedbuttonactions = 2130903136;
			
			// aapt resource value: 0x7f030061
			public const int lb_guidedstep_background = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int lb_guidedstep_fragment = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int lb_header = 2130903139;
			
			// aapt resource value: 0x7f030064
			public const int lb_headers_fragment = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int lb_image_card_view = 2130903141;
			
			// aapt resource value: 0x7f030066
			public const int lb_image_card_view_themed_badge_left = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int lb_image_card_view_themed_badge_right = 2130903143;
			
			// aapt resource value: 0x7f030068
			public const int lb_image_card_view_themed_content = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int lb_image_card_view_themed_title = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int lb_list_row = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int lb_list_row_hovercard = 2130903147;
			
			// aapt resource value: 0x7f03006c
			public const int lb_media_item_number_view_flipper = 2130903148;
			
			// aapt resource value: 0x7f03006d
			public const int lb_media_list_header = 2130903149;
			
			// aapt resource value: 0x7f03006e
			public const int lb_onboarding_fragment = 2130903150;
			
			// aapt resource value: 0x7f03006f
			public const int lb_picker = 2130903151;
			
			// aapt resource value: 0x7f030070
			public const int lb_picker_column = 2130903152;
			
			// aapt resource value: 0x7f030071
			public const int lb_picker_item = 2130903153;
			
			// aapt resource value: 0x7f030072
			public const int lb_picker_separator = 2130903154;
			
			// aapt resource value: 0x7f030073
			public const int lb_playback_controls = 2130903155;
			
			// aapt resource value: 0x7f030074
			public const int lb_playback_controls_row = 2130903156;
			
			// aapt resource value: 0x7f030075
			public const int lb_playback_fragment = 2130903157;
			
			// aapt resource value: 0x7f030076
			public const int lb_playback_now_playing_bars = 2130903158;
			
			// aapt resource value: 0x7f030077
			public const int lb_playback_transport_controls = 2130903159;
			
			// aapt resource value: 0x7f030078
			public const int lb_playback_transport_controls_row = 2130903160;
			
			// aapt resource value: 0x7f030079
			public const int lb_row_container = 2130903161;
			
			// aapt resource value: 0x7f03007a
			public const int lb_row_header = 2130903162;
			
			// aapt resource value: 0x7f03007b
			public const int lb_row_media_item = 2130903163;
			
			// aapt resource value: 0x7f03007c
			public const int lb_row_media_item_action = 2130903164;
			
			// aapt resource value: 0x7f03007d
			public const int lb_rows_fragment = 2130903165;
			
			// aapt resource value: 0x7f03007e
			public const int lb_search_bar = 2130903166;
			
			// aapt resource value: 0x7f03007f
			public const int lb_search_fragment = 2130903167;
			
			// aapt resource value: 0x7f030080
			public const int lb_search_orb = 2130903168;
			
			// aapt resource value: 0x7f030081
			public const int lb_section_header = 2130903169;
			
			// aapt resource value: 0x7f030082
			public const int lb_shadow = 2130903170;
			
			// aapt resource value: 0x7f030083
			public const int lb_speech_orb = 2130903171;
			
			// aapt resource value: 0x7f030084
			public const int lb_title_view = 2130903172;
			
			// aapt resource value: 0x7f030085
			public const int lb_vertical_grid = 2130903173;
			
			// aapt resource value: 0x7f030086
			public const int lb_vertical_grid_fragment = 2130903174;
			
			// aapt resource value: 0x7f030087
			public const int lb_video_surface = 2130903175;
			
			// aapt resource value: 0x7f030088
			public const int leanback_list_preference_fragment = 2130903176;
			
			// aapt resource value: 0x7f030089
			public const int leanback_list_preference_item_multi = 2130903177;
			
			// aapt resource value: 0x7f03008a
			public const int leanback_list_preference_item_single = 2130903178;
			
			// aapt resource value: 0x7f03008b
			public const int leanback_preference = 2130903179;
			
			// aapt resource value: 0x7f03008c
			public const int leanback_preference_category = 2130903180;
			
			// aapt resource value: 0x7f03008d
			public const int leanback_preference_fragment = 2130903181;
			
			// aapt resource value: 0x7f03008e
			public const int leanback_preference_information = 2130903182;
			
			// aapt resource value: 0x7f03008f
			public const int leanback_preference_widget_seekbar = 2130903183;
			
			// aapt resource value: 0x7f030090
			public const int leanback_preferences_list = 2130903184;
			
			// aapt resource value: 0x7f030091
			public const int leanback_settings_fragment = 2130903185;
			
			// aapt resource value: 0x7f030092
			public const int month = 2130903186;
			
			// aapt resource value: 0x7f030093
			public const int notification_action = 2130903187;
			
			// aapt resource value: 0x7f030094
			public const int notification_action_tombstone = 2130903188;
			
			// aapt resource value: 0x7f030095
			public const int notification_media_action = 2130903189;
			
			// aapt resource value: 0x7f030096
			public const int notification_media_cancel_action = 2130903190;
			
			// aapt resource value: 0x7f030097
			public const int notification_template_big_media = 2130903191;
			
			// aapt resource value: 0x7f030098
			public const int notification_template_big_media_custom = 2130903192;
			
			// aapt resource value: 0x7f030099
			public const int notification_template_big_media_narrow = 2130903193;
			
			// aapt resource value: 0x7f03009a
			public const int notification_template_big_media_narrow_custom = 2130903194;
			
			// aapt resource value: 0x7f03009b
			public const int notification_template_custom_big = 2130903195;
			
			// aapt resource value: 0x7f03009c
			public const int notification_template_icon_group = 2130903196;
			
			// aapt resource value: 0x7f03009d
			public const int notification_template_lines_media = 2130903197;
			
			// aapt resource value: 0x7f03009e
			public const int notification_template_media = 2130903198;
			
			// aapt resource value: 0x7f03009f
			public const int notification_template_media_custom = 2130903199;
			
			// aapt resource value: 0x7f0300a0
			public const int notification_template_part_chronometer = 2130903200;
			
			// aapt resource value: 0x7f0300a1
			public const int notification_template_part_time = 2130903201;
			
			// aapt resource value: 0x7f0300a2
			public const int onesignal_bgimage_notif_layout = 2130903202;
			
			// aapt resource value: 0x7f0300a3
			public const int place_autocomplete_fragment = 2130903203;
			
			// aapt resource value: 0x7f0300a4
			public const int place_autocomplete_item_powered_by_google = 2130903204;
			
			// aapt resource value: 0x7f0300a5
			public const int place_autocomplete_item_prediction = 2130903205;
			
			// aapt resource value: 0x7f0300a6
			public const int place_autocomplete_progress = 2130903206;
			
			// aapt resource value: 0x7f0300a7
			public const int preference = 2130903207;
			
			// aapt resource value: 0x7f0300a8
			public const int preference_category = 2130903208;
			
			// aapt resource value: 0x7f0300a9
			public const int preference_category_material = 2130903209;
			
			// aapt resource value: 0x7f0300aa
			public const int preference_dialog_edittext = 2130903210;
			
			// aapt resource value: 0x7f0300ab
			public const int preference_dropdown = 2130903211;
			
			// aapt resource value: 0x7f0300ac
			public const int preference_dropdown_material = 2130903212;
			
			// aapt resource value: 0x7f0300ad
			public const int preference_information = 2130903213;
			
			// aapt resource value: 0x7f0300ae
			public const int preference_information_material = 2130903214;
			
			// aapt resource value: 0x7f0300af
			public const int preference_list_fragment = 2130903215;
			
			// aapt resource value: 0x7f0300b0
			public const int preference_material = 2130903216;
			
			// aapt resource value: 0x7f0300b1
			public const int preference_recyclerview = 2130903217;
			
			// aapt resource value: 0x7f0300b2
			public const int preference_widget_checkbox = 2130903218;
			
			// aapt resource value: 0x7f0300b3
			public const int preference_widget_seekbar = 2130903219;
			
			// aapt resource value: 0x7f0300b4
			public const int preference_widget_seekbar_material = 2130903220;
			
			// aapt resource value: 0x7f0300b5
			public const int preference_widget_switch = 2130903221;
			
			// aapt resource value: 0x7f0300b6
			public const int preference_widget_switch_compat = 2130903222;
			
			// aapt resource value: 0x7f0300b7
			public const int progress_indicator = 2130903223;
			
			// aapt resource value: 0x7f0300b8
			public const int select_dialog_item_material = 2130903224;
			
			// aapt resource value: 0x7f0300b9
			public const int select_dialog_multichoice_material = 2130903225;
			
			// aapt resource value: 0x7f0300ba
			public const int select_dialog_singlechoice_material = 2130903226;
			
			// aapt resource value: 0x7f0300bb
			public const int sellerversion_item_invoice_search_result = 2130903227;
			
			// aapt resource value: 0x7f0300bc
			public const int SellerVersion_ProfileView = 2130903228;
			
			// aapt resource value: 0x7f0300bd
			public const int SellerVersion_SellerAccountReportView = 2130903229;
			
			// aapt resource value: 0x7f0300be
			public const int SplashScreen = 2130903230;
			
			// aapt resource value: 0x7f0300bf
			public const int support_simple_spinner_dropdown_item = 2130903231;
			
			// aapt resource value: 0x7f0300c0
			public const int supportversion_item_invoice_search_result = 2130903232;
			
			// aapt resource value: 0x7f0300c1
			public const int tagview_item = 2130903233;
			
			// aapt resource value: 0x7f0300c2
			public const int TestView = 2130903234;
			
			// aapt resource value: 0x7f0300c3
			public const int tooltip = 2130903235;
			
			// aapt resource value: 0x7f0300c4
			public const int video_surface_fragment = 2130903236;
			
			// aapt resource value: 0x7f0300c5
			public const int week = 2130903237;
			
			// aapt resource value: 0x7f0300c6
			public const int autocomplete_listitem = 2130903238;
			
			// aapt resource value: 0x7f0300c7
			public const int autocompleteitem = 2130903239;
			
			// aapt resource value: 0x7f0300c8
			public const int FontTitle = 2130903240;
			
			// aapt resource value: 0x7f0300c9
			public const int myauto = 2130903241;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Raw
		{
			
			// aapt resource value: 0x7f070000
			public const int consumer_onesignal_keep = 2131230720;
			
			// aapt resource value: 0x7f070001
			public const int lb_voice_failure = 2131230721;
			
			// aapt resource value: 0x7f070002
			public const int lb_voice_no_input = 2131230722;
			
			// aapt resource value: 0x7f070003
			public const int lb_voice_open = 2131230723;
			
			// aapt resource value: 0x7f070004
			public const int lb_voice_success = 2131230724;
			
			// aapt resource value: 0x7f070005
			public const int notification = 2131230725;
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f08001d
			public const int ApplicationName = 2131296285;
			
			// aapt resource value: 0x7f08001c
			public const int Hello = 2131296284;
			
			// aapt resource value: 0x7f080020
			public const int abc_action_bar_home_description = 2131296288;
			
			// aapt resource value: 0x7f080021
			public const int abc_action_bar_up_description = 2131296289;
			
			// aapt resource value: 0x7f080022
			public const int abc_action_menu_overflow_description = 2131296290;
			
			// aapt resource value: 0x7f080023
			public const int abc_action_mode_done = 2131296291;
			
			// aapt resource value: 0x7f080024
			public const int abc_activity_chooser_view_see_all = 2131296292;
			
			// aapt resource value: 0x7f080025
			public const int abc_activitychooserview_choose_application = 2131296293;
			
			// aapt resource value: 0x7f080026
			public const int abc_capital_off = 2131296294;
			
			// aapt resource value: 0x7f080027
			public const int abc_capital_on = 2131296295;
			
			// aapt resource value: 0x7f080032
			public const int abc_font_family_body_1_material = 2131296306;
			
			// aapt resource value: 0x7f080033
			public const int abc_font_family_body_2_material = 2131296307;
			
			// aapt resource value: 0x7f080034
			public const int abc_font_family_button_material = 2131296308;
			
			// aapt resource value: 0x7f080035
			public const int abc_font_family_caption_material = 2131296309;
			
			// aapt resource value: 0x7f080036
			public const int abc_font_family_display_1_material = 2131296310;
			
			// aapt resource value: 0x7f080037
			public const int abc_font_family_display_2_material = 2131296311;
			
			// aapt resource value: 0x7f080038
			public const int abc_font_family_display_3_material = 2131296312;
			
			// aapt resource value: 0x7f080039
			public const int abc_font_family_display_4_material = 2131296313;
			
			// aapt resource value: 0x7f08003a
			public const int abc_font_family_headline_material = 2131296314;
			
			// aapt resource value: 0x7f08003b
			public const int abc_font_family_menu_material = 2131296315;
			
			// aapt resource value: 0x7f08003c
			public const int abc_font_family_subhead_material = 2131296316;
			
			// aapt resource value: 0x7f08003d
			public const int abc_font_family_title_material = 2131296317;
			
			// aapt resource value: 0x7f080028
			public const int abc_search_hint = 2131296296;
			
			// aapt resource value: 0x7f080029
			public const int abc_searchview_description_clear = 2131296297;
			
			// aapt resource value: 0x7f08002a
			public const int abc_searchview_description_query = 2131296298;
			
			// aapt resource value: 0x7f08002b
			public const int abc_searchview_description_search = 2131296299;
			
			// aapt resource value: 0x7f08002c
			public const int abc_searchview_description_submit = 2131296300;
			
			// aapt resource value: 0x7f08002d
			public const int abc_searchview_description_voice = 2131296301;
			
			// aapt resource value: 0x7f08002e
			public const int abc_shareactionprovider_share_with = 2131296302;
			
			// aapt resource value: 0x7f08002f
			public const int abc_shareactionprovider_share_with_application = 2131296303;
			
			// aapt resource value: 0x7f080030
			public const int abc_toolbar_collapse_description = 2131296304;
			
			// aapt resource value: 0x7f080108
			public const int activate_higher_level = 2131296520;
			
			// aapt resource value: 0x7f08008d
			public const int alpha = 2131296397;
			
			// aapt resource value: 0x7f08008e
			public const int animate = 2131296398;
			
			// aapt resource value: 0x7f08008c
			public const int app_intro_done_button = 2131296396;
			
			// aapt resource value: 0x7f08008b
			public const int app_intro_skip_button = 2131296395;
			
			// aapt resource value: 0x7f08007a
			public const int app_name = 2131296378;
			
			// aapt resource value: 0x7f080071
			public const int appbar_scrolling_view_behavior = 2131296369;
			
			// aapt resource value: 0x7f080090
			public const int basic_map_demo_description = 2131296400;
			
			// aapt resource value: 0x7f08008f
			public const int basic_map_demo_label = 2131296399;
			
			// aapt resource value: 0x7f080072
			public const int bottom_sheet_behavior = 2131296370;
			
			// aapt resource value: 0x7f080091
			public const int buildings = 2131296401;
			
			// aapt resource value: 0x7f080093
			public const int camera_demo_description = 2131296403;
			
			// aapt resource value: 0x7f080092
			public const int camera_demo_label = 2131296402;
			
			// aapt resource value: 0x7f080073
			public const int character_counter_pattern = 2131296371;
			
			// aapt resource value: 0x7f080095
			public const int circle_demo_description = 2131296405;
			
			// aapt resource value: 0x7f080094
			public const int circle_demo_label = 2131296404;
			
			// aapt resource value: 0x7f080096
			public const int clear_map = 2131296406;
			
			// aapt resource value: 0x7f08000b
			public const int common_google_play_services_enable_button = 2131296267;
			
			// aapt resource value: 0x7f08000c
			public const int common_google_play_services_enable_text = 2131296268;
			
			// aapt resource value: 0x7f08000d
			public const int common_google_play_services_enable_title = 2131296269;
			
			// aapt resource value: 0x7f08000e
			public const int common_google_play_services_install_button = 2131296270;
			
			// aapt resource value: 0x7f08000f
			public const int common_google_play_services_install_text = 2131296271;
			
			// aapt resource value: 0x7f080010
			public const int common_google_play_services_install_title = 2131296272;
			
			// aapt resource value: 0x7f080011
			public const int common_google_play_services_notification_ticker = 2131296273;
			
			// aapt resource value: 0x7f08000a
			public const int common_google_play_services_unknown_issue = 2131296266;
			
			// aapt resource value: 0x7f080012
			public const int common_google_play_services_unsupported_text = 2131296274;
			
			// aapt resource value: 0x7f080013
			public const int common_google_play_services_update_button = 2131296275;
			
			// aapt resource value: 0x7f080014
			public const int common_google_play_services_update_text = 2131296276;
			
			// aapt resource value: 0x7f080015
			public const int common_google_play_services_update_title = 2131296277;
			
			// aapt resource value: 0x7f080016
			public const int common_google_play_services_updating_text = 2131296278;
			
			// aapt resource value: 0x7f080017
			public const int common_google_play_services_wear_update_text = 2131296279;
			
			// aapt resource value: 0x7f080018
			public const int common_open_on_phone = 2131296280;
			
			// aapt resource value: 0x7f080019
			public const int common_signin_button_text = 2131296281;
			
			// aapt resource value: 0x7f08001a
			public const int common_signin_button_text_long = 2131296282;
			
			// aapt resource value: 0x7f080097
			public const int compass = 2131296407;
			
			// aapt resource value: 0x7f080098
			public const int custom_info_contents = 2131296408;
			
			// aapt resource value: 0x7f080099
			public const int custom_info_window = 2131296409;
			
			// aapt resource value: 0x7f08007d
			public const int day_name_format = 2131296381;
			
			// aapt resource value: 0x7f08009a
			public const int default_info_window = 2131296410;
			
			// aapt resource value: 0x7f080002
			public const int default_web_client_id = 2131296258;
			
			// aapt resource value: 0x7f080080
			public const int define_appintro = 2131296384;
			
			// aapt resource value: 0x7f08009b
			public const int demo_title = 2131296411;
			
			// aapt resource value: 0x7f08009c
			public const int down_arrow = 2131296412;
			
			// aapt resource value: 0x7f08009d
			public const int drag_melbourne = 2131296413;
			
			// aapt resource value: 0x7f080127
			public const int drawer_close = 2131296551;
			
			// aapt resource value: 0x7f080126
			public const int drawer_open = 2131296550;
			
			// aapt resource value: 0x7f08009e
			public const int duration = 2131296414;
			
			// aapt resource value: 0x7f0800a1
			public const int events_demo_description = 2131296417;
			
			// aapt resource value: 0x7f0800a0
			public const int events_demo_label = 2131296416;
			
			// aapt resource value: 0x7f08007e
			public const int fab_scroll_shrink_grow_autohide_behavior = 2131296382;
			
			// aapt resource value: 0x7f0800a2
			public const int fade_in = 2131296418;
			
			// aapt resource value: 0x7f08001b
			public const int fcm_fallback_notification_channel_label = 2131296283;
			
			// aapt resource value: 0x7f0800a3
			public const int fill_alpha = 2131296419;
			
			// aapt resource value: 0x7f0800a4
			public const int fill_hue = 2131296420;
			
			// aapt resource value: 0x7f080003
			public const int firebase_database_url = 2131296259;
			
			// aapt resource value: 0x7f0800a5
			public const int flat = 2131296421;
			
			// aapt resource value: 0x7f080109
			public const int focused_building_info = 2131296521;
			
			// aapt resource value: 0x7f08010a
			public const int focused_level_info = 2131296522;
			
			// aapt resource value: 0x7f080000
			public const int gcm_defaultSenderId = 2131296256;
			
			// aapt resource value: 0x7f080009
			public const int gcm_fallback_notification_channel_label = 2131296265;
			
			// aapt resource value: 0x7f0800a6
			public const int go_to_bondi = 2131296422;
			
			// aapt resource value: 0x7f08010e
			public const int go_to_invalid = 2131296526;
			
			// aapt resource value: 0x7f08010f
			public const int go_to_san_fran = 2131296527;
			
			// aapt resource value: 0x7f0800a7
			public const int go_to_santorini = 2131296423;
			
			// aapt resource value: 0x7f0800a8
			public const int go_to_sydney = 2131296424;
			
			// aapt resource value: 0x7f080004
			public const int google_api_key = 2131296260;
			
			// aapt resource value: 0x7f080001
			public const int google_app_id = 2131296257;
			
			// aapt resource value: 0x7f080005
			public const int google_crash_reporting_api_key = 2131296261;
			
			// aapt resource value: 0x7f080006
			public const int google_storage_bucket = 2131296262;
			
			// aapt resource value: 0x7f0800aa
			public const int ground_overlay_demo_description = 2131296426;
			
			// aapt resource value: 0x7f0800a9
			public const int ground_overlay_demo_label = 2131296425;
			
			// aapt resource value: 0x7f08009f
			public const int hue = 2131296415;
			
			// aapt resource value: 0x7f0800ab
			public const int hybrid = 2131296427;
			
			// aapt resource value: 0x7f0800ac
			public const int indoor = 2131296428;
			
			// aapt resource value: 0x7f08010b
			public const int indoor_demo_description = 2131296523;
			
			// aapt resource value: 0x7f08010c
			public const int indoor_demo_label = 2131296524;
			
			// aapt resource value: 0x7f08007b
			public const int invalid_date = 2131296379;
			
			// aapt resource value: 0x7f0800ae
			public const int layers_demo_description = 2131296430;
			
			// aapt resource value: 0x7f0800ad
			public const int layers_demo_label = 2131296429;
			
			// aapt resource value: 0x7f08003e
			public const int lb_control_display_fast_forward_multiplier = 2131296318;
			
			// aapt resource value: 0x7f08003f
			public const int lb_control_display_rewind_multiplier = 2131296319;
			
			// aapt resource value: 0x7f080040
			public const int lb_guidedaction_continue_title = 2131296320;
			
			// aapt resource value: 0x7f080041
			public const int lb_guidedaction_finish_title = 2131296321;
			
			// aapt resource value: 0x7f080065
			public const int lb_guidedactions_item_disabled_chevron_alpha = 2131296357;
			
			// aapt resource value: 0x7f080066
			public const int lb_guidedactions_item_disabled_description_text_alpha = 2131296358;
			
			// aapt resource value: 0x7f080067
			public const int lb_guidedactions_item_disabled_text_alpha = 2131296359;
			
			// aapt resource value: 0x7f080068
			public const int lb_guidedactions_item_enabled_chevron_alpha = 2131296360;
			
			// aapt resource value: 0x7f080069
			public const int lb_guidedactions_item_unselected_description_text_alpha = 2131296361;
			
			// aapt resource value: 0x7f08006a
			public const int lb_guidedactions_item_unselected_text_alpha = 2131296362;
			
			// aapt resource value: 0x7f08006b
			public const int lb_guidedactions_width_weight = 2131296363;
			
			// aapt resource value: 0x7f08006c
			public const int lb_guidedactions_width_weight_two_panels = 2131296364;
			
			// aapt resource value: 0x7f08006d
			public const int lb_guidedbuttonactions_width_weight = 2131296365;
			
			// aapt resource value: 0x7f08006e
			public const int lb_guidedstep_height_weight = 2131296366;
			
			// aapt resource value: 0x7f08006f
			public const int lb_guidedstep_height_weight_translucent = 2131296367;
			
			// aapt resource value: 0x7f080070
			public const int lb_guidedstep_keyline = 2131296368;
			
			// aapt resource value: 0x7f080042
			public const int lb_media_player_error = 2131296322;
			
			// aapt resource value: 0x7f080043
			public const int lb_navigation_menu_contentDescription = 2131296323;
			
			// aapt resource value: 0x7f080044
			public const int lb_onboarding_accessibility_next = 2131296324;
			
			// aapt resource value: 0x7f080045
			public const int lb_onboarding_get_started = 2131296325;
			
			// aapt resource value: 0x7f080046
			public const int lb_playback_controls_closed_captioning_disable = 2131296326;
			
			// aapt resource value: 0x7f080047
			public const int lb_playback_controls_closed_captioning_enable = 2131296327;
			
			// aapt resource value: 0x7f080048
			public const int lb_playback_controls_fast_forward = 2131296328;
			
			// aapt resource value: 0x7f080049
			public const int lb_playback_controls_fast_forward_multiplier = 2131296329;
			
			// aapt resource value: 0x7f08004a
			public const int lb_playback_controls_hidden = 2131296330;
			
			// aapt resource value: 0x7f08004b
			public const int lb_playback_controls_high_quality_disable = 2131296331;
			
			// aapt resource value: 0x7f08004c
			public const int lb_playback_controls_high_quality_enable = 2131296332;
			
			// aapt resource value: 0x7f08004d
			public const int lb_playback_controls_more_actions = 2131296333;
			
			// aapt resource value: 0x7f08004e
			public const int lb_playback_controls_pause = 2131296334;
			
			// aapt resource value: 0x7f08004f
			public const int lb_playback_controls_picture_in_picture = 2131296335;
			
			// aapt resource value: 0x7f080050
			public const int lb_playback_controls_play = 2131296336;
			
			// aapt resource value: 0x7f080051
			public const int lb_playback_controls_repeat_all = 2131296337;
			
			// aapt resource value: 0x7f080052
			public const int lb_playback_controls_repeat_none = 2131296338;
			
			// aapt resource value: 0x7f080053
			public const int lb_playback_controls_repeat_one = 2131296339;
			
			// aapt resource value: 0x7f080054
			public const int lb_playback_controls_rewind = 2131296340;
			
			// aapt resource value: 0x7f080055
			public const int lb_playback_controls_rewind_multiplier = 2131296341;
			
			// aapt resource value: 0x7f080056
			public const int lb_playback_controls_shown = 2131296342;
			
			// aapt resource value: 0x7f080057
			public const int lb_playback_controls_shuffle_disable = 2131296343;
			
			// aapt resource value: 0x7f080058
			public const int lb_playback_controls_shuffle_enable = 2131296344;
			
			// aapt resource value: 0x7f080059
			public const int lb_playback_controls_skip_next = 2131296345;
			
			// aapt resource value: 0x7f08005a
			public const int lb_playback_controls_skip_previous = 2131296346;
			
			// aapt resource value: 0x7f08005b
			public const int lb_playback_controls_thumb_down = 2131296347;
			
			// aapt resource value: 0x7f08005c
			public const int lb_playback_controls_thumb_down_outline = 2131296348;
			
			// aapt resource value: 0x7f08005d
			public const int lb_playback_controls_thumb_up = 2131296349;
			
			// aapt resource value: 0x7f08005e
			public const int lb_playback_controls_thumb_up_outline = 2131296350;
			
			// aapt resource value: 0x7f08005f
			public const int lb_playback_time_separator = 2131296351;
			
			// aapt resource value: 0x7f080060
			public const int lb_search_bar_hint = 2131296352;
			
			// aapt resource value: 0x7f080061
			public const int lb_search_bar_hint_speech = 2131296353;
			
			// aapt resource value: 0x7f080062
			public const int lb_search_bar_hint_with_title = 2131296354;
			
			// aapt resource value: 0x7f080063
			public const int lb_search_bar_hint_with_title_speech = 2131296355;
			
			// aapt resource value: 0x7f0800af
			public const int left_arrow = 2131296431;
			
			// aapt resource value: 0x7f0800b0
			public const int legal_info = 2131296432;
			
			// aapt resource value: 0x7f080081
			public const int library_appintro_author = 2131296385;
			
			// aapt resource value: 0x7f080082
			public const int library_appintro_authorWebsite = 2131296386;
			
			// aapt resource value: 0x7f080089
			public const int library_appintro_classPath = 2131296393;
			
			// aapt resource value: 0x7f080087
			public const int library_appintro_isOpenSource = 2131296391;
			
			// aapt resource value: 0x7f080084
			public const int library_appintro_libraryDescription = 2131296388;
			
			// aapt resource value: 0x7f080083
			public const int library_appintro_libraryName = 2131296387;
			
			// aapt resource value: 0x7f080086
			public const int library_appintro_libraryVersion = 2131296390;
			
			// aapt resource value: 0x7f080085
			public const int library_appintro_libraryWebsite = 2131296389;
			
			// aapt resource value: 0x7f08008a
			public const int library_appintro_licenseId = 2131296394;
			
			// aapt resource value: 0x7f080088
			public const int library_appintro_repositoryLink = 2131296392;
			
			// aapt resource value: 0x7f080101
			public const int lite_demo_description = 2131296513;
			
			// aapt resource value: 0x7f080102
			public const int lite_demo_intro = 2131296514;
			
			// aapt resource value: 0x7f080100
			public const int lite_demo_label = 2131296512;
			
			// aapt resource value: 0x7f080104
			public const int lite_go_to_adelaide = 2131296516;
			
			// aapt resource value: 0x7f080105
			public const int lite_go_to_australia = 2131296517;
			
			// aapt resource value: 0x7f080103
			public const int lite_go_to_darwin = 2131296515;
			
			// aapt resource value: 0x7f080107
			public const int lite_list_demo_description = 2131296519;
			
			// aapt resource value: 0x7f080106
			public const int lite_list_demo_label = 2131296518;
			
			// aapt resource value: 0x7f0800b2
			public const int location_source_demo_description = 2131296434;
			
			// aapt resource value: 0x7f0800b1
			public const int location_source_demo_label = 2131296433;
			
			// aapt resource value: 0x7f080124
			public const int long_press_screen = 2131296548;
			
			// aapt resource value: 0x7f0800b5
			public const int map_in_pager_demo_description = 2131296437;
			
			// aapt resource value: 0x7f0800b4
			public const int map_in_pager_demo_label = 2131296436;
			
			// aapt resource value: 0x7f0800b3
			public const int map_not_ready = 2131296435;
			
			// aapt resource value: 0x7f0800b7
			public const int marker_demo_description = 2131296439;
			
			// aapt resource value: 0x7f0800b6
			public const int marker_demo_label = 2131296438;
			
			// aapt resource value: 0x7f08007c
			public const int month_name_format = 2131296380;
			
			// aapt resource value: 0x7f0800b8
			public const int move_the_camera = 2131296440;
			
			// aapt resource value: 0x7f0800ba
			public const int multi_map_demo_description = 2131296442;
			
			// aapt resource value: 0x7f0800b9
			public const int multi_map_demo_label = 2131296441;
			
			// aapt resource value: 0x7f0800bb
			public const int my_location = 2131296443;
			
			// aapt resource value: 0x7f0800bd
			public const int my_location_demo_description = 2131296445;
			
			// aapt resource value: 0x7f0800bc
			public const int my_location_demo_label = 2131296444;
			
			// aapt resource value: 0x7f0800be
			public const int mylocation_button = 2131296446;
			
			// aapt resource value: 0x7f0800bf
			public const int mylocation_layer = 2131296447;
			
			// aapt resource value: 0x7f080110
			public const int navigate_to_another_panorama = 2131296528;
			
			// aapt resource value: 0x7f080111
			public const int navigation = 2131296529;
			
			// aapt resource value: 0x7f0800c0
			public const int no_demos = 2131296448;
			
			// aapt resource value: 0x7f0800c1
			public const int none_map = 2131296449;
			
			// aapt resource value: 0x7f0800c2
			public const int normal = 2131296450;
			
			// aapt resource value: 0x7f0800c4
			public const int options_demo_description = 2131296452;
			
			// aapt resource value: 0x7f0800c3
			public const int options_demo_label = 2131296451;
			
			// aapt resource value: 0x7f080064
			public const int orb_search_action = 2131296356;
			
			// aapt resource value: 0x7f080112
			public const int pan_camera = 2131296530;
			
			// aapt resource value: 0x7f080113
			public const int panning = 2131296531;
			
			// aapt resource value: 0x7f080114
			public const int panorama_not_ready = 2131296532;
			
			// aapt resource value: 0x7f080074
			public const int password_toggle_content_description = 2131296372;
			
			// aapt resource value: 0x7f080075
			public const int path_password_eye = 2131296373;
			
			// aapt resource value: 0x7f080076
			public const int path_password_eye_mask_strike_through = 2131296374;
			
			// aapt resource value: 0x7f080077
			public const int path_password_eye_mask_visible = 2131296375;
			
			// aapt resource value: 0x7f080078
			public const int path_password_strike_through = 2131296376;
			
			// aapt resource value: 0x7f080007
			public const int place_autocomplete_clear_button = 2131296263;
			
			// aapt resource value: 0x7f080008
			public const int place_autocomplete_search_hint = 2131296264;
			
			// aapt resource value: 0x7f0800c5
			public const int play_services_not_installed = 2131296453;
			
			// aapt resource value: 0x7f0800c7
			public const int polygon_demo_description = 2131296455;
			
			// aapt resource value: 0x7f0800c6
			public const int polygon_demo_label = 2131296454;
			
			// aapt resource value: 0x7f0800c9
			public const int polyline_demo_description = 2131296457;
			
			// aapt resource value: 0x7f0800c8
			public const int polyline_demo_label = 2131296456;
			
			// aapt resource value: 0x7f0800cb
			public const int programmatic_demo_description = 2131296459;
			
			// aapt resource value: 0x7f0800ca
			public const int programmatic_demo_label = 2131296458;
			
			// aapt resource value: 0x7f0800cc
			public const int properties_circle = 2131296460;
			
			// aapt resource value: 0x7f0800ce
			public const int properties_sydney_polygon = 2131296462;
			
			// aapt resource value: 0x7f0800cd
			public const int properties_sydney_polyline = 2131296461;
			
			// aapt resource value: 0x7f0800d1
			public const int raw_map_view_demo_description = 2131296465;
			
			// aapt resource value: 0x7f0800d0
			public const int raw_map_view_demo_label = 2131296464;
			
			// aapt resource value: 0x7f080115
			public const int request_position = 2131296533;
			
			// aapt resource value: 0x7f0800d2
			public const int reset_map = 2131296466;
			
			// aapt resource value: 0x7f0800d4
			public const int retain_map_demo_description = 2131296468;
			
			// aapt resource value: 0x7f0800d3
			public const int retain_map_demo_label = 2131296467;
			
			// aapt resource value: 0x7f0800d5
			public const int right_arrow = 2131296469;
			
			// aapt resource value: 0x7f0800cf
			public const int rotate = 2131296463;
			
			// aapt resource value: 0x7f0800d6
			public const int rotation = 2131296470;
			
			// aapt resource value: 0x7f0800d7
			public const int satellite = 2131296471;
			
			// aapt resource value: 0x7f0800d9
			public const int save_state_demo_description = 2131296473;
			
			// aapt resource value: 0x7f0800d8
			public const int save_state_demo_label = 2131296472;
			
			// aapt resource value: 0x7f0800da
			public const int save_state_instructions = 2131296474;
			
			// aapt resource value: 0x7f0800db
			public const int scroll = 2131296475;
			
			// aapt resource value: 0x7f080031
			public const int search_menu_title = 2131296305;
			
			// aapt resource value: 0x7f080128
			public const int slider_font = 2131296552;
			
			// aapt resource value: 0x7f0800dc
			public const int snapshot_clear_button = 2131296476;
			
			// aapt resource value: 0x7f0800de
			public const int snapshot_demo_description = 2131296478;
			
			// aapt resource value: 0x7f0800dd
			public const int snapshot_demo_label = 2131296477;
			
			// aapt resource value: 0x7f0800df
			public const int snapshot_holder_description = 2131296479;
			
			// aapt resource value: 0x7f0800e0
			public const int snapshot_take_button = 2131296480;
			
			// aapt resource value: 0x7f080116
			public const int split_street_view_panorama_and_map_demo_description = 2131296534;
			
			// aapt resource value: 0x7f080117
			public const int split_street_view_panorama_and_map_demo_label = 2131296535;
			
			// aapt resource value: 0x7f080079
			public const int status_bar_notification_info_overflow = 2131296377;
			
			// aapt resource value: 0x7f0800e1
			public const int stop_animation = 2131296481;
			
			// aapt resource value: 0x7f080118
			public const int street_view_panorama_basic_demo_description = 2131296536;
			
			// aapt resource value: 0x7f080119
			public const int street_view_panorama_basic_demo_label = 2131296537;
			
			// aapt resource value: 0x7f08011a
			public const int street_view_panorama_events_demo_description = 2131296538;
			
			// aapt resource value: 0x7f08011b
			public const int street_view_panorama_events_demo_label = 2131296539;
			
			// aapt resource value: 0x7f08011c
			public const int street_view_panorama_navigation_demo_description = 2131296540;
			
			// aapt resource value: 0x7f08011d
			public const int street_view_panorama_navigation_demo_label = 2131296541;
			
			// aapt resource value: 0x7f08011e
			public const int street_view_panorama_options_demo_description = 2131296542;
			
			// aapt resource value: 0x7f08011f
			public const int street_view_panorama_options_demo_label = 2131296543;
			
			// aapt resource value: 0x7f080120
			public const int street_view_panorama_view_demo_description = 2131296544;
			
			// aapt resource value: 0x7f080121
			public const int street_view_panorama_view_demo_label = 2131296545;
			
			// aapt resource value: 0x7f080122
			public const int streetnames = 2131296546;
			
			// aapt resource value: 0x7f0800e2
			public const int stroke_width = 2131296482;
			
			// aapt resource value: 0x7f0800e3
			public const int swipe = 2131296483;
			
			// aapt resource value: 0x7f0800e4
			public const int switch_image = 2131296484;
			
			// aapt resource value: 0x7f0800e5
			public const int tap_instructions = 2131296485;
			
			// aapt resource value: 0x7f080123
			public const int tap_screen = 2131296547;
			
			// aapt resource value: 0x7f0800e6
			public const int terrain = 2131296486;
			
			// aapt resource value: 0x7f0800e8
			public const int tile_coordinate_demo_description = 2131296488;
			
			// aapt resource value: 0x7f0800e7
			public const int tile_coordinate_demo_label = 2131296487;
			
			// aapt resource value: 0x7f0800ea
			public const int tile_overlay_demo_description = 2131296490;
			
			// aapt resource value: 0x7f0800e9
			public const int tile_overlay_demo_label = 2131296489;
			
			// aapt resource value: 0x7f0800eb
			public const int tilt = 2131296491;
			
			// aapt resource value: 0x7f0800ec
			public const int tilt_less = 2131296492;
			
			// aapt resource value: 0x7f0800ed
			public const int tilt_more = 2131296493;
			
			// aapt resource value: 0x7f08010d
			public const int toggle_level_picker = 2131296525;
			
			// aapt resource value: 0x7f0800ee
			public const int traffic = 2131296494;
			
			// aapt resource value: 0x7f0800ef
			public const int transparency = 2131296495;
			
			// aapt resource value: 0x7f0800f1
			public const int ui_settings_demo_description = 2131296497;
			
			// aapt resource value: 0x7f0800f0
			public const int ui_settings_demo_label = 2131296496;
			
			// aapt resource value: 0x7f0800f2
			public const int up_arrow = 2131296498;
			
			// aapt resource value: 0x7f08001e
			public const int v7_preference_off = 2131296286;
			
			// aapt resource value: 0x7f08001f
			public const int v7_preference_on = 2131296287;
			
			// aapt resource value: 0x7f08007f
			public const int view_scroll_translation_autohide_behavior = 2131296383;
			
			// aapt resource value: 0x7f0800f4
			public const int visible_region_demo_description = 2131296500;
			
			// aapt resource value: 0x7f0800f3
			public const int visible_region_demo_label = 2131296499;
			
			// aapt resource value: 0x7f0800f5
			public const int vr_aus_button = 2131296501;
			
			// aapt resource value: 0x7f0800f7
			public const int vr_more_padded_button = 2131296503;
			
			// aapt resource value: 0x7f0800f6
			public const int vr_normal_button = 2131296502;
			
			// aapt resource value: 0x7f0800f9
			public const int vr_sfo_button = 2131296505;
			
			// aapt resource value: 0x7f0800f8
			public const int vr_soh_button = 2131296504;
			
			// aapt resource value: 0x7f0800fa
			public const int wait_for_map_load = 2131296506;
			
			// aapt resource value: 0x7f080125
			public const int walk_panorama = 2131296549;
			
			// aapt resource value: 0x7f0800fb
			public const int width = 2131296507;
			
			// aapt resource value: 0x7f0800fc
			public const int zoom_buttons = 2131296508;
			
			// aapt resource value: 0x7f0800fd
			public const int zoom_gestures = 2131296509;
			
			// aapt resource value: 0x7f0800fe
			public const int zoom_in = 2131296510;
			
			// aapt resource value: 0x7f0800ff
			public const int zoom_out = 2131296511;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
