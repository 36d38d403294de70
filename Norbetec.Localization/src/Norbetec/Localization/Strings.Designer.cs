namespace Norbetec.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Norbetec.Localization.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AboutForm_AboutForm_Load_View_Logs {
            get {
                return ResourceManager.GetString("AboutForm_AboutForm_Load_View_Logs", resourceCulture);
            }
        }
        
        public static string AboutForm_LoadStrings__3rd_Party_Licenses {
            get {
                return ResourceManager.GetString("AboutForm_LoadStrings__3rd_Party_Licenses", resourceCulture);
            }
        }
        
        public static string AboutForm_LoadStrings_About {
            get {
                return ResourceManager.GetString("AboutForm_LoadStrings_About", resourceCulture);
            }
        }
        
        public static string AboutForm_LoadStrings_Delete_License {
            get {
                return ResourceManager.GetString("AboutForm_LoadStrings_Delete_License", resourceCulture);
            }
        }
        
        public static string AboutForm_LoadStrings_License_Key {
            get {
                return ResourceManager.GetString("AboutForm_LoadStrings_License_Key", resourceCulture);
            }
        }
        
        public static string AboutForm_LoadStrings_Subscription_Expiry {
            get {
                return ResourceManager.GetString("AboutForm_LoadStrings_Subscription_Expiry", resourceCulture);
            }
        }
        
        public static string AboutForm_LoadStrings_Version {
            get {
                return ResourceManager.GetString("AboutForm_LoadStrings_Version", resourceCulture);
            }
        }
        
        public static string ActManager_Login_Database_is_locked_ {
            get {
                return ResourceManager.GetString("ActManager_Login_Database_is_locked_", resourceCulture);
            }
        }
        
        public static string ActVersionNotSupported {
            get {
                return ResourceManager.GetString("ActVersionNotSupported", resourceCulture);
            }
        }
        
        public static string AppTitle {
            get {
                return ResourceManager.GetString("AppTitle", resourceCulture);
            }
        }
        
        public static string AUTOR_SEND_EMAIL_NOTICATION_COMPLETE {
            get {
                return ResourceManager.GetString("AUTOR_SEND_EMAIL_NOTICATION_COMPLETE", resourceCulture);
            }
        }
        
        public static string CAPTION_No {
            get {
                return ResourceManager.GetString("CAPTION_No", resourceCulture);
            }
        }
        
        public static string CAPTION_Yes {
            get {
                return ResourceManager.GetString("CAPTION_Yes", resourceCulture);
            }
        }
        
        public static string ConfigureNoticeWizardForm_CheckQueryList_It_appears_you_have_one_or_more_queries_already_defined__Changing_the_record_type_and_or_the_custom_table_can_cause_existing_queries_to_stop_working_and_it_is_recommended_to_remove_all_existing_queries_before_continuing_ {
            get {
                return ResourceManager.GetString("ConfigureNoticeWizardForm_CheckQueryList_It_appears_you_have_one_or_more_queri" +
                        "es_already_defined__Changing_the_record_type_and_or_the_custom_table_can_cause_" +
                        "existing_queries_to_stop_working_and_it_is_recommended_to_remove_all_existing_q" +
                        "ueries_before_continuing_", resourceCulture);
            }
        }
        
        public static string EmailOptionsForm_LoadToolips_Please_select_your_email_host_type {
            get {
                return ResourceManager.GetString("EmailOptionsForm_LoadToolips_Please_select_your_email_host_type", resourceCulture);
            }
        }
        
        public static string EmailOptionsForm_LoadToolips_The_service_settings_section_is_used_to_define_when_the_Norbetec_service_will_run_and_how_often_it_will_send_emails_ {
            get {
                return ResourceManager.GetString("EmailOptionsForm_LoadToolips_The_service_settings_section_is_used_to_define_wh" +
                        "en_the_Norbetec_service_will_run_and_how_often_it_will_send_emails_", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string GET_ACTIVITIES_FAILED_ERROR {
            get {
                return ResourceManager.GetString("GET_ACTIVITIES_FAILED_ERROR", resourceCulture);
            }
        }
        
        public static string LoginForm_btnLogin_Click_License_Expired {
            get {
                return ResourceManager.GetString("LoginForm_btnLogin_Click_License_Expired", resourceCulture);
            }
        }
        
        public static string LoginForm_btnLogin_Click_License_expires_on__0 {
            get {
                return ResourceManager.GetString("LoginForm_btnLogin_Click_License_expires_on__0", resourceCulture);
            }
        }
        
        public static string LoginForm_btnLogin_Click_Unable_to_log_in_to_the_Act__database__Please_verify_your_connection_information_and_try_again {
            get {
                return ResourceManager.GetString("LoginForm_btnLogin_Click_Unable_to_log_in_to_the_Act__database__Please_verify" +
                        "_your_connection_information_and_try_again", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings__Close {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings__Close", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings__Log_In {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings__Log_In", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_Act__API {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_Act__API", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_Act__Connection_Settings {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_Act__Connection_Settings", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_Act__Password {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_Act__Password", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_Act__Username {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_Act__Username", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_Api_URL {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_Api_URL", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_Database_Name {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_Database_Name", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_KAPI {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_KAPI", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_Local_Act__database {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_Local_Act__database", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_Log_in_to_Act_ {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_Log_in_to_Act_", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_Please_log_into_your_Act__database_to_continue {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_Please_log_into_your_Act__database_to_continue", resourceCulture);
            }
        }
        
        public static string LoginForm_LoadStrings_Please_select_your_Act__connection_type {
            get {
                return ResourceManager.GetString("LoginForm_LoadStrings_Please_select_your_Act__connection_type", resourceCulture);
            }
        }
        
        public static string LoginForm_OnProgramActivated__0__Activation_completed_successfully__Licensee_number___1 {
            get {
                return ResourceManager.GetString("LoginForm_OnProgramActivated__0__Activation_completed_successfully__Licensee_n" +
                        "umber___1", resourceCulture);
            }
        }
        
        public static string LoginForm_SetToolTips_Select_the_type_of_connection_you_want_Norbetec_to_use__If_you_are_using_Act__locally_on_the_desktop__use_the_Local_Connection_method__If_you_are_accessing_the_database_over_the_web_through_the_Act__Api__use_the_Act__Api_option_ {
            get {
                return ResourceManager.GetString("LoginForm_SetToolTips_Select_the_type_of_connection_you_want_Norbetec_to_use" +
                        "__If_you_are_using_Act__locally_on_the_desktop__use_the_Local_Connection_method" +
                        "__If_you_are_accessing_the_database_over_the_web_through_the_Act__Api__use_the_" +
                        "Act__Api_option_", resourceCulture);
            }
        }
        
        public static string LoginForm_SetToolTips_The_location_of_your_Act__database_file__Such_as_C__ActData_MyDatabase_pad {
            get {
                return ResourceManager.GetString("LoginForm_SetToolTips_The_location_of_your_Act__database_file__Such_as_C__Act" +
                        "Data_MyDatabase_pad", resourceCulture);
            }
        }
        
        public static string LoginForm_SetToolTips_Your_Act__Api_Url__This_is_usually_in_the_format_of_https___sever_name_here_com_act_web_api {
            get {
                return ResourceManager.GetString("LoginForm_SetToolTips_Your_Act__Api_Url__This_is_usually_in_the_format_of_htt" +
                        "ps___sever_name_here_com_act_web_api", resourceCulture);
            }
        }
        
        public static string LoginForm_SetToolTips_Your_Act__database_name__If_unsure__please_contact_your_Act__administrator_or_hosting_company_ {
            get {
                return ResourceManager.GetString("LoginForm_SetToolTips_Your_Act__database_name__If_unsure__please_contact_your_" +
                        "Act__administrator_or_hosting_company_", resourceCulture);
            }
        }
        
        public static string LoginForm_SetToolTips_Your_Act__password {
            get {
                return ResourceManager.GetString("LoginForm_SetToolTips_Your_Act__password", resourceCulture);
            }
        }
        
        public static string LoginForm_SetToolTips_Your_Act__username__This_is_usually_your_full_name_or_email_address {
            get {
                return ResourceManager.GetString("LoginForm_SetToolTips_Your_Act__username__This_is_usually_your_full_name_or_em" +
                        "ail_address", resourceCulture);
            }
        }
        
        public static string LogViewerForm_LoadStrings_Log_Viewer {
            get {
                return ResourceManager.GetString("LogViewerForm_LoadStrings_Log_Viewer", resourceCulture);
            }
        }
        
        public static string MainForm_AddGridColumns_Delete_Notice {
            get {
                return ResourceManager.GetString("MainForm_AddGridColumns_Delete_Notice", resourceCulture);
            }
        }
        
        public static string MainForm_AddGridColumns_Duplicate_Notice {
            get {
                return ResourceManager.GetString("MainForm_AddGridColumns_Duplicate_Notice", resourceCulture);
            }
        }
        
        public static string MainForm_AddGridColumns_Edit_Notice {
            get {
                return ResourceManager.GetString("MainForm_AddGridColumns_Edit_Notice", resourceCulture);
            }
        }
        
        public static string MainForm_AddGridColumns_Move_Down {
            get {
                return ResourceManager.GetString("MainForm_AddGridColumns_Move_Down", resourceCulture);
            }
        }
        
        public static string MainForm_AddGridColumns_Move_Up {
            get {
                return ResourceManager.GetString("MainForm_AddGridColumns_Move_Up", resourceCulture);
            }
        }
        
        public static string MainForm_AddGridColumns_Run_Notice {
            get {
                return ResourceManager.GetString("MainForm_AddGridColumns_Run_Notice", resourceCulture);
            }
        }
        
        public static string MainForm_btnStartStop_Click_ {
            get {
                return ResourceManager.GetString("MainForm_btnStartStop_Click_", resourceCulture);
            }
        }
        
        public static string MainForm_btnStartStop_Click_Error_starting_stopping_service__Please_try_again_ {
            get {
                return ResourceManager.GetString("MainForm_btnStartStop_Click_Error_starting_stopping_service__Please_try_again_" +
                        "", resourceCulture);
            }
        }
        
        public static string MainForm_btnStartStop_Click_Norbetec_does_not_exist_as_an_installed_service__Please_re_install_Norbetec_and_try_again_ {
            get {
                return ResourceManager.GetString("MainForm_btnStartStop_Click_Norbetec_does_not_exist_as_an_installed_service__" +
                        "Please_re_install_Norbetec_and_try_again_", resourceCulture);
            }
        }
        
        public static string MainForm_btnStartStop_Click_The_service_is_pending_a_start_or_stop_operation__Please_wait_a_few_seconds_and_try_again_ {
            get {
                return ResourceManager.GetString("MainForm_btnStartStop_Click_The_service_is_pending_a_start_or_stop_operation__" +
                        "Please_wait_a_few_seconds_and_try_again_", resourceCulture);
            }
        }
        
        public static string MainForm_LoadStrings_About {
            get {
                return ResourceManager.GetString("MainForm_LoadStrings_About", resourceCulture);
            }
        }
        
        public static string MainForm_LoadStrings_Settings {
            get {
                return ResourceManager.GetString("MainForm_LoadStrings_Settings", resourceCulture);
            }
        }
        
        public static string MainForm_LoadStrings_Template_Editor {
            get {
                return ResourceManager.GetString("MainForm_LoadStrings_Template_Editor", resourceCulture);
            }
        }
        
        public static string MainForm_MainForm_Shown_The_version_of_Act__Api_you_are_using_is_not_supported_by_this_version_of_Norbetec__Some_features_may_not_work_correctly__Please_upgrade_to_a_newer_version_of_Act__Api_ {
            get {
                return ResourceManager.GetString("MainForm_MainForm_Shown_The_version_of_Act__Api_you_are_using_is_not_supported" +
                        "_by_this_version_of_Norbetec__Some_features_may_not_work_correctly__Please_up" +
                        "grade_to_a_newer_version_of_Act__Api_", resourceCulture);
            }
        }
        
        public static string MainForm_Save_Settings_saved_successfully_ {
            get {
                return ResourceManager.GetString("MainForm_Save_Settings_saved_successfully_", resourceCulture);
            }
        }
        
        public static string MainForm_SetRunningAppearance_Stop {
            get {
                return ResourceManager.GetString("MainForm_SetRunningAppearance_Stop", resourceCulture);
            }
        }
        
        public static string MainForm_SetStoppedAppearance_Start {
            get {
                return ResourceManager.GetString("MainForm_SetStoppedAppearance_Start", resourceCulture);
            }
        }
        
        public static string MainForm_UpdateServiceStatus_Stopped {
            get {
                return ResourceManager.GetString("MainForm_UpdateServiceStatus_Stopped", resourceCulture);
            }
        }
        
        public static string MainForm_UpdateStatusControls_Running {
            get {
                return ResourceManager.GetString("MainForm_UpdateStatusControls_Running", resourceCulture);
            }
        }
        
        public static string StartService {
            get {
                return ResourceManager.GetString("StartService", resourceCulture);
            }
        }
        
        public static string StopService {
            get {
                return ResourceManager.GetString("StopService", resourceCulture);
            }
        }
        
        public static string WhatsNewForm_LoadStrings_What_s_New {
            get {
                return ResourceManager.GetString("WhatsNewForm_LoadStrings_What_s_New", resourceCulture);
            }
        }
    }
}
