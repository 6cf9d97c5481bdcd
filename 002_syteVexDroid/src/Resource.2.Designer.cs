namespace syteVex.Droid {
    
    
    /// <summary>
    ///  Stellt alle Ressourcen in der Anwendung bereit.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
    public partial class Resource {
        
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Resource() {
        }
        
        public partial class Id {
            public const int action0 = 2131230726;

            public const int actions = 2131230744;

            public const int action_bar = 2131230727;

            public const int action_bar_activity_content = 2131230728;

            public const int action_bar_container = 2131230729;

            public const int action_bar_root = 2131230730;

            public const int action_bar_spinner = 2131230731;

            public const int action_bar_subtitle = 2131230732;

            public const int action_bar_title = 2131230733;

            public const int action_container = 2131230734;

            public const int action_context_bar = 2131230735;

            public const int action_divider = 2131230736;

            public const int action_image = 2131230737;

            public const int action_menu_divider = 2131230738;

            public const int action_menu_presenter = 2131230739;

            public const int action_mode_bar = 2131230740;

            public const int action_mode_bar_stub = 2131230741;

            public const int action_mode_close_button = 2131230742;

            public const int action_text = 2131230743;

            public const int activity_chooser_view_content = 2131230745;

            public const int add = 2131230746;

            public const int alertTitle = 2131230747;

            public const int all = 2131230748;

            public const int ALT = 2131230720;

            public const int always = 2131230749;

            public const int async = 2131230750;

            public const int auto = 2131230751;

            public const int autoAbgesetzt = 2131230752;

            public const int autoAnzahl = 2131230753;

            public const int autoBucht = 2131230754;

            public const int autoCompleteTextViewAnomalie = 2131230755;

            public const int autoCompleteTextViewAnzahl1 = 2131230756;

            public const int autoCompleteTextViewAnzahl2 = 2131230757;

            public const int autoCompleteTextViewAnzahl3 = 2131230758;

            public const int autoCompleteTextViewAnzahl4 = 2131230759;

            public const int autoCompleteTextViewAnzahl5 = 2131230760;

            public const int autoCompleteTextViewAnzahl6 = 2131230761;

            public const int autoCompleteTextViewAnzahl7 = 2131230762;

            public const int autoCompleteTextViewAnzahl8 = 2131230763;

            public const int autoCompleteTextViewAnzahl9 = 2131230764;

            public const int autoCompleteTextViewAusfall1 = 2131230765;

            public const int autoCompleteTextViewAusfall2 = 2131230766;

            public const int autoCompleteTextViewAusfallKommentar = 2131230767;

            public const int autoCompleteTextViewBtrEberNr = 2131230768;

            public const int autoCompleteTextViewEberNr = 2131230769;

            public const int autoCompleteTextViewGrund1 = 2131230770;

            public const int autoCompleteTextViewGrund2 = 2131230771;

            public const int autoCompleteTextViewGrund3 = 2131230772;

            public const int autoCompleteTextViewGrund4 = 2131230773;

            public const int autoCompleteTextViewGrund5 = 2131230774;

            public const int autoCompleteTextViewGrund6 = 2131230775;

            public const int autoCompleteTextViewGrund7 = 2131230776;

            public const int autoCompleteTextViewGrund8 = 2131230777;

            public const int autoCompleteTextViewGrund9 = 2131230778;

            public const int autoCompleteTextViewKommentar = 2131230779;

            public const int autoCompleteTextViewMutter = 2131230780;

            public const int autoCompleteTextViewTierNr = 2131230781;

            public const int autoCompleteTextViewTiernummer = 2131230782;

            public const int autoCompleteTextViewWurfDt = 2131230783;

            public const int autoKBTechnik = 2131230784;

            public const int autoKommentar1 = 2131230785;

            public const int autoKommentar2 = 2131230786;

            public const int autoLebend = 2131230787;

            public const int autoMumien = 2131230788;

            public const int autoTot = 2131230789;

            public const int autoWeiblich = 2131230790;

            public const int beginning = 2131230791;

            public const int blocking = 2131230792;

            public const int bottom = 2131230793;

            public const int bottomtab_navarea = 2131230794;

            public const int bottomtab_tabbar = 2131230795;

            public const int browser_actions_header_text = 2131230796;

            public const int browser_actions_menu_items = 2131230799;

            public const int browser_actions_menu_item_icon = 2131230797;

            public const int browser_actions_menu_item_text = 2131230798;

            public const int browser_actions_menu_view = 2131230800;

            public const int buttonAbferkeln = 2131230801;

            public const int buttonAbsetzen = 2131230802;

            public const int buttonAnnomalie = 2131230803;

            public const int buttonAnomalien = 2131230804;

            public const int buttonArzneibuch = 2131230805;

            public const int buttonBeenden = 2131230806;

            public const int buttonBehandlung = 2131230807;

            public const int buttonBelegen = 2131230808;

            public const int buttonCheckConnection = 2131230809;

            public const int buttonConnect = 2131230810;

            public const int buttonDatenbank = 2131230811;

            public const int buttonInfo = 2131230812;

            public const int buttonKommentar = 2131230813;

            public const int buttonLinear = 2131230814;

            public const int buttonLoeschen = 2131230815;

            public const int buttonMessen = 2131230816;

            public const int buttonOK = 2131230817;

            public const int buttonOk = 2131230818;

            public const int buttonPanel = 2131230819;

            public const int buttonRausche = 2131230820;

            public const int buttonSau = 2131230821;

            public const int buttonSauKond = 2131230822;

            public const int buttonSave = 2131230823;

            public const int buttonSend = 2131230824;

            public const int buttonSetup = 2131230825;

            public const int buttonTierInfo = 2131230827;

            public const int buttonTK = 2131230826;

            public const int buttonVerluste = 2131230828;

            public const int buttonVersetzen = 2131230829;

            public const int buttonWert = 2131230830;

            public const int buttonZucht = 2131230831;

            public const int buttonZxingFlash = 2131230832;

            public const int cancel_action = 2131230833;

            public const int center = 2131230834;

            public const int center_horizontal = 2131230835;

            public const int center_vertical = 2131230836;

            public const int checkbox = 2131230849;

            public const int checkBoxBelegaktion = 2131230837;

            public const int checkBoxDuldung = 2131230838;

            public const int checkBoxEMail = 2131230839;

            public const int checkBoxExterneTastatur = 2131230840;

            public const int checkBoxFraglich = 2131230841;

            public const int checkBoxNegativ = 2131230842;

            public const int checkBoxNullen = 2131230843;

            public const int checkBoxNullenBarcode = 2131230844;

            public const int checkBoxOhne = 2131230845;

            public const int checkBoxPositiv = 2131230846;

            public const int checkBoxRoetung = 2131230847;

            public const int checkBoxVKAuto = 2131230848;

            public const int chronometer = 2131230850;

            public const int clip_horizontal = 2131230851;

            public const int clip_vertical = 2131230852;

            public const int collapseActionView = 2131230853;

            public const int container = 2131230854;

            public const int content = 2131230855;

            public const int contentFrame = 2131230856;

            public const int contentPanel = 2131230857;

            public const int coordinator = 2131230858;

            public const int CTRL = 2131230721;

            public const int custom = 2131230859;

            public const int customPanel = 2131230860;

            public const int date_picker = 2131230861;

            public const int date_time_set = 2131230862;

            public const int decor_content_parent = 2131230863;

            public const int default_activity_button = 2131230864;

            public const int design_bottom_sheet = 2131230865;

            public const int design_menu_item_action_area = 2131230866;

            public const int design_menu_item_action_area_stub = 2131230867;

            public const int design_menu_item_text = 2131230868;

            public const int design_navigation_view = 2131230869;

            public const int disableHome = 2131230870;

            public const int editTextAbferkelnBemerkung = 2131230872;

            public const int editTextAbferkelnKommentar1 = 2131230873;

            public const int editTextAbferkelnKommentar2 = 2131230874;

            public const int editTextAbgesch = 2131230875;

            public const int editTextAbsetzdatum = 2131230876;

            public const int editTextAbsetzenBemerkung = 2131230877;

            public const int editTextAbsetzenKommentar1 = 2131230878;

            public const int editTextAbsetzenKommentar2 = 2131230879;

            public const int editTextaDat = 2131230999;

            public const int editTextAGF = 2131230871;

            public const int editTextAlter = 2131230880;

            public const int editTextAlterEnde = 2131230881;

            public const int editTextAlterStart = 2131230882;

            public const int editTextAnzahlTage = 2131230883;

            public const int editTextAnzahlTageTK = 2131230884;

            public const int editTextAnzahlTageTKBis = 2131230885;

            public const int editTextBCS = 2131230886;

            public const int editTextBed1 = 2131230887;

            public const int editTextBed2 = 2131230888;

            public const int editTextBed3 = 2131230889;

            public const int editTextBeginn = 2131230890;

            public const int editTextBel1 = 2131230891;

            public const int editTextBel2 = 2131230892;

            public const int editTextBel3 = 2131230893;

            public const int editTextBelDat = 2131230894;

            public const int editTextBelegenBemerkung = 2131230896;

            public const int editTextBelegenKommentar1 = 2131230897;

            public const int editTextBelegenKommentar2 = 2131230898;

            public const int editTextBelNr = 2131230895;

            public const int editTextBem = 2131230899;

            public const int editTextBemerkung = 2131230902;

            public const int editTextBemR = 2131230900;

            public const int editTextBemS = 2131230901;

            public const int editTextBenutzer = 2131230903;

            public const int editTextBucht = 2131230904;

            public const int editTextCommand = 2131230905;

            public const int editTextDate = 2131230906;

            public const int editTextDatum = 2131230907;

            public const int editTextE1 = 2131230908;

            public const int editTextE2 = 2131230909;

            public const int editTextEMail = 2131230910;

            public const int editTextEurex = 2131230911;

            public const int editTextFolder = 2131230912;

            public const int editTextGD2 = 2131230913;

            public const int editTextGD4 = 2131230914;

            public const int editTextGewicht = 2131230915;

            public const int editTextGruppe = 2131230916;

            public const int editTextHerkunft = 2131230923;

            public const int editTextHFe = 2131230917;

            public const int editTextHHS = 2131230918;

            public const int editTextHk1 = 2131230924;

            public const int editTextHk2 = 2131230925;

            public const int editTextHKl = 2131230919;

            public const int editTextHKu = 2131230920;

            public const int editTextHLB = 2131230921;

            public const int editTextHSt = 2131230922;

            public const int editTextIdent = 2131230927;

            public const int editTextIndex = 2131230928;

            public const int editTextIP = 2131230926;

            public const int editTextKombination = 2131230929;

            public const int editTextKontrolldatum = 2131230930;

            public const int editTextLaenge = 2131230935;

            public const int editTextLBH = 2131230931;

            public const int editTextLBV = 2131230932;

            public const int editTextLGF = 2131230933;

            public const int editTextLTZ = 2131230934;

            public const int editTextManaOhrm = 2131230942;

            public const int editTextME1 = 2131230936;

            public const int editTextME2 = 2131230937;

            public const int editTextME3 = 2131230938;

            public const int editTextMT1 = 2131230939;

            public const int editTextMT2 = 2131230940;

            public const int editTextMT3 = 2131230941;

            public const int editTextMutter = 2131230943;

            public const int editTextPass = 2131230945;

            public const int editTextPasswort = 2131230946;

            public const int editTextPRT = 2131230944;

            public const int editTextRah = 2131230950;

            public const int editTextRahH = 2131230951;

            public const int editTextRahL = 2131230952;

            public const int editTextRFIDBeginn = 2131230947;

            public const int editTextRFIDLaenge = 2131230948;

            public const int editTextRFIDStellen = 2131230949;

            public const int editTextSP1 = 2131230953;

            public const int editTextSP2 = 2131230954;

            public const int editTextSP3 = 2131230955;

            public const int editTextSP4 = 2131230956;

            public const int editTextSpeck1 = 2131230957;

            public const int editTextSpeck2 = 2131230958;

            public const int editTextSpeck3 = 2131230959;

            public const int editTextSt = 2131230960;

            public const int editTextStandort = 2131230961;

            public const int editTextStatus = 2131230962;

            public const int editTextStellen = 2131230963;

            public const int editTextStuelp = 2131230964;

            public const int editTextTemperatur = 2131230966;

            public const int editTextTemperatur1 = 2131230967;

            public const int editTextTemperatur2 = 2131230968;

            public const int editTextTestDT = 2131230969;

            public const int editTextTestOhm = 2131230970;

            public const int editTextTGF = 2131230965;

            public const int editTextTierAnzahl = 2131230971;

            public const int editTextTiernr = 2131230972;

            public const int editTextTiernummer = 2131230973;

            public const int editTextTransponder = 2131230974;

            public const int editTextUsername = 2131230975;

            public const int editTextVA1 = 2131230976;

            public const int editTextVA2 = 2131230977;

            public const int editTextVA3 = 2131230978;

            public const int editTextVater = 2131230987;

            public const int editTextVFe = 2131230979;

            public const int editTextVHS = 2131230980;

            public const int editTextVKLaenge = 2131230981;

            public const int editTextVKOhrmarke = 2131230982;

            public const int editTextVKStart = 2131230983;

            public const int editTextVL = 2131230984;

            public const int editTextVLB = 2131230985;

            public const int editTextVSt = 2131230986;

            public const int editTextWDat = 2131230988;

            public const int editTextWeg = 2131230989;

            public const int editTextWurf = 2131230990;

            public const int editTextWurfdatum = 2131230991;

            public const int editTextZiLi = 2131230993;

            public const int editTextZiRe = 2131230994;

            public const int editTextZitzenLi = 2131230995;

            public const int editTextZitzenRe = 2131230996;

            public const int editTextZitzenVdN = 2131230997;

            public const int editTextZu = 2131230998;

            public const int editTextZW = 2131230992;

            public const int edit_query = 2131231000;

            public const int end = 2131231001;

            public const int end_padder = 2131231002;

            public const int enterAlways = 2131231003;

            public const int enterAlwaysCollapsed = 2131231004;

            public const int exitUntilCollapsed = 2131231005;

            public const int expanded_menu = 2131231007;

            public const int expand_activities_button = 2131231006;

            public const int fill = 2131231008;

            public const int filled = 2131231011;

            public const int fill_horizontal = 2131231009;

            public const int fill_vertical = 2131231010;

            public const int @fixed = 2131231012;

            public const int flyoutcontent_appbar = 2131231013;

            public const int flyoutcontent_recycler = 2131231014;

            public const int forever = 2131231015;

            public const int frameLayout1 = 2131231016;

            public const int FUNCTION = 2131230722;

            public const int ghost_view = 2131231017;

            public const int group_divider = 2131231018;

            public const int home = 2131231019;

            public const int homeAsUp = 2131231020;

            public const int icon = 2131231021;

            public const int icon_group = 2131231022;

            public const int ifRoom = 2131231023;

            public const int image = 2131231024;

            public const int imageViewAmpel = 2131231025;

            public const int imageViewDatenstand = 2131231026;

            public const int imageViewLogo = 2131231027;

            public const int info = 2131231028;

            public const int italic = 2131231029;

            public const int item1 = 2131231030;

            public const int item2 = 2131231031;

            public const int item3 = 2131231032;

            public const int item4 = 2131231033;

            public const int item_touch_helper_previous_elevation = 2131231034;

            public const int labeled = 2131231035;

            public const int largeLabel = 2131231036;

            public const int left = 2131231037;

            public const int line1 = 2131231038;

            public const int line3 = 2131231039;

            public const int linearLayout1 = 2131231040;

            public const int linearLayout2 = 2131231041;

            public const int listMode = 2131231042;

            public const int list_item = 2131231043;

            public const int loadingImage = 2131231044;

            public const int loadingProgressBar = 2131231045;

            public const int loadingProgressWheel = 2131231046;

            public const int mainmenu_share = 2131231051;

            public const int mainmenu_teamviewer = 2131231052;

            public const int mainmenu_ueber = 2131231053;

            public const int main_appbar = 2131231047;

            public const int main_tablayout = 2131231048;

            public const int main_toolbar = 2131231049;

            public const int main_viewpager = 2131231050;

            public const int masked = 2131231054;

            public const int media_actions = 2131231055;

            public const int menu_Abferkeln = 2131231056;

            public const int menu_Absetzen = 2131231057;

            public const int menu_Arznei = 2131231058;

            public const int menu_Belegen = 2131231059;

            public const int menu_Einstellung = 2131231060;

            public const int menu_Exit = 2131231061;

            public const int menu_Rausche = 2131231062;

            public const int menu_rueck = 2131231067;

            public const int menu_Sau = 2131231063;

            public const int menu_save = 2131231068;

            public const int menu_TierInfo = 2131231065;

            public const int menu_TK = 2131231064;

            public const int menu_Zucht = 2131231066;

            public const int message = 2131231069;

            public const int META = 2131230723;

            public const int middle = 2131231070;

            public const int mini = 2131231071;

            public const int mr_art = 2131231072;

            public const int mr_cast_checkbox = 2131231073;

            public const int mr_cast_close_button = 2131231074;

            public const int mr_cast_group_icon = 2131231075;

            public const int mr_cast_group_name = 2131231076;

            public const int mr_cast_list = 2131231077;

            public const int mr_cast_meta = 2131231078;

            public const int mr_cast_meta_art = 2131231079;

            public const int mr_cast_meta_subtitle = 2131231080;

            public const int mr_cast_meta_title = 2131231081;

            public const int mr_cast_route_icon = 2131231082;

            public const int mr_cast_route_name = 2131231083;

            public const int mr_cast_stop_button = 2131231084;

            public const int mr_cast_volume_layout = 2131231085;

            public const int mr_cast_volume_slider = 2131231086;

            public const int mr_chooser_list = 2131231087;

            public const int mr_chooser_route_desc = 2131231088;

            public const int mr_chooser_route_icon = 2131231089;

            public const int mr_chooser_route_name = 2131231090;

            public const int mr_chooser_title = 2131231091;

            public const int mr_close = 2131231092;

            public const int mr_control_divider = 2131231093;

            public const int mr_control_playback_ctrl = 2131231094;

            public const int mr_control_subtitle = 2131231095;

            public const int mr_control_title = 2131231096;

            public const int mr_control_title_container = 2131231097;

            public const int mr_custom_control = 2131231098;

            public const int mr_default_control = 2131231099;

            public const int mr_dialog_area = 2131231100;

            public const int mr_dialog_header_name = 2131231101;

            public const int mr_expandable_area = 2131231102;

            public const int mr_group_expand_collapse = 2131231103;

            public const int mr_group_volume_route_name = 2131231104;

            public const int mr_group_volume_slider = 2131231105;

            public const int mr_media_main_control = 2131231106;

            public const int mr_name = 2131231107;

            public const int mr_picker_close_button = 2131231108;

            public const int mr_picker_list = 2131231109;

            public const int mr_picker_route_icon = 2131231110;

            public const int mr_picker_route_name = 2131231111;

            public const int mr_playback_control = 2131231112;

            public const int mr_title_bar = 2131231113;

            public const int mr_volume_control = 2131231114;

            public const int mr_volume_group_list = 2131231115;

            public const int mr_volume_item_icon = 2131231116;

            public const int mr_volume_slider = 2131231117;

            public const int mtrl_child_content_container = 2131231118;

            public const int mtrl_internal_children_alpha_tag = 2131231119;

            public const int multiply = 2131231120;

            public const int navigation_header_container = 2131231125;

            public const int nav_about = 2131231122;

            public const int nav_FeedBack = 2131231121;

            public const int nav_home = 2131231123;

            public const int nav_messages = 2131231124;

            public const int never = 2131231126;

            public const int none = 2131231127;

            public const int normal = 2131231128;

            public const int notification_background = 2131231129;

            public const int notification_main_column = 2131231130;

            public const int notification_main_column_container = 2131231131;

            public const int outline = 2131231132;

            public const int parallax = 2131231133;

            public const int parentPanel = 2131231134;

            public const int parent_matrix = 2131231135;

            public const int pin = 2131231136;

            public const int progress_circular = 2131231137;

            public const int progress_horizontal = 2131231138;

            public const int radio = 2131231139;

            public const int radioButton1 = 2131231140;

            public const int radioButton2 = 2131231141;

            public const int radioButton3 = 2131231142;

            public const int radioGroupBelegenGruppe = 2131231143;

            public const int right = 2131231144;

            public const int right_icon = 2131231145;

            public const int right_side = 2131231146;

            public const int save_image_matrix = 2131231147;

            public const int save_non_transition_alpha = 2131231148;

            public const int save_scale_type = 2131231149;

            public const int screen = 2131231150;

            public const int scroll = 2131231151;

            public const int scrollable = 2131231158;

            public const int scrollIndicatorDown = 2131231152;

            public const int scrollIndicatorUp = 2131231153;

            public const int scrollView = 2131231154;

            public const int scrollView1 = 2131231155;

            public const int scrollView2 = 2131231156;

            public const int scrollViewTabelle = 2131231157;

            public const int search_badge = 2131231159;

            public const int search_bar = 2131231160;

            public const int search_button = 2131231161;

            public const int search_close_btn = 2131231162;

            public const int search_edit_frame = 2131231163;

            public const int search_go_btn = 2131231164;

            public const int search_mag_icon = 2131231165;

            public const int search_plate = 2131231166;

            public const int search_src_text = 2131231167;

            public const int search_voice_btn = 2131231168;

            public const int selected = 2131231170;

            public const int select_dialog_listview = 2131231169;

            public const int shellcontent_appbar = 2131231171;

            public const int shellcontent_toolbar = 2131231172;

            public const int SHIFT = 2131230724;

            public const int shortcut = 2131231173;

            public const int showCustom = 2131231174;

            public const int showHome = 2131231175;

            public const int showTitle = 2131231176;

            public const int smallLabel = 2131231177;

            public const int snackbar_action = 2131231178;

            public const int snackbar_text = 2131231179;

            public const int snap = 2131231180;

            public const int snapMargins = 2131231181;

            public const int spacer = 2131231182;

            public const int spinnerAbgangCode = 2131231183;

            public const int spinnerAbnehmer = 2131231184;

            public const int spinnerAnsicht = 2131231185;

            public const int spinnerAnwender = 2131231186;

            public const int spinnerArznei1 = 2131231187;

            public const int spinnerArznei2 = 2131231188;

            public const int spinnerArznei3 = 2131231189;

            public const int spinnerAusrichtung = 2131231190;

            public const int spinnerBeginnDerWoche = 2131231191;

            public const int spinnerBehandlung = 2131231192;

            public const int spinnerBesArt = 2131231193;

            public const int spinnerBesStat = 2131231194;

            public const int spinnerDevice = 2131231195;

            public const int spinnerFeld = 2131231196;

            public const int spinnerGrund = 2131231197;

            public const int spinnerHerkunft = 2131231198;

            public const int spinnerKommentar2 = 2131231199;

            public const int spinnerSex = 2131231200;

            public const int spinnerSprache = 2131231201;

            public const int spinnerStandort = 2131231202;

            public const int spinnerTierArt = 2131231203;

            public const int spinnerTierCodeArt = 2131231204;

            public const int spinnerTiernummer = 2131231205;

            public const int spinnerWartezeit = 2131231206;

            public const int spinnerZuchtTech = 2131231207;

            public const int split_action_bar = 2131231208;

            public const int src_atop = 2131231209;

            public const int src_in = 2131231210;

            public const int src_over = 2131231211;

            public const int start = 2131231212;

            public const int status_bar_latest_event_content = 2131231213;

            public const int stretch = 2131231214;

            public const int submenuarrow = 2131231215;

            public const int submit_area = 2131231216;

            public const int SYM = 2131230725;

            public const int tabHostArzneibuch = 2131231217;

            public const int tabHostReport = 2131231218;

            public const int tabHostSetting = 2131231219;

            public const int tabHostSettings = 2131231220;

            public const int tabHostWurfInfo = 2131231221;

            public const int tableLayout1 = 2131231223;

            public const int tableLayout10 = 2131231224;

            public const int tableLayout11 = 2131231225;

            public const int tableLayout12 = 2131231226;

            public const int tableLayout13 = 2131231227;

            public const int tableLayout15 = 2131231228;

            public const int tableLayout16 = 2131231229;

            public const int tableLayout17 = 2131231230;

            public const int tableLayout2 = 2131231231;

            public const int tableLayout3 = 2131231232;

            public const int tableLayout4 = 2131231233;

            public const int tableLayout5 = 2131231234;

            public const int tableLayout6 = 2131231235;

            public const int tableLayout7 = 2131231236;

            public const int tableLayout8 = 2131231237;

            public const int tableLayout9 = 2131231238;

            public const int tableLayoutAbgabeBelege = 2131231239;

            public const int tableLayoutListe = 2131231240;

            public const int tableLayoutReport = 2131231241;

            public const int tableLayoutTierListe = 2131231242;

            public const int tableLayoutWurf = 2131231243;

            public const int tableRow1 = 2131231244;

            public const int tableRow10 = 2131231245;

            public const int tableRow100 = 2131231246;

            public const int tableRow101 = 2131231247;

            public const int tableRow102 = 2131231248;

            public const int tableRow103 = 2131231249;

            public const int tableRow11 = 2131231250;

            public const int tableRow12 = 2131231251;

            public const int tableRow13 = 2131231252;

            public const int tableRow14 = 2131231253;

            public const int tableRow15 = 2131231254;

            public const int tableRow16 = 2131231255;

            public const int tableRow17 = 2131231256;

            public const int tableRow18 = 2131231257;

            public const int tableRow19 = 2131231258;

            public const int tableRow2 = 2131231259;

            public const int tableRow20 = 2131231260;

            public const int tableRow21 = 2131231261;

            public const int tableRow22 = 2131231262;

            public const int tableRow23 = 2131231263;

            public const int tableRow24 = 2131231264;

            public const int tableRow25 = 2131231265;

            public const int tableRow26 = 2131231266;

            public const int tableRow27 = 2131231267;

            public const int tableRow28 = 2131231268;

            public const int tableRow29 = 2131231269;

            public const int tableRow3 = 2131231270;

            public const int tableRow31 = 2131231271;

            public const int tableRow32 = 2131231272;

            public const int tableRow33 = 2131231273;

            public const int tableRow34 = 2131231274;

            public const int tableRow35 = 2131231275;

            public const int tableRow36 = 2131231276;

            public const int tableRow4 = 2131231277;

            public const int tableRow42 = 2131231278;

            public const int tableRow43 = 2131231279;

            public const int tableRow44 = 2131231280;

            public const int tableRow45 = 2131231281;

            public const int tableRow46 = 2131231282;

            public const int tableRow47 = 2131231283;

            public const int tableRow48 = 2131231284;

            public const int tableRow49 = 2131231285;

            public const int tableRow5 = 2131231286;

            public const int tableRow6 = 2131231287;

            public const int tableRow7 = 2131231288;

            public const int tableRow8 = 2131231289;

            public const int tableRow9 = 2131231290;

            public const int tableRow99 = 2131231291;

            public const int tableRowDatenstand = 2131231292;

            public const int tableRowListItem = 2131231293;

            public const int tabMode = 2131231222;

            public const int tag_transition_group = 2131231294;

            public const int tag_unhandled_key_event_manager = 2131231295;

            public const int tag_unhandled_key_listeners = 2131231296;

            public const int text = 2131231297;

            public const int text2 = 2131231298;

            public const int textinput_counter = 2131231497;

            public const int textinput_error = 2131231498;

            public const int textinput_helper_text = 2131231499;

            public const int textSpacerNoButtons = 2131231299;

            public const int textSpacerNoTitle = 2131231300;

            public const int textStart = 2131231301;

            public const int textView = 2131231302;

            public const int textView1 = 2131231303;

            public const int textView10 = 2131231304;

            public const int textView11 = 2131231305;

            public const int textView2 = 2131231306;

            public const int textView25 = 2131231307;

            public const int textView26 = 2131231308;

            public const int textView27 = 2131231309;

            public const int textView28 = 2131231310;

            public const int textView29 = 2131231311;

            public const int textView3 = 2131231312;

            public const int textView33 = 2131231313;

            public const int textView36 = 2131231314;

            public const int textView4 = 2131231315;

            public const int textView5 = 2131231316;

            public const int textView6 = 2131231317;

            public const int textView7 = 2131231318;

            public const int textView73 = 2131231319;

            public const int textView74 = 2131231320;

            public const int textView75 = 2131231321;

            public const int textView76 = 2131231322;

            public const int textView77 = 2131231323;

            public const int textView78 = 2131231324;

            public const int textView79 = 2131231325;

            public const int textView8 = 2131231326;

            public const int textView80 = 2131231327;

            public const int textView81 = 2131231328;

            public const int textView82 = 2131231329;

            public const int textView9 = 2131231330;

            public const int textViewAbferkeln = 2131231333;

            public const int textViewAbferkelnBemerkung = 2131231334;

            public const int textViewAbferkelnKommentar1 = 2131231335;

            public const int textViewAbferkelnKommentar2 = 2131231336;

            public const int textViewAbgCode = 2131231337;

            public const int textViewAbgDat = 2131231338;

            public const int textViewAbgesch = 2131231339;

            public const int textViewAbnehmer = 2131231340;

            public const int textViewAbsetzdatum = 2131231341;

            public const int textViewAbsetzen = 2131231342;

            public const int textViewAbsetzenBemerkung = 2131231343;

            public const int textViewAbsetzenKommentar1 = 2131231344;

            public const int textViewAbsetzenKommentar2 = 2131231345;

            public const int textViewADat = 2131231331;

            public const int textViewAgesetzt = 2131231346;

            public const int textViewAGF = 2131231332;

            public const int textViewAlter = 2131231347;

            public const int textViewAlterEnde = 2131231348;

            public const int textViewAlterStart = 2131231349;

            public const int textViewAnomalie = 2131231350;

            public const int textViewAnsicht = 2131231351;

            public const int textViewAnwender = 2131231352;

            public const int textViewAnzahl = 2131231353;

            public const int textViewAnzahlTage = 2131231354;

            public const int textViewAnzahlTageBis = 2131231355;

            public const int textViewAnzahlTageTK = 2131231356;

            public const int textViewAnzahlTageVon = 2131231357;

            public const int textViewAnzahlTiere = 2131231358;

            public const int textViewArznei1 = 2131231359;

            public const int textViewArznei1Bestand = 2131231360;

            public const int textViewArznei2 = 2131231361;

            public const int textViewArznei2Bestand = 2131231362;

            public const int textViewArznei3 = 2131231363;

            public const int textViewArznei3Bestand = 2131231364;

            public const int textViewAusfall1 = 2131231365;

            public const int textViewAusfall2 = 2131231366;

            public const int textViewAusfallKom = 2131231367;

            public const int textViewBCS = 2131231368;

            public const int textViewBed1 = 2131231369;

            public const int textViewBed2 = 2131231370;

            public const int textViewBed3 = 2131231371;

            public const int textViewBeginn = 2131231372;

            public const int textViewBeginnWoche = 2131231373;

            public const int textViewBehandlung = 2131231374;

            public const int textViewBel1 = 2131231375;

            public const int textViewBel2 = 2131231376;

            public const int textViewBel3 = 2131231377;

            public const int textViewBelDat = 2131231378;

            public const int textViewbelegAktion = 2131231495;

            public const int textViewBelegen = 2131231380;

            public const int textViewBelegenBemerkung = 2131231381;

            public const int textViewBelegenKommentar1 = 2131231382;

            public const int textViewBelegenKommentar2 = 2131231383;

            public const int textViewBelNr = 2131231379;

            public const int textViewBem = 2131231384;

            public const int textViewBemerkung = 2131231385;

            public const int textViewBenutzer = 2131231386;

            public const int textViewBucht = 2131231387;

            public const int textViewButton = 2131231388;

            public const int textViewButtonAbgang = 2131231389;

            public const int textViewC1 = 2131231390;

            public const int textViewC2 = 2131231391;

            public const int textViewDatenstand = 2131231392;

            public const int textViewDatum = 2131231393;

            public const int textViewE1 = 2131231394;

            public const int textViewE2 = 2131231395;

            public const int textViewEber = 2131231396;

            public const int textViewEbernr = 2131231397;

            public const int textViewEmail = 2131231398;

            public const int textViewError = 2131231399;

            public const int textViewEurex = 2131231400;

            public const int textViewFolder = 2131231401;

            public const int textViewGD = 2131231402;

            public const int textViewGewicht = 2131231403;

            public const int textViewGrund = 2131231404;

            public const int textViewGruppe = 2131231405;

            public const int textViewHerkunft = 2131231407;

            public const int textViewHHS = 2131231406;

            public const int textViewHinten = 2131231408;

            public const int textViewIdent = 2131231410;

            public const int textViewIndex = 2131231411;

            public const int textViewInfo = 2131231412;

            public const int textViewIP = 2131231409;

            public const int textViewKBTechnik = 2131231413;

            public const int textViewKg = 2131231414;

            public const int textViewKombination = 2131231415;

            public const int textViewKommentar = 2131231416;

            public const int textViewKommentar1 = 2131231417;

            public const int textViewKommentar2 = 2131231418;

            public const int textViewKontrolldatum = 2131231419;

            public const int textViewLaenge = 2131231424;

            public const int textViewLBH = 2131231420;

            public const int textViewLBV = 2131231421;

            public const int textViewLebend = 2131231425;

            public const int textViewLGF = 2131231422;

            public const int textViewListItemButton = 2131231426;

            public const int textViewListItemButtonAbgang = 2131231427;

            public const int textViewListItemGruppe = 2131231428;

            public const int textViewListItemSaunr = 2131231429;

            public const int textViewListItemStatustage = 2131231430;

            public const int textViewLTZ = 2131231423;

            public const int textViewManaOhrm = 2131231437;

            public const int textViewME1 = 2131231431;

            public const int textViewME2 = 2131231432;

            public const int textViewME3 = 2131231433;

            public const int textViewMT1 = 2131231434;

            public const int textViewMT2 = 2131231435;

            public const int textViewMT3 = 2131231436;

            public const int textViewMumien = 2131231438;

            public const int textViewMutter = 2131231439;

            public const int textViewNr = 2131231440;

            public const int textViewPasswort = 2131231442;

            public const int textViewPRT = 2131231441;

            public const int textViewRah = 2131231447;

            public const int textViewReport = 2131231448;

            public const int textViewRFID = 2131231443;

            public const int textViewRFIDBeginn = 2131231444;

            public const int textViewRFIDLaenge = 2131231445;

            public const int textViewRFIDStellen = 2131231446;

            public const int textViewSaunr = 2131231449;

            public const int textViewSollAbfDatum = 2131231450;

            public const int textViewSollAbfDatumValue = 2131231451;

            public const int textViewSpeck = 2131231452;

            public const int textViewSprache = 2131231453;

            public const int textViewSt = 2131231454;

            public const int textViewStandort = 2131231455;

            public const int textViewStatus = 2131231456;

            public const int textViewStatustage = 2131231457;

            public const int textViewStellen = 2131231458;

            public const int textViewStuelp = 2131231459;

            public const int textViewTage = 2131231461;

            public const int textViewTemperatur1 = 2131231462;

            public const int textViewTemperatur2 = 2131231463;

            public const int textViewTestDT = 2131231464;

            public const int textViewTestOhm = 2131231465;

            public const int textViewTGF = 2131231460;

            public const int textViewTiernr = 2131231466;

            public const int textViewTiernummer = 2131231467;

            public const int textViewTot = 2131231468;

            public const int textViewTransponder = 2131231469;

            public const int textViewVA1 = 2131231470;

            public const int textViewVA2 = 2131231471;

            public const int textViewVA3 = 2131231472;

            public const int textViewVater = 2131231479;

            public const int textViewVHS = 2131231473;

            public const int textViewVK = 2131231474;

            public const int textViewVKAuto = 2131231475;

            public const int textViewVKLaenge = 2131231476;

            public const int textViewVKStart = 2131231477;

            public const int textViewVL = 2131231478;

            public const int textViewVorn = 2131231480;

            public const int textViewVornullen = 2131231481;

            public const int textViewVornullenBarcode = 2131231482;

            public const int textViewWartezeit = 2131231484;

            public const int textViewWartezeitDatum = 2131231485;

            public const int textViewWDat = 2131231483;

            public const int textViewWeg = 2131231486;

            public const int textViewWeiblich = 2131231487;

            public const int textViewWurf = 2131231488;

            public const int textViewWurfdatum = 2131231490;

            public const int textViewWurfDt = 2131231489;

            public const int textViewZitzen = 2131231492;

            public const int textViewZu = 2131231493;

            public const int textViewZuchtTech = 2131231494;

            public const int textViewZW = 2131231491;

            public const int text_input_password_toggle = 2131231496;

            public const int time = 2131231500;

            public const int time_picker = 2131231501;

            public const int title = 2131231502;

            public const int titleDividerNoCustom = 2131231503;

            public const int title_template = 2131231504;

            public const int toggleButtonFraglich = 2131231505;

            public const int toggleButtonNegativ = 2131231506;

            public const int toggleButtonPositiv = 2131231507;

            public const int top = 2131231508;

            public const int topPanel = 2131231509;

            public const int touch_outside = 2131231510;

            public const int transition_current_scene = 2131231511;

            public const int transition_layout_save = 2131231512;

            public const int transition_position = 2131231513;

            public const int transition_scene_layoutid_cache = 2131231514;

            public const int transition_transform = 2131231515;

            public const int uniform = 2131231516;

            public const int unlabeled = 2131231517;

            public const int up = 2131231518;

            public const int useLogo = 2131231519;

            public const int view_offset_helper = 2131231520;

            public const int visible = 2131231521;

            public const int volume_item_container = 2131231522;

            public const int withText = 2131231523;

            public const int wrap_content = 2131231524;

            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Id() {
            }
        }
    }
}
