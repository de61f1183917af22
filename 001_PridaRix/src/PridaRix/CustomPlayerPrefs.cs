/*
 * The settings and meta keys of ZensaDexData (lang, bg_sound, effect_sound, push_noti, server_id,
 * action_cam, show_chat, graphic, install_id, slot_no, tutorial, accbase) kept in the engine's
 * PlayerPrefs. A bool is stored as the int 1 or 0. Flush writes them out.
 */
using UnityEngine;

namespace PridaRix
{
    public class CustomPlayerPrefs
    {
        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static string GetString(string key)
        {
            return PlayerPrefs.GetString(key);
        }

        public static void DeleteAll()
        {
            PlayerPrefs.DeleteAll();
        }

        public static void Flush()
        {
            PlayerPrefs.Save();
        }
    }
}
