#pragma warning disable 1591

namespace syteVex.Droid {
    
    
    /// <summary>
    ///  Stellt alle Ressourcen in der Anwendung bereit.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
    public partial class Resource {
        
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        private Resource() {
        }
        
        public partial class Drawable {

            public const int Account = 2131165184;

            public const int Ampel_Licht_Gruen = 2131165185;

            public const int Ampel_Noch_Genug_Blau = 2131165186;

            public const int Ampel_Noch_Genug_Gelb = 2131165187;

            public const int Ampel_Noch_Genug_Gruen = 2131165188;

            public const int Ampel_Noch_Genug_Orange = 2131165189;

            public const int Ampel_Noch_Genug_Rot = 2131165190;

            public const int Ampel_Noch_Genug_Violett = 2131165191;

            public const int Settings = 2131165192;

            public const int ampel0750 = 2131165193;

            public const int ampel1350 = 2131165194;

            public const int ampel1550 = 2131165195;

            public const int ampel1650 = 2131165196;

            public const int ampel1750 = 2131165197;

            public const int ampel2050 = 2131165198;

            public const int ampel2150 = 2131165199;

            public const int ampel2250 = 2131165200;

            public const int back_grey = 2131165201;

            public const int bhzppunkt = 2131165202;

            public const int blue = 2131165203;

            public const int border = 2131165204;

            public const int dot_half_ampel_empty = 2131165205;

            public const int dot_half_ampel_gel = 2131165206;

            public const int dot_half_ampel_gelorange = 2131165207;

            public const int dot_half_ampel_gr = 2131165208;

            public const int dot_half_ampel_gruen = 2131165209;

            public const int dot_half_ampel_orange = 2131165210;

            public const int dot_half_ampel_rot = 2131165211;

            public const int dot_half_ampel_rotorange = 2131165212;

            public const int hala = 2131165213;

            public const int lightpink = 2131165214;

            public const int nf = 2131165215;

            public const int poli = 2131165216;

            public const int purple = 2131165217;

            public const int tg = 2131165218;

            public const int tp = 2131165219;

            public const int zuchticon = 2131165220;

            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Drawable() {
            }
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

            public const int AutoCompleteTextViewTierNr = 2131231525;

            public const int AutoCompleteTextView_Tiernr = 2131231526;

            public const int CheckBoxEMail = 2131231527;

            public const int CheckBoxExterneTastatur = 2131231528;

            public const int CheckBoxVKAuto = 2131231529;

            public const int CheckBoxVorNullen = 2131231530;

            public const int Menu_Zuordnung = 2131231531;

            public const int PopUpScannen = 2131231532;

            public const int PopupScanner = 2131231533;

            public const int Popupmenu_Edittext_Scan = 2131231534;

            public const int SauAbgangButtonSave = 2131231535;

            public const int SauAbgangEditTextDatum = 2131231536;

            public const int SauAbgangEditTextEurex = 2131231537;

            public const int SauAbgangEditTextIndex = 2131231538;

            public const int SauAbgangEditTextPRT = 2131231539;

            public const int SauAbgangEditTextSt = 2131231540;

            public const int SauAbgangEditTextStatus = 2131231541;

            public const int SauAbgangEditTextTiernr = 2131231542;

            public const int SauAbgangImageViewAmpel = 2131231543;

            public const int SauAbgangTextViewAbnehmer = 2131231544;

            public const int SauAbgangTextViewDatum = 2131231545;

            public const int SauAbgangTextViewEurex = 2131231546;

            public const int SauAbgangTextViewGrund = 2131231547;

            public const int SauAbgangTextViewIndex = 2131231548;

            public const int SauAbgangTextViewPRT = 2131231549;

            public const int SauAbgangTextViewSt = 2131231550;

            public const int SauAbgangTextViewStatus = 2131231551;

            public const int SauAbgangTextViewTiernr = 2131231552;

            public const int SauAbgangTextViewWartezeit = 2131231553;

            public const int SauAbgangTextViewWartezeitDatum = 2131231554;

            public const int Scanner = 2131231555;

            public const int TexViewEmail = 2131231556;

            public const int TextView_Info = 2131231557;

            public const int Ti_Spinner_CodeArt = 2131231558;

            public const int Ti_TableLayout_WurfTable = 2131231559;

            public const int Zucht_TextView_Abgesch = 2131231560;

            public const int Zucht_TextView_Alter = 2131231561;

            public const int Zucht_TextView_Anomalie = 2131231562;

            public const int Zucht_TextView_Bem = 2131231563;

            public const int Zucht_TextView_Bucht = 2131231564;

            public const int Zucht_TextView_Date = 2131231565;

            public const int Zucht_TextView_Gewicht = 2131231566;

            public const int Zucht_TextView_HHS = 2131231567;

            public const int Zucht_TextView_Kombination = 2131231568;

            public const int Zucht_TextView_LBH = 2131231569;

            public const int Zucht_TextView_LBV = 2131231570;

            public const int Zucht_TextView_LTZ = 2131231571;

            public const int Zucht_TextView_Mutter = 2131231572;

            public const int Zucht_TextView_Rah = 2131231573;

            public const int Zucht_TextView_Speck = 2131231574;

            public const int Zucht_TextView_Stuelp = 2131231575;

            public const int Zucht_TextView_Techniker = 2131231576;

            public const int Zucht_TextView_VHS = 2131231577;

