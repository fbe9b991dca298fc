/*
 * Keeps a language dropdown and the I2 Localization current language in step. Start reads
 * LocalizationManager.CurrentLanguage and moves the dropdown to the matching entry. languageSelect
 * reads the dropdown's selected index and writes the language back. The single-language methods
 * set one language directly. Both chains use one fixed order, English at 0 through Filipino at 10,
 * and that order has to match the order of the dropdown's options.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class SelectLanguage : MonoBehaviour
{
    /// <summary>
    /// Dropdown whose option indices 0 to 10 stand for the eleven languages named in Start; Start
    /// and languageSelect read it with no null check.
    /// </summary>
    public Dropdown D;


    void Start()
    {
        // Names are compared exactly, so a current language that is not one of these eleven leaves
        // D.value at whatever the dropdown already showed.
        if (LocalizationManager.CurrentLanguage == "English")
        {
            D.value = 0;

        }
        else if (LocalizationManager.CurrentLanguage == "Spanish")
        {
            D.value = 1;
        }

        else if (LocalizationManager.CurrentLanguage == "French")
        {
            D.value = 2;
        }
        else if (LocalizationManager.CurrentLanguage == "Portuguese")
        {
            D.value = 3;
        }
        else if (LocalizationManager.CurrentLanguage == "Russian")
        {
            D.value = 4;
        }
        else if (LocalizationManager.CurrentLanguage == "Thai")
        {
            D.value = 5;
        }
        else if (LocalizationManager.CurrentLanguage == "Vietnamese")
        {
            D.value = 6;
        }
        else if (LocalizationManager.CurrentLanguage == "Indonesian")
        {
            D.value = 7;
        }
        else if (LocalizationManager.CurrentLanguage == "Korean")
        {
            D.value = 8;
        }
        else if (LocalizationManager.CurrentLanguage == "Japanese")
        {
            D.value = 9;
        }

        else if (LocalizationManager.CurrentLanguage == "Filipino")
        {
            D.value = 10;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Inverse of the mapping in Start: index 3 sets Portuguese, and Start maps Portuguese back to
    /// 3. An index above 10 changes nothing.
    /// </summary>
    public void languageSelect()
    {
        if (D.value == 0)
        {
            LocalizationManager.CurrentLanguage = "English";

        }
        else if (D.value == 1)
        {
            LocalizationManager.CurrentLanguage = "Spanish";
        }
        else if (D.value == 2)
        {
            LocalizationManager.CurrentLanguage = "French";
        }
        else if (D.value == 3)
        {
            LocalizationManager.CurrentLanguage = "Portuguese";
        }

        else if (D.value == 4)
        {
            LocalizationManager.CurrentLanguage = "Russian";
        }
        else if (D.value == 5)
        {
            LocalizationManager.CurrentLanguage = "Thai";
        }
        else if (D.value == 6)
        {
            LocalizationManager.CurrentLanguage = "Vietnamese";
        }
        else if (D.value == 7)
        {
            LocalizationManager.CurrentLanguage = "Indonesian";
        }
        else if (D.value == 8)
        {
            LocalizationManager.CurrentLanguage = "Korean";
        }
        else if (D.value == 9)
        {
            LocalizationManager.CurrentLanguage = "Japanese";
        }

        else if (D.value == 10)
        {
            LocalizationManager.CurrentLanguage = "Filipino";
        }
    }

    /// <summary>
    /// Each of these sets one language without touching D, so the dropdown can go on showing a
    /// different language than the one now active.
    /// </summary>
    public void Eng()
    {
        LocalizationManager.CurrentLanguage = "English";
    }

    public void Spanish()
    {
        LocalizationManager.CurrentLanguage = "Spanish";
    }

    public void French()
    {
        LocalizationManager.CurrentLanguage = "French";
    }

    public void portegase()
    {
        LocalizationManager.CurrentLanguage = "Portuguese";
    }

    public void russian()
    {
        LocalizationManager.CurrentLanguage = "Russian";
    }

    public void thai()
    {
        LocalizationManager.CurrentLanguage = "Thai";
    }

    public void Vetnamese()
    {
        LocalizationManager.CurrentLanguage = "Vietnamese";
    }

    public void Indonesian()
    {
        LocalizationManager.CurrentLanguage = "Indonesian";
    }

    public void Korean()
    {
        LocalizationManager.CurrentLanguage = "Korean";
    }
    public void Japnese()
    {
        LocalizationManager.CurrentLanguage = "Japanese";
    }

    public void Filipino()
    {
        LocalizationManager.CurrentLanguage = "Filipino";
    }
}
