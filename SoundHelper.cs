/*
 * Plays Windows system sounds as terminal feedback: Question for success, Asterisk for errors.
 */
using System.Media;

namespace CYBEREL.WMS.Terminal
{
    class SoundHelper
    {
        public static void PlayOK()
        {
            SystemSounds.Question.Play();
        }

        public static void PlayError()
        {
            SystemSounds.Asterisk.Play();
        }
    }
}