            public const int Zucht_TextView_VK = 2131231578;

            public const int Zucht_TextView_Wurf = 2131231579;

            public const int Zucht_TextView_Zitzen = 2131231580;

            public const int Zucht_autoCompleteTextView_Ohrmarke = 2131231581;

            public const int Zucht_autoComplete_Anomalie = 2131231582;

            public const int Zucht_button_Kommentar = 2131231583;

            public const int Zucht_button_Save = 2131231584;

            public const int Zucht_editText_Abgesch = 2131231585;

            public const int Zucht_editText_Alter = 2131231586;

            public const int Zucht_editText_Bemu = 2131231587;

            public const int Zucht_editText_Bucht = 2131231588;

            public const int Zucht_editText_Date = 2131231589;

            public const int Zucht_editText_Gewicht = 2131231590;

            public const int Zucht_editText_HHS = 2131231591;

            public const int Zucht_editText_Kombination = 2131231592;

            public const int Zucht_editText_LBH = 2131231593;

            public const int Zucht_editText_LBV = 2131231594;

            public const int Zucht_editText_LTZ = 2131231595;

            public const int Zucht_editText_Mutter = 2131231596;

            public const int Zucht_editText_Rah = 2131231597;

            public const int Zucht_editText_Speck1 = 2131231598;

            public const int Zucht_editText_Speck2 = 2131231599;

            public const int Zucht_editText_Speck3 = 2131231600;

            public const int Zucht_editText_Stuelp = 2131231601;

            public const int Zucht_editText_VHS = 2131231602;

            public const int Zucht_editText_VK = 2131231603;

            public const int Zucht_editText_Wurf = 2131231604;

            public const int Zucht_editText_ZitzenLi = 2131231605;

            public const int Zucht_editText_ZitzenRe = 2131231606;

            public const int Zucht_spinner_CodeArt = 2131231607;

            public const int Zucht_spinner_Techniker = 2131231608;

            public const int action_scan_barcode = 2131231609;

            public const int action_scanner = 2131231610;

            public const int autoBEL_BtrEberNr = 2131231611;

            public const int autoBEL_EberNr = 2131231612;

            public const int autoBEL_SpermaMenge = 2131231613;

            public const int autoComplBesTechniker = 2131231614;

            public const int autoComplereteTiernr = 2131231615;

            public const int autoCompleteTextViewBucht = 2131231616;

            public const int autoCompleteTextViewNr = 2131231617;

            public const int autoCompleteTextViewTierNrInfoNeu = 2131231618;

            public const int autoCompleteTextViewTiernr = 2131231619;

            public const int autoCompleteTextView_Kommentar1 = 2131231620;

            public const int autoCompleteTextView_Kommentar2 = 2131231621;

            public const int autoCompleteTextView_Lebend = 2131231622;

            public const int autoCompleteTextView_Tot = 2131231623;

            public const int autoCompleteTierNr = 2131231624;

            public const int autoComplete_TierNr = 2131231625;

            public const int autoKom1 = 2131231626;

            public const int autoKom2 = 2131231627;

            public const int bButtonSau = 2131231628;

            public const int bButtonSauAbgang = 2131231629;

            public const int barcode_scannen = 2131231630;

            public const int btnTierWurfinfoAnomalie = 2131231631;

            public const int btnTierWurfinfoVerluste = 2131231632;

            public const int buttonArzneibuchArzneien = 2131231633;

            public const int buttonArzneibuchOK = 2131231634;

            public const int buttonBel_SauenInfo = 2131231635;

            public const int buttonConnectionCheck = 2131231636;

            public const int buttonRauschekontrolle = 2131231637;

            public const int buttonTierinfo = 2131231638;

            public const int button_Anomalien = 2131231639;

            public const int button_Info = 2131231640;

            public const int button_Verluste = 2131231641;

            public const int button_Versetzen = 2131231642;

            public const int button_save = 2131231643;

            public const int buttonbelSpeichern = 2131231644;

            public const int checkBoxVornullenBarcode = 2131231645;

            public const int editBEL_Lektionsdatum = 2131231646;

            public const int editTextArznei1Bed = 2131231647;

            public const int editTextArznei1Bel = 2131231648;

            public const int editTextArznei1ME = 2131231649;

            public const int editTextArznei1MT = 2131231650;

            public const int editTextArznei1VA = 2131231651;

            public const int editTextArznei2Bed = 2131231652;

            public const int editTextArznei2Bel = 2131231653;

            public const int editTextArznei2ME = 2131231654;

            public const int editTextArznei2MT = 2131231655;

            public const int editTextArznei2VA = 2131231656;

            public const int editTextArznei3Bed = 2131231657;

            public const int editTextArznei3Bel = 2131231658;

            public const int editTextArznei3ME = 2131231659;

            public const int editTextArznei3MT = 2131231660;

            public const int editTextArznei3VA = 2131231661;

            public const int editTextArzneibuchAnzahlTiere = 2131231662;

            public const int editTextArzneibuchBemerkung = 2131231663;

            public const int editTextArzneibuchDatum = 2131231664;

            public const int editTextArzneibuchStandort = 2131231665;

            public const int editTextArzneibuchTiernummer = 2131231666;

            public const int editTextBarcodeEberBeginn = 2131231667;

            public const int editTextBarcodeEberLaenge = 2131231668;

            public const int editTextBarcodeEberStellen = 2131231669;

