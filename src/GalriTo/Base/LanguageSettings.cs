/*
 * Holds one language's display settings as independent settable properties (names, flag image,
 * font choice, character set, language id, voice-over flag and file); nothing here validates or
 * computes them.
 */
using System.Drawing;

namespace GalriTo.Base
{
    public class LanguageSettings
    {
        public string ShortNameAbv { get; set; }

        public Image Flag { get; set; }

        public string HTMLFlag { get; set; }

        public string FullName { get; set; }

        public string IniFileName { get; set; }

        public string Name { get; set; }

        public string FontName { get; set; }

        public int ReducedFontSize { get; set; }

        public int CharSet { get; set; }

        public cEnumsAll.LangId eLangId { get; set; }

        public bool IsSizeChangeRequired { get; set; }

        public bool HasVoiceOver { get; set; }

        /// <summary>
        /// No code here ties this to HasVoiceOver, so either can be set without the other.
        /// </summary>
        public string VoiceOverFile { get; set; }
    }
}
