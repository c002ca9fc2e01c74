/*
 * Holds action keywords as public static strings, each stored already wrapped in double quotes, so
 * the quote marks are part of the value and can be placed into quoted text as they are. The keys
 * cover sensor calibration, test and configuration pages, file download, delete and print,
 * firmware and wireless update modes, Wi-Fi settings, parameter zones, device self-tests, print
 * parameters, disk formatting, RFID and weight learning.
 */
namespace BRITETO.Printer
{
	public class GlobalConstKeyDoVar
    {
        // Fields
        public static string CV_DK_DO_calibrate_sensor = "\"calibrate_sensor\"";
        /// <summary>
        /// The fields are static but not readonly, so any code can reassign a key at run time, and
        /// every later reader sees the new value.
        /// </summary>
        public static string CV_DK_DO_factory_default = "\"factory_default\"";
        public static string CV_DK_DO_reset_printer = "\"reset_printer\"";
        public static string CV_DK_DO_print_test_page = "\"print_test_page\"";
        /// <summary>
        /// The value is spelled configguration_page, and text built from it carries exactly that
        /// spelling.
        /// </summary>
        public static string CV_DK_DO_configguration_page = "\"configguration_page\"";
        public static string CV_DK_DO_tph_test_page = "\"tph_test_page\"";
        public static string CV_DK_DO_dump_text = "\"dump_text\"";
        public static string CV_DK_DO_font_download = "\"font_download\"";
        public static string CV_DK_DO_download = "\"download\"";
        public static string CV_DK_DO_delete = "\"delete\"";
        public static string CV_DK_DO_print = "\"print\"";
        public static string CV_DK_DO_dfu = "\"dfu\"";
        public static string CV_DK_DO_graph_sensor = "\"graph_sensor\"";
        public static string CV_DK_DO_bt_enter_ota = "\"bt_enter_ota\"";
        public static string CV_DK_DO_bt_enter_dfu = "\"bt_enter_dfu\"";
        public static string CV_DK_DO_bt_para_reset = "\"bt_para_reset\"";
        public static string CV_DK_DO_save_param = "\"save_param\"";
        public static string CV_DK_DO_wifi_default = "\"wifi_default\"";
        public static string CV_DK_DO_wifi_read_params = "\"wifi_read_params\"";
        public static string CV_DK_DO_wifi_update_params = "\"wifi_update_params\"";
        public static string CV_DK_DO_wifi_scan = "\"wifi_scan\"";
        /// <summary>
        /// The value is reset_wifi, with its words in the reverse order of the field name.
        /// </summary>
        public static string CV_DK_DO_wifi_reset = "\"reset_wifi\"";
        public static string CV_DK_DO_wifi_para_reset = "\"wifi_para_reset\"";
        public static string CV_DK_DO_save_param_zone = "\"save_param_zone\"";
        public static string CV_DK_DO_clr_param_zone = "\"clr_param_zone\"";
        public static string CV_DK_DO_device_flash_test = "\"device_flash_test\"";
        public static string CV_DK_DO_device_audio_test = "\"device_audio_test\"";
        public static string CV_DK_DO_device_led_test = "\"device_led_test\"";
        public static string CV_DK_DO_device_buzzer_test = "\"device_buzzer_test\"";
        public static string CV_DK_DO_device_scanner_test = "\"device_scanner_test\"";
        public static string CV_DK_DO_device_sensor_test = "\"device_sensor_test\"";
        public static string CV_DK_DO_dollar_print = "\"dollar_print\"";
        public static string CV_DK_DO_feed_error = "\"feed_error\"";
        public static string CV_DK_DO_max_print_len = "\"max_print_len\"";
        public static string CV_DK_DO_codepage = "\"codepage\"";
        public static string CV_DK_DO_speed_1 = "\"speed_1\"";
        public static string CV_DK_DO_speed_2 = "\"speed_2\"";
        public static string CV_DK_DO_distinguishability = "\"distinguishability\"";
        public static string CV_DK_DO_block_1 = "\"block_1\"";
        public static string CV_DK_DO_block_2 = "\"block_2\"";
        public static string CV_DK_DO_life = "\"life\"";
        public static string CV_DK_DO_default_paper_len = "\"default_paper_len\"";
        public static string CV_DK_DO_fs_fatfs_format_disk = "\"fs_fatfs_format_disk\"";
        public static string CV_DK_DO_rfid_calibrate = "\"rfid_calibrate\"";
        public static string CV_DK_DO_rfid_print = "\"rfid_print\"";
        public static string CV_DK_DO_unlock_para = "\"unlock_para\"";
        public static string CV_DK_DO_opfw_ota = "\"opfw_ota\"";
        /// <summary>
        /// Four weight-learning keys follow in sequence: zero, first half, second half and maximum.
        /// </summary>
        public static string CV_DK_DO_zero_weight_learn = "\"zero_weight_learn\"";
        public static string CV_DK_DO_half_weight1st_learn = "\"half_weight1st_learn\"";
        public static string CV_DK_DO_half_weight2st_learn = "\"half_weight2st_learn\"";
        public static string CV_DK_DO_max_weight_learn = "\"max_weight_learn\"";
        public static string CV_DK_DO_op_adrepari = "\"op_adrepari\"";
    }
}