            public const int editTextBarcodeRFIDBeginn = 2131231670;

            public const int editTextBarcodeRFIDLaenge = 2131231671;

            public const int editTextBarcodeRFIDStellen = 2131231672;

            public const int editTextGd2 = 2131231673;

            public const int editTextSp1 = 2131231674;

            public const int editTextSp2 = 2131231675;

            public const int editTextSp3 = 2131231676;

            public const int editTextStallbemerkung = 2131231677;

            public const int editTextTi_Eurex = 2131231678;

            public const int editTextTi_Index = 2131231679;

            public const int editTextTi_PRT = 2131231680;

            public const int editTextTi_St = 2131231681;

            public const int editTextTi_Status = 2131231682;

            public const int editTextTi_TierNr = 2131231683;

            public const int editTextTierNr = 2131231684;

            public const int editTextTierWurfinfoADat = 2131231685;

            public const int editTextTierWurfinfoAGF = 2131231686;

            public const int editTextTierWurfinfoBelDat = 2131231687;

            public const int editTextTierWurfinfoBelNr = 2131231688;

            public const int editTextTierWurfinfoE1 = 2131231689;

            public const int editTextTierWurfinfoE2 = 2131231690;

            public const int editTextTierWurfinfoHk1 = 2131231691;

            public const int editTextTierWurfinfoHk2 = 2131231692;

            public const int editTextTierWurfinfoLGF = 2131231693;

            public const int editTextTierWurfinfoSt = 2131231694;

            public const int editTextTierWurfinfoTGF = 2131231695;

            public const int editTextTierWurfinfoVL = 2131231696;

            public const int editTextTierWurfinfoWbDat = 2131231697;

            public const int editTextTierWurfinfoWeg = 2131231698;

            public const int editTextTierWurfinfoZu = 2131231699;

            public const int editTextZuleDatum = 2131231700;

            public const int editText_Bemerkung = 2131231701;

            public const int editText_Geburtsdatum = 2131231702;

            public const int fAbferkeln_AutoCompleteTextViewKommentar1 = 2131231703;

            public const int fAbferkeln_AutoCompleteTextViewKommentar2 = 2131231704;

            public const int fAbferkeln_AutoCompleteTextViewLebend = 2131231705;

            public const int fAbferkeln_AutoCompleteTextViewMumien = 2131231706;

            public const int fAbferkeln_AutoCompleteTextViewTierNr = 2131231707;

            public const int fAbferkeln_AutoCompleteTextViewTot = 2131231708;

            public const int fAbferkeln_ButtonAnomalien = 2131231709;

            public const int fAbferkeln_ButtonInfo = 2131231710;

            public const int fAbferkeln_ButtonSave = 2131231711;

            public const int fAbferkeln_ButtonVerluste = 2131231712;

            public const int fAbferkeln_ButtonVersetzen = 2131231713;

            public const int fAbferkeln_EditTextBemerkung = 2131231714;

            public const int fAbferkeln_SpinnerTierArt = 2131231715;

            public const int fAbferkeln_TextViewLabelBemerkung = 2131231716;

            public const int fAbferkeln_TextViewLabelInfo = 2131231717;

            public const int fAbferkeln_TextViewLabelKommentar1 = 2131231718;

            public const int fAbferkeln_TextViewLabelKommentar2 = 2131231719;

            public const int fAbferkeln_TextViewLabelLebend = 2131231720;

            public const int fAbferkeln_TextViewLabelMumien = 2131231721;

            public const int fAbferkeln_TextViewLabelSollAbfDatum = 2131231722;

            public const int fAbferkeln_TextViewLabelSollAbfDatumValue = 2131231723;

            public const int fAbferkeln_TextViewLabelTot = 2131231724;

            public const int fAbferkeln_TextViewLabelWurfdatum = 2131231725;

            public const int fAbferkeln_TextViewWurfdatum = 2131231726;

            public const int flashButton = 2131231727;

            public const int imageView_F_Ti_Ampel = 2131231728;

            public const int images_qr_FR = 2131231729;

            public const int itemScanner = 2131231730;

            public const int lblTierWurfinfoAGF = 2131231731;

            public const int lblTierWurfinfoAdat = 2131231732;

            public const int lblTierWurfinfoBeldat = 2131231733;

            public const int lblTierWurfinfoBelnr = 2131231734;

            public const int lblTierWurfinfoE1 = 2131231735;

            public const int lblTierWurfinfoE2 = 2131231736;

            public const int lblTierWurfinfoLGF = 2131231737;

            public const int lblTierWurfinfoST = 2131231738;

            public const int lblTierWurfinfoTGF = 2131231739;

            public const int lblTierWurfinfoVL = 2131231740;

            public const int lblTierWurfinfoWdat = 2131231741;

            public const int lblTierWurfinfoWeg = 2131231742;

            public const int lblTierWurfinfoZu = 2131231743;

            public const int lbl_Bemerkung = 2131231744;

            public const int lbl_Geburtsdatum = 2131231745;

            public const int lbl_Kommentar1 = 2131231746;

            public const int lbl_Kommentar2 = 2131231747;

            public const int lbl_Lebend = 2131231748;

            public const int mScanner = 2131231749;

            public const int menu_barcode = 2131231750;

            public const int menu_scanner = 2131231751;

            public const int muMain_Support = 2131231752;

            public const int muMain_TeamviewerStart = 2131231753;

