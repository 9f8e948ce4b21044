/*
 * Picks the active localization language at startup and lets the game change it later, passing
 * each choice to LTLocalization.ManualSetLanguage. Start reads the saved integer under the
 * PlayerPrefs key "LanguageIndex" and maps it to a SystemLanguage, following the device language
 * when it is 0. ChangeLanguage either steps through a fixed 14-entry cycle tracked in
 * gLanguageIndex or jumps to a language chosen by index. Start, the cycle and the explicit path
 * each use their own index-to-language table, so the same number means different languages
 * depending on where it is used.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LTLocMain : MonoBehaviour
{
    // create a static reference to instance of this game object
    public static LTLocMain LTLocMainInstance = null;

    /// <summary>
    /// Position in the cycle used by ChangeLanguage() with no argument; it starts at 0 but is
    /// incremented before use, so the first cycled language is entry 1 (ChineseSimplified), not
    /// entry 0.
    /// </summary>
    int gLanguageIndex=0;


    void Start()
    {
        LTLocMainInstance = this;

        int HasSetLanguageOnce = -1;
        // PlayerPrefs.GetInt returns 0 when the key has never been written, so a fresh install
        // takes the 0 branch and follows the device's system language.
        HasSetLanguageOnce = PlayerPrefs.GetInt("LanguageIndex");
        if (HasSetLanguageOnce == 0)
        {
            LTLocalization.ManualSetLanguage(Application.systemLanguage);
        }
        else
        {
            // Stored values 1 to 10 select a fixed language, and this numbering is not the one
            // ChangeLanguage uses: a stored 2 gives Chinese here, while ChangeLanguage(2) gives
            // Japanese.
            switch (HasSetLanguageOnce)
            {
                case 1:
                    LTLocalization.ManualSetLanguage(SystemLanguage.English);
                    break;
                case 2:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Chinese);
                    break;
                case 3:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Japanese);
                    break;
                case 4:
                    LTLocalization.ManualSetLanguage(SystemLanguage.French);
                    break;
                case 5:
                    LTLocalization.ManualSetLanguage(SystemLanguage.German);
                    break;
                case 6:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Italian);
                    break;
                case 7:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Korean);
                    break;
                case 8:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Russian);
                    break;
                case 9:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Spanish);
                    break;
                case 10:
                    LTLocalization.ManualSetLanguage(SystemLanguage.ChineseTraditional);
                    break;
                // Any stored value outside 1 to 10, including negatives, falls back to English.
                default:
                    LTLocalization.ManualSetLanguage(SystemLanguage.English);
                    break;
            }
        }
       

    }

    /// <summary>
    /// With the default -1 the language advances one step through the cycle; any other value
    /// selects a language directly and leaves gLanguageIndex untouched, so a later cycling call
    /// resumes from the cycle's last position. This method only calls ManualSetLanguage and does
    /// not itself save the choice to PlayerPrefs.
    /// </summary>
    public void ChangeLanguage(int LanguageIndex = -1)
    {
        if (LanguageIndex==-1)
        {
            //现在改变语言为顺序改
            gLanguageIndex++;
            // The modulo wraps the counter into 0 to 13: from 13 it becomes 14, and 14 % 14 is 0,
            // which selects Chinese.
            gLanguageIndex = gLanguageIndex % 14;
            switch (gLanguageIndex)
            {
                case 0:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Chinese);
                    break;
                case 1:
                    LTLocalization.ManualSetLanguage(SystemLanguage.ChineseSimplified);
                    break;
                case 2:
                    LTLocalization.ManualSetLanguage(SystemLanguage.ChineseTraditional);
                    break;
                case 3:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Japanese);
                    break;
                case 4:
                    LTLocalization.ManualSetLanguage(SystemLanguage.French);
                    break;
                case 5:
                    LTLocalization.ManualSetLanguage(SystemLanguage.German);
                    break;
                case 6:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Russian);
                    break;
                case 7:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Spanish);
                    break;
                case 8:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Thai);
                    break;
                case 9:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Turkish);
                    break;
                case 10:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Korean);
                    break;
                case 11:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Italian);
                    break;
                case 12:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Icelandic);
                    break;
                case 13:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Ukrainian);
                    break;
                default:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Hebrew);
                    break;

            }

        }
        else
        {
            //設置為固定的語言
            switch (LanguageIndex)
            {
                // Explicit indices 0 to 8 map to nine languages; unlike Start and the cycle, this
                // table has no Traditional Chinese entry.
                case 0:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Chinese);
                    break;
                case 1:
                    LTLocalization.ManualSetLanguage(SystemLanguage.English);
                    break;
                case 2:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Japanese);
                    break;
                case 3:
                    LTLocalization.ManualSetLanguage(SystemLanguage.French);
                    break;
                case 4:
                    LTLocalization.ManualSetLanguage(SystemLanguage.German);
                    break;
                case 5:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Italian);
                    break;
                case 6:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Korean);
                    break;
                case 7:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Russian);
                    break;
                case 8:
                    LTLocalization.ManualSetLanguage(SystemLanguage.Spanish);
                    break;
                // Any other index, including values below -1, selects English.
                default:
                    LTLocalization.ManualSetLanguage(SystemLanguage.English);
                    break;
            }
        }
    }

}
