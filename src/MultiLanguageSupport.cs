/*
 * Serves localized strings from an XML dictionary asset, in a language read from saved
 * configuration. One instance survives scene loads and any duplicates are destroyed, while each
 * scene's GlobalConfiguration gets a listener that reloads the language when it changes. Words are
 * looked up by the key's enum name and loaded on the first request. Formatted variants fill
 * placeholders with arguments.
 */
using UnityEngine;

public class MultiLanguageSupport : MonoBehaviour
{
    private static MultiLanguageSupport mls;

    /// <summary>
    /// Keys are grouped by hundreds per screen or feature, and lookup uses the name, not the
    /// number. Leading zeros are not octal in C#, so 051 is simply 51.
    /// </summary>
    public enum WordKey
    {
        NONE = -1,

        POINTS = 000,
        MAX_POINTS = 001,

        GAME_OVER = 002,
        GAME_WIN = 003,
        NEW_SCORE = 004,
        PAUSE = 005,

        OPTIONS = 051,
        CREDITS = 052,
        BONUS_TOOLS = 053,
        SELECT_LEVEL = 054,
        NO_BONUS_TOOLS = 055,
        LEVEL = 056,

        TAKE_THIS_BONUS = 151,
        I_HAVE_NO_BONUS = 152,
        TODAY_TREE_BONUS_WINNED = 153,
        TREE_BONUS_THIS_TYPE = 154,
        BONUS_ON_LEVEL_X = 155,

        MISS = 200,
        BAD = 201,
        GOOD = 202,
        PERFECT = 203,
        COMBOXn = 204,
        AWESOME = 205,
        AMAZING = 206,
        IMPOSSIBLE = 207,
        OMG = 208,

        YOU_WIN = 300,
        YOU_LOSE = 301,

        ARE_SURE_TO_EXIT = 500,
        AUTHETICATION_FAILED_GOOGLE = 501,
        RESTART_APPLICATON_TO_LOGIN = 502,

        ANTI_PARK_REASON = 700,
        TIME_REASON = 701,
        BAD_MOVE_REASON = 702,
        BOMB_CAR_REASON = 703,
        POINTS_DECREASE_REASON = 704,

        BAD_MOVES_TUTORIAL = 1000,
        POINTS_DECREASE_TUTORIAL = 1001,
        ANTI_PARK_TUTORIAL = 1002,
        GARAGE_DIF_TUTORIAL = 1003,
        BOMB_CAR_TUTORIAL = 1004,

        TIP_BT_GARAGE_DIF_DOWN = 1100,
        TIP_BT_PAINT_CAR = 1101,
        TIP_BT_EXPLODE_CAR = 1102,
        TIP_BT_ELEC_FAILURE = 1103,
        TIP_BT_EXTRA_TIME = 1104,

        TIP_BE_ANTI_PARK = 1150,
        TIP_BE_EXTRA_TIME = 1151,
        TIP_BE_EXTRA_POINTS = 1152,
        TIP_BE_ATIVE_ROAD = 1153,
        TIP_BE_PAINT_CAR = 1154,
        TIP_BE_EXTRA_BM = 1155,
        TIP_BE_EXTRA_CB = 1156,
        TIP_BE_GARAGE_DIF_DOWN = 1157,

        TIP_DONATE_1 = 1200,
        TIP_DONATE_2 = 1201,
        TIP_GIFT_BT = 1202,
    }

    Lang lang;

    public TextAsset xmlDictionaryTextAsset;

    SystemLanguage defaultLangauge = SystemLanguage.English;
    SystemLanguage atualLanguage = SystemLanguage.English;

    public static MultiLanguageSupport Instance()
    {
        return mls;
    }

    void Awake()
    {
        // The first instance keeps itself alive across scene loads; any later one, such as the
        // copy in a reloaded scene, destroys itself.
        if (mls == null)
        {
            mls = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (mls != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        GlobalConfiguration configuration = GlobalConfiguration.Instance();
        if (configuration != null)
        {
            // Skipped when the scene has no configuration object; GetWord then still loads the
            // dictionary on first use.
            configuration.AddListener(GlobalConfiguration.ConfigurationType.LANGUAGE, LoadAndApplyConfiguration);
        }
    }

    /// <summary>
    /// This object outlives its scene, while each scene holds its own GlobalConfiguration, so the
    /// language listener is added again to the new one.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        Start();
    }

    public void LoadAndApplyConfiguration()
    {
        LoadConfiguration();
        ApplyConfiguration();
    }

    void LoadConfiguration()
    {
        atualLanguage = LUserLogic.GetSystemLanguageConfiguration(GlobalConfiguration.ConfigurationType.LANGUAGE);
    }

    void ApplyConfiguration()
    {
        // The language is passed by its enum name, so SystemLanguage.English becomes "English".
        lang = new Lang(xmlDictionaryTextAsset.text, atualLanguage.ToString());
    }

    public static string CurrentLanguage()
    {
        // Reports the device language, not the language loaded from configuration.
        return Application.systemLanguage.ToString();
    }

    public string GetWord(WordKey key)
    {
        if (lang == null)
        {
            LoadAndApplyConfiguration();
        }
        // The key's enum name is the lookup string, for example "GAME_OVER".
        return lang.getString(key.ToString());
    }

    public string GetWordArgs(WordKey key, params System.Object[] args)
    {
        string word = GetWord(key);
        try
        {
            // An empty word is returned unchanged; otherwise placeholders are filled, so "Level
            // {0}" with 3 gives "Level 3", while a mismatch such as {1} with one argument gives an
            // empty string.
            if (!word.Equals(string.Empty))
            {
                return string.Format(word, args);
            }

        }
        catch (System.FormatException)
        {
            word = string.Empty;
        }

        return word;
    }

    public string GetWordArg(WordKey key, System.Object arg)
    {
        return GetWordArgs(key, new object[] { arg });
    }

    public string GetWordArg(WordKey key, System.Object arg, bool useArg)
    {
        // With useArg false the argument is ignored and the raw word is returned, placeholders
        // included.
        if (useArg)
        {
            return GetWordArg(key, arg);
        }
        return GetWord(key);
    }

    public SystemLanguage GetValidLanguage(SystemLanguage langauge)
    {
        // English is passed along as the fallback language.
        return Lang.GetValidLanguage(xmlDictionaryTextAsset.text, langauge, defaultLangauge);
    }
}