            public const int muMain_Ueber = 2131231754;

            public const int saveData = 2131231755;

            public const int scan = 2131231756;

            public const int scanBarCode = 2131231757;

            public const int scanOhrBarCode = 2131231758;

            public const int scanner = 2131231759;

            public const int spinnerArzneibuchAnwender = 2131231760;

            public const int spinnerArzneibuchBehandlung = 2131231761;

            public const int spinnerArzneibuchStandort = 2131231762;

            public const int spinnerArzneibuchTierArt = 2131231763;

            public const int spinnerArzneibuchTiernummer = 2131231764;

            public const int spinnerArzneibuchWartezeit = 2131231765;

            public const int spinnerBEL_BesamungsArt = 2131231766;

            public const int spinnerBEL_EberHerkunft = 2131231767;

            public const int spinnerBEL_TierArt = 2131231768;

            public const int spinnerLfdNr = 2131231769;

            public const int spinner_TierCodeArt = 2131231770;

            public const int tId_img = 2131231771;

            public const int tabHost = 2131231772;

            public const int tabHost1 = 2131231773;

            public const int tableLayoutMain = 2131231774;

            public const int tableLayoutWurfInfoNeu = 2131231775;

            public const int tableRowEdit = 2131231776;

            public const int tableRowReport = 2131231777;

            public const int tablerow1 = 2131231778;

            public const int tablerow3 = 2131231779;

            public const int textBoxAgeInfoNeu = 2131231780;

            public const int textBoxGroupInfoNeu = 2131231781;

            public const int textBoxHerkunftInfoNeu = 2131231782;

            public const int textBoxIdentInfoNeu = 2131231783;

            public const int textBoxIndexInfoNeu = 2131231784;

            public const int textBoxStInfoNeu = 2131231785;

            public const int textBoxStatusInfoNeu = 2131231786;

            public const int textBoxTestOhrInfoNeu = 2131231787;

            public const int textBoxTiernrInfoNeu = 2131231788;

            public const int textBoxZWInfoNeu = 2131231789;

            public const int textBoxZiLiInfoNeu = 2131231790;

            public const int textBoxZiReInfoNeu = 2131231791;

            public const int textView12 = 2131231792;

            public const int textView14 = 2131231793;

            public const int textView15 = 2131231794;

            public const int textView18 = 2131231795;

            public const int textView19 = 2131231796;

            public const int textView34 = 2131231797;

            public const int textViewArznei1Bed = 2131231798;

            public const int textViewArznei1Bel = 2131231799;

            public const int textViewArznei1ME = 2131231800;

            public const int textViewArznei1MT = 2131231801;

            public const int textViewArznei1VA = 2131231802;

            public const int textViewArznei2Bed = 2131231803;

            public const int textViewArznei2Bel = 2131231804;

            public const int textViewArznei2ME = 2131231805;

            public const int textViewArznei2MT = 2131231806;

            public const int textViewArznei2VA = 2131231807;

            public const int textViewArznei3Bed = 2131231808;

            public const int textViewArznei3Bel = 2131231809;

            public const int textViewArznei3ME = 2131231810;

            public const int textViewArznei3MT = 2131231811;

            public const int textViewArznei3VA = 2131231812;

            public const int textViewArzneibuchAnwender = 2131231813;

            public const int textViewArzneibuchArznei1Bestand = 2131231814;

            public const int textViewArzneibuchArznei2Bestand = 2131231815;

            public const int textViewArzneibuchArznei3Bestand = 2131231816;

            public const int textViewArzneibuchBehandlung = 2131231817;

            public const int textViewArzneibuchBemerkung = 2131231818;

            public const int textViewArzneibuchStandort = 2131231819;

            public const int textViewArzneibuchTier = 2131231820;

            public const int textViewArzneibuchWartezeit = 2131231821;

            public const int textViewBEL_EberHerkunft = 2131231822;

            public const int textViewBEL_EberNr = 2131231823;

            public const int textViewBEL_SpermaMenge = 2131231824;

            public const int textViewBeginnDerWoche = 2131231825;

            public const int textViewBelegAnzahl = 2131231826;

            public const int textViewBesTechniker = 2131231827;

            public const int textViewBottomText = 2131231828;

            public const int textViewKom1 = 2131231829;

            public const int textViewKom2 = 2131231830;

            public const int textViewRfid = 2131231831;

            public const int textViewSauNr = 2131231832;

            public const int textViewStTage = 2131231833;

            public const int textViewStallbemerkung = 2131231834;

            public const int textViewTierNr = 2131231835;

            public const int textViewTiernrLaenge = 2131231836;

            public const int textViewTopText = 2131231837;

            public const int textView_Tot = 2131231838;

            public const int tier_spinner = 2131231839;

            public const int toggleButtonJa = 2131231840;

            public const int toggleButtonNein = 2131231841;

            public const int toggleButtonVorbehaltlich = 2131231842;

            public const int toolbarAbferkeln = 2131231843;

            public const int toolbarAbsetzen = 2131231844;

            public const int toolbarArznei = 2131231845;

            public const int toolbarBelegen = 2131231846;

            public const int toolbarEinstellung = 2131231847;

            public const int toolbarExit = 2131231848;

            public const int toolbarRausche = 2131231849;

            public const int toolbarRevert = 2131231850;

            public const int toolbarSau = 2131231851;

            public const int toolbarSave = 2131231852;

