/*
 * Turns text into speech, either from command-line arguments or from lines typed at the console.
 * Arguments or lines that parse as META{rate,gender,age} change the shared synthesizer's rate and
 * voice instead of being spoken.
 */
using System;
using System.Linq;
using System.Speech.Synthesis;

namespace SpeakEasy
{
    class Program
    {
        static void Main(string[] args)
        {
            // Only two or more arguments take this path; a single argument goes to the interactive
            // loop.
            if (args.Count() > 1)
            {
                string text = "";
                foreach (var arg in args)
                {
                    // Speech happens once after the loop, so an accepted META argument applies to
                    // the whole text wherever it appears.
                    if (arg.Contains("META") && Setup(arg)) continue;

                    else
                    {
                        text += arg + " ";
                    }
                }
                Speak(text);
            }
            else
            {
                string s = string.Empty;
                Console.WriteLine("Type Speech:");
                while (!string.Equals(s, "EXIT", StringComparison.Ordinal))
                {
                    // End of input returns null, which becomes EXIT and ends the loop; Speak
                    // ignores EXIT, so it is never spoken.
                    s = Console.ReadLine() ?? "EXIT";
                    Comm(s);
                }
            }

        }

        private static void Comm(string arg)
        {
            if (arg.Contains("META") && Setup(arg))
            {
                return;
            }
            else
            {
                Speak(arg);
            }


        }

        private static bool Setup(string arg)
        {
            string[] parts = arg.Split('{', '}', ',');
            // Split on braces and commas, so "META{5,F,A}" gives parts[1]="5", parts[2]="F", parts[3]="A".
            // Anything else is not a command: return false, so the caller speaks it.
            if (parts.Length < 4 || !int.TryParse(parts[1], out _)) return false;
            // A rate outside -10..10 falls back to 0.
            synth.Rate = int.Parse(parts[1]) <=10 && int.Parse(parts[1]) >=-10? int.Parse(parts[1]): 0;
            // Any value other than F picks a male voice, and any value other than A picks a child
            // voice.
            synth.SelectVoiceByHints(parts[2] == "F" ? VoiceGender.Female : VoiceGender.Male, parts[3] == "A" ? VoiceAge.Adult : VoiceAge.Child, 0);
            return true;
        }

        private static void Speak(string arg)
        {
            if (arg == "EXIT") return;
            PromptBuilder pb = new PromptBuilder(new System.Globalization.CultureInfo("en-US"));
            if (arg != null) pb.AppendText(arg);
            synth.Speak(pb);
        }

        /// <summary>
        /// Setup and Speak share this synthesizer, so settings from a command persist for all later
        /// speech.
        /// </summary>
        static SpeechSynthesizer synth = new SpeechSynthesizer();
    }
}
