using System;
using System.Speech.Synthesis;

namespace GalriTo.Utility
{
    /// <summary>
    /// Reads voice messages aloud with the system's speech voice, one message at a time.
    /// </summary>
    public static class cSoundManager
    {
        private static SpeechSynthesizer oSynthesizer;

        public static void PlaySystemSound(string sMessage)
        {
            try
            {
                StopSystemSound();
                oSynthesizer = new SpeechSynthesizer();
                oSynthesizer.SetOutputToDefaultAudioDevice();
                oSynthesizer.SpeakAsync(sMessage);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("PlaySystemSound", ex);
            }
        }

        public static void StopSystemSound()
        {
            if (oSynthesizer != null)
            {
                oSynthesizer.SpeakAsyncCancelAll();
                oSynthesizer.Dispose();
                oSynthesizer = null;
            }
        }
    }
}