            public const int toolbarTK = 2131231853;

            public const int toolbarTierInfo = 2131231854;

            public const int toolbarZucht = 2131231855;

            public const int tvGruppe = 2131231856;

            public const int tvHeaderButton = 2131231857;

            public const int tvHeaderButtonAbgang = 2131231858;

            public const int tvHeaderGruppe = 2131231859;

            public const int tvHeaderSaunr = 2131231860;

            public const int tvHeaderStatustage = 2131231861;

            public const int tvSaunr = 2131231862;

            public const int tvStatustage = 2131231863;

            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Id() {
            }
        }
        
        public partial class Layout {

            public const int Absetzen = 2131427328;

            public const int ArzneiLayout = 2131427329;

            public const int Arzneibuch = 2131427330;

            public const int ArzneibuchActivity = 2131427331;

            public const int Arzneibuch_Belege = 2131427332;

            public const int AutoCustom = 2131427333;

            public const int BZB = 2131427334;

            public const int Belegen = 2131427335;

            public const int CustomAutoCompleteDropDown = 2131427336;

            public const int CustomAutoCompleteView = 2131427337;

            public const int CustomSpinner = 2131427338;

            public const int CustomSpinnerDetails = 2131427339;

            public const int Einzeltier = 2131427340;

            public const int FAbferkeln = 2131427341;

            public const int Kommentar = 2131427342;

            public const int L_ArzneiSauliste = 2131427343;

            public const int L_DeviceBluetooth = 2131427344;

            public const int Main = 2131427345;

            public const int MyDropDownItem = 2131427346;

            public const int Rauschekontrolle = 2131427347;

            public const int Report = 2131427348;

            public const int ReportContent = 2131427349;

            public const int ReportContentRow = 2131427350;

            public const int SauList_TK_Row = 2131427351;

            public const int SauTransponder = 2131427352;

            public const int Sauenkondition = 2131427353;

            public const int SpinnerDropDown = 2131427354;

            public const int SpinnerItem = 2131427355;

            public const int SpinnerItem1 = 2131427356;

            public const int SpinnerMultilineItem = 2131427357;

            public const int SpinnerStyle = 2131427358;

            public const int SpinnerText = 2131427359;

            public const int TK = 2131427360;

            public const int TK_Liste = 2131427361;

            public const int Tierinfo_spinner_item = 2131427362;

            public const int Tierinfo_ver2 = 2131427363;

            public const int Tierinformation = 2131427364;

            public const int VerlusteVersetzenAnomalien = 2131427365;

            public const int WeblimForm = 2131427366;

            public const int Xamarin_simple_spinner_item = 2131427367;

            public const int Zucht = 2131427368;

            public const int ZuchtKommentar = 2131427369;

            public const int ZuchtLinear = 2131427370;

            public const int Zucht_LPA = 2131427371;

            public const int Zucht_Vorab = 2131427372;

            public const int activity_zucht_VII = 2131427373;

            public const int activity_zucht_minimal = 2131427374;

            public const int edittext_popup_menu = 2131427375;

            public const int layout_autocomple_textview = 2131427376;

            public const int layout_setting = 2131427377;

            public const int layout_setting_zucht = 2131427378;

            public const int layout_spinner = 2131427379;

            public const int layout_spinner_liste = 2131427380;

            public const int list_autocomplete = 2131427381;

            public const int list_item = 2131427382;

            public const int myspinner = 2131427383;

            public const int sau_abgang = 2131427384;

            public const int simple_list_item_2 = 2131427385;

            public const int simple_spinner_item = 2131427386;

            public const int simple_spinner_itemNeu = 2131427387;

            public const int spinner_dropdown_item = 2131427388;

            public const int spinner_dropdown_style = 2131427389;

            public const int spinner_inset = 2131427390;

            public const int spinner_item = 2131427391;

            public const int spinner_item2 = 2131427392;

            public const int spinner_single_item = 2131427393;

            public const int spinneritem = 2131427394;

            public const int spinnertextstyle = 2131427395;

            public const int spinnertextstyle_small = 2131427396;

            public const int support_simple_spinner_dropdown_item = 2131427397;

            public const int tab_bars_1 = 2131427398;

            public const int tab_bars_2 = 2131427399;

            public const int tab_bars_wurfinfo = 2131427400;

            public const int tierWurfinfo = 2131427401;

            public const int zxingOverlay = 2131427402;

            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Layout() {
            }
        }
        
        public partial class Menu {

            public const int AutoCompleteTV = 2131492864;

            public const int Barcode_Input = 2131492865;

            public const int PopUp = 2131492866;

            public const int PopUpMenu = 2131492867;

            public const int PopupImportieren = 2131492868;

            public const int RightSideMenu = 2131492869;

            public const int ScannerMenu = 2131492870;

            public const int TierInfo = 2131492871;

            public const int barcode_scannen_menu = 2131492872;

            public const int mScanner = 2131492873;

            public const int main = 2131492874;

            public const int menu_to_show = 2131492875;

            public const int mob_edittext_scanner = 2131492876;

            public const int popup_default = 2131492877;

            public const int popup_menu = 2131492878;

            public const int scanner_menu = 2131492879;

            public const int search_menu = 2131492880;

            public const int toolbar_menu = 2131492881;

            static Menu() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Menu() {
            }
        }
        
        public partial class Raw {

            public const int valtedor = 2131558400;

