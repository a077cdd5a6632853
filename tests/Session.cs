using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dont_Be_Nervous_Talking_To_Girls.Tests
{
    // One run of Game1 as Program starts it, in a window under Xvfb, a frame at a time.
    // Keys are held on MonoGame's keyboard, which the controller stand-in reads; Guide
    // prompts are answered on Console.In and printed to Terminal; saves go to a new folder.
    sealed class Session : IDisposable
    {
        /// <summary>
        /// Captured when the type is first used, before any session redirects Console.Out, so
        /// Dispose can restore the real output after any number of sessions.
        /// </summary>
        static readonly TextWriter Stdout = Console.Out;

        public readonly Game1 Game;
        public readonly string DataHome;
        public readonly StringWriter Terminal = new StringWriter();
        readonly Typist typist = new Typist();
        public bool Exited;
        readonly List<Keys> keys;

        public Session(string dataHome = null)
        {
            // Without a folder, each session starts from an empty temp folder and so has no save.
            // Passing an earlier session's DataHome makes this run load that session's save.
            DataHome = dataHome ?? Directory.CreateTempSubdirectory("dbnttg").FullName;
            // These are set before Game1 is built so that its saves land under DataHome and its
            // prompts use the typist and Terminal.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Console.SetIn(typist);
            Console.SetOut(Terminal);
            Game = new Game1();
            Game.Exiting += (sender, args) => Exited = true;
            // This is the live list the keyboard state is read from, so adding or removing a key
            // here presses or releases it. If the field is missing, GetValue is called on null and
            // throws.
            keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        public string SaveFile { get { return Path.Combine(DataHome, "SavedGames", "DBNTTG_Save", "DBNTTG_Save.sav"); } }

        public state State { get { return Get<state>("State"); } }

        // Game1's VideoPlayer is the stand-in, a type that MonoGame has too: read it by name.
        public MediaState Video
        {
            get
            {
                object player = Get<object>("player");
                return (MediaState)player.GetType().GetProperty("State").GetValue(player);
            }
        }

        /// <summary>
        /// Press waits on this, so no key is sent during a fade or while a Guide prompt is up.
        /// </summary>
        public bool Idle { get { return Get<int>("Fade") == 0 && Get<int>("FadeTarget") == 0 && !Guide.IsVisible; } }

        public T Get<T>(string field)
        {
            // Arrays and objects come back as the game's own instances, so writing into them
            // changes the running game. Ints and bools come back as copies, and Set is needed to
            // change them.
            return (T)typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Game, value);
        }

        public void Frames(int count)
        {
            // This stops once the game has exited, so later frames are not run on a closed game.
            for (int a = 0; a < count && !Exited; a++) Game.RunOneFrame();
        }

        public void Until(Func<bool> done, double seconds = 20)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                // The limit is wall-clock time, not a frame count.
                if (clock.Elapsed.TotalSeconds > seconds) throw new TimeoutException("the game did not get there in " + seconds + " s");
                Frames(1);
            }
        }

        public void Press(Keys key)
        {
            Until(() => Idle);
            // One frame with the key up, then two with it down, then two up. The game sees it go
            // down, and a second Press of the same key counts as a new press.
            Frames(1);
            keys.Add(key);
            Frames(2);
            keys.Remove(key);
            Frames(2);
        }

        public void Hold(Keys key, Func<bool> until)
        {
            keys.Add(key);
            Until(until);
            keys.Remove(key);
        }

        // A line typed on standard input, read by the next Guide prompt.
        public void Type(string line)
        {
            // Lines queue up, and each prompt takes the oldest. Typing before the prompt appears
            // is therefore fine.
            typist.Lines.Add(line);
        }

        // Splash, title, Start: signed in, save file loaded or created, main menu shown.
        public void ToMenu()
        {
            Until(() => State == state.Title && Idle);
            Press(Keys.Enter);
            Until(() => Get<bool>("DataLoaded") && Get<int>("SaveGameRequested") == 0 && Idle);
        }

        // From the main menu to the city map, then the stage's report card and its first clip.
        public void ToMap()
        {
            Press(Keys.A);
            Until(() => State == state.Map && Idle);
        }

        public bool ReportCard(int stage)
        {
            Get<pointer>("Pointer").Position = Get<icon[]>("Icon")[stage].Position;
            // One frame lets the game pick the icon under the moved pointer before A opens its
            // card.
            Frames(1);
            Press(Keys.A);
            // The card stays open, and callers close it with B.
            return Get<bool>("Can_Play_Level");
        }

        public void ToStage(int stage)
        {
            ToMap();
            ReportCard(stage);
            Press(Keys.A);
            Until(() => State == state.Play && Idle);
        }

        public void Dispose()
        {
            // This wakes a ReadLine that is still blocked, which then returns null instead of
            // waiting forever.
            typist.Lines.CompleteAdding();
            Game.Dispose();
            // MonoGame shuts OpenAL down with the game yet leaves it marked as started: let the next game start it.
            FieldInfo sound = typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static);
            sound.SetValue(null, Enum.ToObject(sound.FieldType, 0));
            Console.SetOut(Stdout);
        }

        // Standard input as a person types it: a line when it is typed; null once input has ended.
        sealed class Typist : TextReader
        {
            public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();

            public override string ReadLine()
            {
                string line;
                // This blocks until a line is typed or adding is completed. After completion with
                // nothing left, TryTake returns false and line stays null.
                Lines.TryTake(out line, Timeout.Infinite);
                return line;
            }
        }
    }
}
