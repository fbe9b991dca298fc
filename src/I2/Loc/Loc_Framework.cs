/*
 * Declares plain data types for the I2.Loc localization code: a translation request for one term,
 * auto-translation flags, term asset kinds and spreadsheet update modes.
 */
using System;
using I2.Loc;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.Serialization;

namespace I2.Loc
{
    public struct TranslationRequest
    {
        public     string    Term, Text;
        public     string    LanguageCode;
        public string[] TargetLanguagesCode;
        public string[] Results;
    }

    public enum TranslationFlag : byte
    {
        AutoTranslated_Normal   = 1,
        AutoTranslated_Touch    = 2,

        /// <summary>
        /// All sets every bit of the byte, so masking with it matches Normal, Touch and any other
        /// flag.
        /// </summary>
        AutoTranslated_All      = 0xFF
    }

    public enum eTermType
    {
        Text,
        Font,
        Texture,
        AudioClip,
        GameObject,
        Sprite,
        Material,
        Object
    }

    public enum eSpreadsheetUpdateMode
    {
        None,
        Replace,
        Merge,
        AddNewTerms
    }

}