            public const int valtedor_btr = 2131558401;

            static Raw() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Raw() {
            }
        }
        
        public partial class Style {

            public const int MyDatePickerDialogTheme = 2131623936;

            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Style() {
            }
        }
        
        public partial class Styleable
        {
            public static int[] ActionBar = new int[] {
                2130903101,
                2130903102,
                2130903103,
                2130903197,
                2130903198,
                2130903199,
                2130903200,
                2130903201,
                2130903202,
                2130903216,
                2130903221,
                2130903222,
                2130903233,
                2130903276,
                2130903281,
                2130903286,
                2130903287,
                2130903289,
                2130903299,
                2130903309,
                2130903344,
                2130903369,
                2130903386,
                2130903390,
                2130903391,
                2130903437,
                2130903440,
                2130903509,
                2130903519};
            public static int[] ActionBarLayout = new int[] {
                16842931};
            public static int[] ActionMenuItemView = new int[] {
                16843071};
            public static int[] ActionMenuView = new int[] {
                -1};
            public static int[] ActionMode = new int[] {
                2130903101,
                2130903102,
                2130903178,
                2130903276,
                2130903440,
                2130903519};
            public static int[] ActivityChooserView = new int[] {
                2130903238,
                2130903300};
            public static int[] AlertDialog = new int[] {
                16842994,
                2130903134,
                2130903135,
                2130903335,
                2130903336,
                2130903366,
                2130903413,
                2130903414};
            public static int[] AnimatedStateListDrawableCompat = new int[] {
                16843036,
                16843156,
                16843157,
                16843158,
                16843532,
                16843533};
            public static int[] AnimatedStateListDrawableItem = new int[] {
                16842960,
                16843161};
            public static int[] AnimatedStateListDrawableTransition = new int[] {
                16843161,
                16843849,
                16843850,
                16843851};
            public static int[] AppBarLayout = new int[] {
                16842964,
                16843919,
                16844096,
                2130903233,
                2130903239,
                2130903330};
            public static int[] AppBarLayoutStates = new int[] {
                2130903427,
                2130903428,
                2130903429,
                2130903430};
            public static int[] AppBarLayout_Layout = new int[] {
                2130903328,
                2130903329};
            public static int[] AppCompatImageView = new int[] {
                16843033,
                2130903424,
                2130903507,
                2130903508};
            public static int[] AppCompatSeekBar = new int[] {
                16843074,
                2130903504,
                2130903505,
                2130903506};
            public static int[] AppCompatTextHelper = new int[] {
                16842804,
                16843117,
                16843118,
                16843119,
                16843120,
                16843666,
                16843667};
            public static int[] AppCompatTextView = new int[] {
                16842804,
                2130903096,
                2130903097,
                2130903098,
                2130903099,
                2130903100,
                2130903259,
                2130903262,
                2130903317,
                2130903331,
                2130903472};
            public static int[] AppCompatTheme = new int[] {
                16842839,
                16842926,
                2130903040,
                2130903041,
                2130903042,
                2130903043,
                2130903044,
                2130903045,
                2130903046,
                2130903047,
                2130903048,
                2130903049,
                2130903050,
                2130903051,
                2130903052,
                2130903054,
                2130903055,
                2130903056,
                2130903057,
                2130903058,
                2130903059,
                2130903060,
                2130903061,
                2130903062,
                2130903063,
                2130903064,
                2130903065,
                2130903066,
                2130903067,
                2130903068,
                2130903069,
                2130903070,
                2130903073,
                2130903086,
                2130903087,
                2130903088,
                2130903089,
                2130903095,
                2130903114,
                2130903128,
                2130903129,
                2130903130,
                2130903131,
                2130903132,
                2130903136,
                2130903137,
                2130903147,
                2130903152,
                2130903184,
                2130903185,
                2130903186,
                2130903187,
                2130903188,
                2130903189,
                2130903190,
                2130903191,
                2130903192,
                2130903194,
                2130903209,
                2130903218,
                2130903219,
                2130903220,
                2130903223,
                2130903225,
                2130903228,
                2130903229,
                2130903230,
                2130903231,
                2130903232,
                2130903286,
                2130903298,
                2130903333,
                2130903334,
                2130903337,
                2130903338,
                2130903339,
                2130903340,
                2130903341,
                2130903342,
                2130903343,
                2130903377,
                2130903378,
                2130903379,
                2130903385,
                2130903387,
                2130903394,
                2130903395,
                2130903396,
                2130903397,
                2130903405,
                2130903406,
                2130903407,
                2130903408,
                2130903421,
                2130903422,
                2130903444,
                2130903483,
                2130903484,
                2130903485,
                2130903486,
                2130903488,
                2130903489,
                2130903490,
                2130903491,
                2130903494,
                2130903495,
                2130903521,
                2130903522,
                2130903523,
                2130903524,
                2130903531,
                2130903533,
                2130903534,
                2130903535,
                2130903536,
                2130903537,
                2130903538,
                2130903539,
                2130903540,
                2130903541,
                2130903542};
            public static int[] BottomAppBar = new int[] {
                2130903104,
                2130903248,
                2130903249,
                2130903250,
                2130903251,
                2130903282};
            public static int[] BottomNavigationView = new int[] {
                2130903233,
                2130903303,
                2130903305,
                2130903307,
                2130903308,
                2130903312,
                2130903313,
                2130903314,
                2130903316,
                2130903365};
            public static int[] BottomSheetBehavior_Layout = new int[] {
                2130903108,
                2130903109,
                2130903111,
                2130903112};
            public static int[] ButtonBarLayout = new int[] {
                2130903090};
            public static int[] CardView = new int[] {
                16843071,
                16843072,
                2130903140,
                2130903141,
                2130903142,
                2130903143,
                2130903144,
                2130903145,
                2130903203,
                2130903204,
                2130903205,
                2130903206,
                2130903207};
            public static int[] Chip = new int[] {
                16842804,
                16842923,
                16843039,
                16843087,
                16843237,
                2130903149,
                2130903150,
                2130903151,
                2130903153,
                2130903154,
                2130903155,
                2130903157,
                2130903158,
                2130903159,
                2130903160,
                2130903161,
                2130903162,
                2130903167,
                2130903168,
                2130903169,
                2130903171,
                2130903172,
                2130903173,
                2130903174,
                2130903175,
                2130903176,
                2130903177,
                2130903280,
                2130903290,
                2130903294,
                2130903399,
                2130903411,
                2130903496,
                2130903498};
            public static int[] ChipGroup = new int[] {
                2130903148,
                2130903163,
                2130903164,
                2130903165,
                2130903415,
                2130903416};
            public static int[] CollapsingToolbarLayout = new int[] {
                2130903181,
                2130903182,
                2130903208,
                2130903240,
                2130903241,
                2130903242,
                2130903243,
                2130903244,
                2130903245,
                2130903246,
                2130903400,
                2130903402,
                2130903432,
                2130903509,
                2130903510,
                2130903520};
            public static int[] CollapsingToolbarLayout_Layout = new int[] {
                2130903323,
                2130903324};
            public static int[] ColorStateListItem = new int[] {
                16843173,
                16843551,
                2130903091};
            public static int[] CompoundButton = new int[] {
                16843015,
                2130903138,
                2130903139};
            public static int[] CoordinatorLayout = new int[] {
                2130903315,
                2130903431};
            public static int[] CoordinatorLayout_Layout = new int[] {
                16842931,
                2130903320,
                2130903321,
                2130903322,
                2130903325,
                2130903326,
                2130903327};
            public static int[] DesignTheme = new int[] {
                2130903117,
                2130903118};
            public static int[] DrawerArrowToggle = new int[] {
                2130903093,
                2130903094,
                2130903106,
                2130903183,
                2130903226,
                2130903273,
                2130903420,
                2130903500};
            public static int[] FloatingActionButton = new int[] {
                2130903104,
                2130903105,
                2130903113,
                2130903233,
                2130903252,
                2130903253,
                2130903280,
                2130903288,
                2130903350,
                2130903389,
                2130903399,
                2130903411,
                2130903530};
            public static int[] FloatingActionButton_Behavior_Layout = new int[] {
                2130903107};
            public static int[] FlowLayout = new int[] {
                2130903310,
                2130903332};
            public static int[] FontFamily = new int[] {
                2130903263,
                2130903264,
                2130903265,
                2130903266,
                2130903267,
                2130903268};
            public static int[] FontFamilyFont = new int[] {
                16844082,
                16844083,
                16844095,
                16844143,
                16844144,
                2130903261,
                2130903269,
                2130903270,
                2130903271,
                2130903529};
            public static int[] ForegroundLinearLayout = new int[] {
                16843017,
                16843264,
                2130903272};
            public static int[] GradientColor = new int[] {
                16843165,
                16843166,
                16843169,
                16843170,
                16843171,
                16843172,
                16843265,
                16843275,
                16844048,
                16844049,
                16844050,
                16844051};
            public static int[] GradientColorItem = new int[] {
                16843173,
                16844052};
            public static int[] LinearLayoutCompat = new int[] {
                16842927,
                16842948,
                16843046,
                16843047,
                16843048,
                2130903222,
                2130903224,
                2130903351,
                2130903410};
            public static int[] LinearLayoutCompat_Layout = new int[] {
                16842931,
                16842996,
                16842997,
                16843137};
            public static int[] ListPopupWindow = new int[] {
                16843436,
                16843437};
            public static int[] MaterialButton = new int[] {
                16843191,
                16843192,
                16843193,
                16843194,
                2130903104,
                2130903105,
                2130903211,
                2130903289,
                2130903291,
                2130903292,
                2130903293,
                2130903295,
                2130903296,
                2130903399,
                2130903433,
                2130903434};
            public static int[] MaterialCardView = new int[] {
                2130903433,
                2130903434};
            public static int[] MaterialComponentsTheme = new int[] {
                2130903117,
                2130903118,
                2130903156,
                2130903166,
                2130903170,
                2130903184,
                2130903185,
                2130903191,
                2130903192,
                2130903193,
                2130903232,
                2130903260,
                2130903346,
                2130903347,
                2130903370,
                2130903401,
                2130903417,
                2130903468,
                2130903473,
                2130903474,
                2130903475,
                2130903476,
                2130903477,
                2130903478,
                2130903479,
                2130903480,
                2130903481,
                2130903482,
                2130903487,
                2130903492,
                2130903493,
                2130903497};
            public static int[] MediaRouteButton = new int[] {
                16843071,
                16843072,
                2130903247,
                2130903354};
            public static int[] MenuGroup = new int[] {
                16842766,
                16842960,
                16843156,
                16843230,
                16843231,
                16843232};
            public static int[] MenuItem = new int[] {
                16842754,
                16842766,
                16842960,
                16843014,
                16843156,
                16843230,
                16843231,
                16843233,
                16843234,
                16843235,
                16843236,
                16843237,
                16843375,
                2130903053,
                2130903071,
                2130903072,
                2130903092,
                2130903196,
                2130903295,
                2130903296,
                2130903371,
                2130903409,
                2130903525};
            public static int[] MenuView = new int[] {
                16842926,
                16843052,
                16843053,
                16843054,
                16843055,
                16843056,
                16843057,
                2130903388,
                2130903435};
            public static int[] NavigationView = new int[] {
                16842964,
                16842973,
                16843039,
                2130903233,
                2130903275,
                2130903303,
                2130903304,
                2130903306,
                2130903308,
                2130903311,
                2130903314,
                2130903365};
            public static int[] PopupWindow = new int[] {
                16843126,
                16843465,
                2130903372};
            public static int[] PopupWindowBackgroundState = new int[] {
                2130903426};
            public static int[] ProgressWheel = new int[] {
                2130903074,
                2130903075,
                2130903076,
                2130903077,
                2130903078,
                2130903079,
                2130903080,
                2130903081,
                2130903082,
                2130903083,
                2130903084,
                2130903085};
            public static int[] RecycleListView = new int[] {
                2130903373,
                2130903376};
            public static int[] RecyclerView = new int[] {
                16842948,
                16842993,
                2130903254,
                2130903255,
                2130903256,
                2130903257,
                2130903258,
                2130903319,
                2130903398,
                2130903419,
                2130903425};
            public static int[] ScrimInsetsFrameLayout = new int[] {
                2130903301};
            public static int[] ScrollingViewBehavior_Layout = new int[] {
                2130903110};
            public static int[] SearchView = new int[] {
                16842970,
                16843039,
                16843296,
                16843364,
                2130903171,
                2130903195,
                2130903217,
                2130903274,
                2130903297,
                2130903318,
                2130903392,
                2130903393,
                2130903403,
                2130903404,
                2130903436,
                2130903441,
                2130903532};
            public static int[] Snackbar = new int[] {
                2130903417,
                2130903418};
            public static int[] SnackbarLayout = new int[] {
                16843039,
                2130903233,
                2130903348};
            public static int[] Spinner = new int[] {
                16842930,
                16843126,
                16843131,
                16843362,
                2130903386};
            public static int[] StateListDrawable = new int[] {
                16843036,
                16843156,
                16843157,
                16843158,
                16843532,
                16843533};
            public static int[] StateListDrawableItem = new int[] {
                16843161};
            public static int[] SwitchCompat = new int[] {
                16843044,
                16843045,
                16843074,
                2130903412,
                2130903423,
                2130903442,
                2130903443,
                2130903445,
                2130903501,
                2130903502,
                2130903503,
                2130903526,
                2130903527,
                2130903528};
            public static int[] TabItem = new int[] {
                16842754,
                16842994,
                16843087};
            public static int[] TabLayout = new int[] {
                2130903446,
                2130903447,
                2130903448,
                2130903449,
                2130903450,
                2130903451,
                2130903452,
                2130903453,
                2130903454,
                2130903455,
                2130903456,
                2130903457,
                2130903458,
                2130903459,
                2130903460,
                2130903461,
                2130903462,
                2130903463,
                2130903464,
                2130903465,
                2130903466,
                2130903467,
                2130903469,
                2130903470,
                2130903471};
            public static int[] TextAppearance = new int[] {
                16842901,
                16842902,
                16842903,
                16842904,
                16842906,
                16842907,
                16843105,
                16843106,
                16843107,
                16843108,
                16843692,
                2130903262,
                2130903472};
            public static int[] TextInputLayout = new int[] {
                16842906,
                16843088,
                2130903119,
                2130903120,
                2130903121,
                2130903122,
                2130903123,
                2130903124,
                2130903125,
                2130903126,
                2130903127,
                2130903212,
                2130903213,
                2130903214,
                2130903215,
                2130903236,
                2130903237,
                2130903277,
                2130903278,
                2130903279,
                2130903283,
                2130903284,
                2130903285,
                2130903380,
                2130903381,
                2130903382,
                2130903383,
                2130903384};
            public static int[] ThemeEnforcement = new int[] {
                16842804,
                2130903234,
                2130903235};
            public static int[] Toolbar = new int[] {
                16842927,
                16843072,
                2130903133,
                2130903179,
                2130903180,
                2130903197,
                2130903198,
                2130903199,
                2130903200,
                2130903201,
                2130903202,
                2130903344,
                2130903345,
                2130903349,
                2130903367,
                2130903368,
                2130903386,
                2130903437,
                2130903438,
                2130903439,
                2130903509,
                2130903511,
                2130903512,
                2130903513,
                2130903514,
                2130903515,
                2130903516,
                2130903517,
                2130903518};
            public static int[] View = new int[] {
                16842752,
                16842970,
                2130903374,
                2130903375,
                2130903499};
            public static int[] ViewBackgroundHelper = new int[] {
                16842964,
                2130903104,
                2130903105};
            public static int[] ViewStubCompat = new int[] {
                16842960,
                16842994,
                16842995};
            
            static Styleable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable()
            {
            }
        }
    }
}
#pragma warning restore 1591
