namespace CYBEREL.WMS.Terminal
{
  using System.Media;
  using System.Windows.Forms;

  class SoundHelper
  {
    /// <summary>
    /// Přehraje zvuk volby
    /// </summary>
    public static void PlayOK()
    {
      // This sound confirms a successful scan.
      SystemSounds.Question.Play();
    }

    /// <summary>
    /// Přehraje zvuk chyby
    /// </summary>
    public static void PlayError()
    {
      // This sound is for errors.
      SystemSounds.Asterisk.Play();
    }
  }
}
