// Linux stand-in for System.Speech.Synthesis: only the members SpeakEasy calls.
// Speak hands the text to espeak-ng and waits for it to end.
using System.Diagnostics;
using System.Globalization;

namespace System.Speech.Synthesis
{
    public enum VoiceGender { Male, Female }

    public enum VoiceAge { Child, Adult }

    public class PromptBuilder
    {
        public CultureInfo Culture;
        public string Text = "";

        public PromptBuilder(CultureInfo culture)
        {
            Culture = culture;
        }

        public void AppendText(string text)
        {
            Text += text;
        }
    }

    public class SpeechSynthesizer
    {
        public int Rate { get; set; }
        string variant = "";
        int pitch = 50;

        public void SelectVoiceByHints(VoiceGender gender, VoiceAge age, int position)
        {
            variant = gender == VoiceGender.Female ? "+f3" : "+m3";
            pitch = age == VoiceAge.Child ? 80 : 50;
        }

        public void Speak(PromptBuilder prompt)
        {
            // Rate 0 is espeak-ng's 175 words a minute; -10..10 spans a third to three times that.
            int words = (int)Math.Round(175 * Math.Pow(3, Rate / 10.0));
            var voice = prompt.Culture.Name.ToLowerInvariant() + variant;
            Process.Start("espeak-ng", new[] { "-v", voice, "-s", words.ToString(), "-p", pitch.ToString(), prompt.Text }).WaitForExit();
        }
    }
}
