// Stand-in for Xbox LIVE gamer services and the Guide overlay (XNA 3.1's
// Microsoft.Xna.Framework.GamerServices), which MonoGame does not have.
// There is no LIVE here: Guide.ShowSignIn signs the local profile in on
// PlayerIndex.One under the user's name, the game is unpaid (IsTrialMode) and
// no purchase can be made. The Guide's message boxes and keyboard input are the
// terminal: printed to standard output and answered on standard input in the
// background, so the game keeps drawing while Guide.IsVisible is true.
// The storage device selector is the local disk (see Storage.cs).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon
    {
        None,
        Error,
        Warning,
        Alert
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public string Gamertag { get; internal set; }
    }

    public class SignedInGamer : Gamer
    {
        public bool IsSignedInToLive { get { return false; } }
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return false; } }
    }

    public class SignedInGamerCollection
    {
        readonly SignedInGamer[] gamers = new SignedInGamer[4];

        public SignedInGamer this[PlayerIndex index] { get { return gamers[(int)index]; } }

        internal void SignIn(PlayerIndex index, string gamertag)
        {
            gamers[(int)index] = new SignedInGamer { Gamertag = gamertag };
        }
    }

    public static class Guide
    {
        static IAsyncResult prompt;

        public static bool IsVisible { get { return prompt != null && !prompt.IsCompleted; } }

        // Unpaid. Nothing in the game sets it; only a test's own call may.
        public static bool IsTrialMode { get; set; } = true;

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Gamer.SignedInGamers.SignIn(PlayerIndex.One, Environment.UserName);
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("The Xbox LIVE Marketplace is not available here: no purchase can be made.");
        }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            List<string> choices = new List<string>(buttons);
            Console.WriteLine();
            Console.WriteLine("[" + icon + "] " + title);
            Console.WriteLine(text);
            for (int a = 0; a < choices.Count; a++) Console.WriteLine("  " + (a + 1) + ". " + choices[a]);
            Console.Write("Answer with a number (empty cancels): ");
            return Prompt<int?>(line =>
            {
                int number;
                if (int.TryParse(line, out number) && number >= 1 && number <= choices.Count) return number - 1;
                return null;
            }, callback, state);
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result;
        }

        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            Console.WriteLine();
            Console.WriteLine(title);
            Console.Write(description + ": ");
            return Prompt<string>(line => line, callback, state);
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            TaskCompletionSource<StorageDevice> selected = new TaskCompletionSource<StorageDevice>(state);
            selected.SetResult(new StorageDevice());
            if (callback != null) callback(selected.Task);
            return selected.Task;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }

        // Reads the answer on a thread of its own; null when standard input has ended.
        static IAsyncResult Prompt<T>(Func<string, T> answer, AsyncCallback callback, object state)
        {
            Task<T> task = Task.Factory.StartNew(s => answer(Console.In.ReadLine()), state, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            if (callback != null) task.ContinueWith(t => callback(t));
            prompt = task;
            return task;
        }
    }
}
