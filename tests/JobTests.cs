using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Dont_Be_Nervous_Talking_To_Girls.Tests
{
    // One test a job of the game, each played from the start as a player plays it.
    public class JobTests
    {
        [Fact]
        public void Start_GoesLoadingSplashTitle_AndBackAtPressStartExits()
        {
            using Session s = new Session();
            s.Frames(1);
            Assert.Equal(state.Load, s.State);
            // Until keeps running frames and throws a TimeoutException after 20 seconds, so a
            // state the game never reaches fails the test instead of hanging it.
            s.Until(() => s.State == state.Splash);
            s.Until(() => s.State == state.Title);
            Assert.True(s.Get<bool>("Press_Start"));
            Assert.Equal(MediaState.Playing, s.Video);
            // Escape is Back. Press waits for Idle, then holds the key for two frames and releases
            // it for two more.
            s.Press(Keys.Escape);
            Assert.True(s.Exited);
        }

        [Fact]
        public void StartPressed_SignsInLoadsTheSaveAndShowsTheMenu_BackIsNewProfile()
        {
            using Session s = new Session();
            s.ToMenu();
            Assert.Equal(Environment.UserName, Gamer.SignedInGamers[PlayerIndex.One].Gamertag);
            Assert.False(s.Get<bool>("Press_Start"));
            Assert.Contains("<Level_Complete>", File.ReadAllText(s.SaveFile));
            Assert.DoesNotContain("<boolean>true</boolean>", File.ReadAllText(s.SaveFile)); // a new save has no stage complete
            s.Press(Keys.Escape);
            Assert.True(s.Get<bool>("Press_Start"));
            Assert.False(s.Exited);
        }

        [Fact]
        public void Music_LBTurnsItOffAndOn_AndTrack0Repeats()
        {
            using Session s = new Session();
            s.ToMenu();
            Assert.True(s.Get<Cue>("Music").IsPlaying);
            s.Press(Keys.L);
            Assert.False(s.Get<bool>("Music_Is_On"));
            Assert.False(s.Get<Cue>("Music").IsPlaying);
            s.Press(Keys.L);
            s.Until(() => s.Get<Cue>("Music").IsPlaying);
            // Waiting for a different cue object that is also playing shows that a new cue started
            // after this one.
            Cue first = s.Get<Cue>("Music");
            s.Until(() => s.Get<Cue>("Music") != first && s.Get<Cue>("Music").IsPlaying);
            Assert.Equal("track0", s.Get<Cue>("Music").Name);
        }

        [Fact]
        public void HowToPlay_XShowsHelp_BackReturnsToTitle()
        {
            using Session s = new Session();
            s.ToMenu();
            // Idle also needs Fade and FadeTarget at zero and no Guide showing, so this waits
            // until the move into Help has finished.
            s.Press(Keys.X);
            s.Until(() => s.State == state.Help && s.Idle);
            s.Press(Keys.Escape);
            s.Until(() => s.State == state.Title && s.Idle);
        }

        [Fact]
        public void Catalogue_MovesZoomsUnzoomsAndGoesBack()
        {
            using Session s = new Session();
            s.ToMenu();
            s.Press(Keys.Y);
            s.Until(() => s.State == state.SDG && s.Idle);
            sdg catalogue = s.Get<sdg>("SDG");
            Assert.Equal(11, catalogue.Image);
            s.Press(Keys.Right);
            s.Until(() => catalogue.Move_Duration == 0);
            Assert.Equal(12, catalogue.Image);
            s.Press(Keys.Left);
            s.Until(() => catalogue.Move_Duration == 0);
            Assert.Equal(11, catalogue.Image);
            s.Press(Keys.A);
            Assert.True(catalogue.Is_Zoomed);
            s.Press(Keys.B);
            Assert.False(catalogue.Is_Zoomed);
            s.Press(Keys.A);
            s.Press(Keys.Escape);
            Assert.False(catalogue.Is_Zoomed);
            Assert.Equal(state.SDG, s.State);
            // The next Back is pressed only once the unzoom timer has run out.
            s.Until(() => catalogue.Zoom_Timer == 0);
            s.Press(Keys.Escape);
            s.Until(() => s.State == state.Title);
        }

        [Fact]
        public void UnlockFullGame_SaysALiveProfileIsNeeded_AndStaysInTrial()
        {
            using Session s = new Session();
            s.ToMenu();
            s.Type("1");
            s.Press(Keys.B);
            s.Until(() => !s.Get<error>("Error").Show && s.Idle);
            Assert.Contains("A signed in gamer profile is required to unlock the full game", s.Terminal.ToString());
            // The failed unlock leaves the game in trial.
            Assert.True(Guide.IsTrialMode);
            Assert.Equal(state.Title, s.State);
        }

        [Fact]
        public void CityMap_PointerSelectsAStage_CardOpensAndCloses_APlays()
        {
            using Session s = new Session();
            s.ToMenu();
            s.ToMap();
            pointer pointer = s.Get<pointer>("Pointer");
            icon library = s.Get<icon[]>("Icon")[0];
            // Hold keeps the arrow down, both the DPad and the full left stick, until the pointer
            // reaches the icon on that axis.
            s.Hold(Keys.Right, () => pointer.Position.X >= library.Position.X);
            s.Hold(Keys.Up, () => pointer.Position.Y <= library.Position.Y);
            Assert.Equal(0, pointer.Selected);
            s.Until(() => library.Scale > 0.95f);
            s.Press(Keys.A);
            Assert.True(s.Get<bool>("Display_Report_Card"));
            Assert.True(s.Get<bool>("Can_Play_Level"));
            s.Press(Keys.B);
            Assert.False(s.Get<bool>("Display_Report_Card"));
            s.Press(Keys.A);
            s.Press(Keys.A);
            s.Until(() => s.State == state.Play && s.Video == MediaState.Playing);
        }

        [Fact]
        public void Stage_WrongChoiceRetryReplayPauseAndQuit()
        {
            using Session s = new Session();
            s.ToMenu();
            s.ToStage(0);
            s.Until(() => s.Video == MediaState.Stopped);
            // "Good." is the wrong answer to her first line
            s.Press(s.Get<bool>("Flipped") ? Keys.B : Keys.A);
            Assert.Equal(1, s.Get<int>("Video_Number"));
            Assert.True(s.Get<float>("Wrong") > 0);
            s.Press(Keys.Enter);
            Assert.True(s.Get<bool>("Pause"));
            Assert.Equal(MediaState.Paused, s.Video);
            s.Press(Keys.Enter);
            Assert.Equal(MediaState.Playing, s.Video);
            s.Until(() => s.Video == MediaState.Stopped);
            s.Press(Keys.X);
            Assert.Equal(MediaState.Playing, s.Video);
            s.Until(() => s.Video == MediaState.Stopped);
            // A after the wrong clip goes back to clip 0, and the wrong clip's number is kept in
            // Wrong_Answers.
            s.Press(Keys.A);
            Assert.Equal(0, s.Get<int>("Video_Number"));
            Assert.Equal(new List<int> { 1 }, s.Get<List<int>>("Wrong_Answers"));
            s.Press(Keys.Escape);
            s.Until(() => Guide.IsVisible);
            s.Frames(1);
            // Answering with the first button leaves the game in Play and still paused.
            s.Type("1");
            s.Until(() => !s.Get<error>("Error").Show && s.Idle);
            Assert.Contains("QUIT GAME?", s.Terminal.ToString());
            Assert.Equal(state.Play, s.State);
            Assert.True(s.Get<bool>("Pause"));
            // "2" is queued for the prompt that the next Escape opens. Its second button ends the
            // stage and returns to the title.
            s.Type("2");
            s.Press(Keys.Escape);
            s.Until(() => s.State == state.Title);
        }

        [Fact]
        public void Winning_HerNumberTypedBack_GradesSavesAndReturnsToTheMap()
        {
            using Session s = new Session();
            s.ToMenu();
            s.ToStage(0);
            clip[] clips = s.Get<girl[]>("Girl")[0].Clip;
            // Walks the stage by its own dialogue data until the current clip is WIN, answering
            // each clip once it has stopped.
            while (clips[s.Get<int>("Video_Number")].Option_A != "WIN")
            {
                s.Until(() => s.Video == MediaState.Stopped && s.Idle);
                // The right answer is the option whose response clip is not WRONG, on A unless
                // Flipped swaps them. If Response_A leads to WRONG (false) and Flipped is true,
                // false XOR true gives A.
                clip now = clips[s.Get<int>("Video_Number")];
                // For the minigame, the key comes from Right_Answer's index in Minigame_Answer: 0
                // to 3 give A, B, X or Y.
                if (now.Option_A == "MINIGAME")
                    s.Press(new[] { Keys.A, Keys.B, Keys.X, Keys.Y }[Array.IndexOf(s.Get<string[]>("Minigame_Answer"), s.Get<string>("Right_Answer"))]);
                else
                    s.Press(clips[now.Response_A].Option_A != "WRONG" ^ s.Get<bool>("Flipped") ? Keys.A : Keys.B);
            }
            phone phone = s.Get<phone>("Phone");
            s.Until(() => s.Video == MediaState.Stopped && s.Idle);
            // A on the WIN clip opens the phone at Stage 1. The keyboard input prompt reads the
            // typed number, and the test then waits for Stage 3.
            s.Press(Keys.A);
            Assert.Equal(1, phone.Stage);
            s.Type(phone.Her_Number);
            s.Until(() => phone.Stage == 3);
            Assert.Contains("Enter Her Phone Number", s.Terminal.ToString());
            Assert.Equal(phone.Her_Number, phone.My_Number);
            Assert.Empty(s.Get<List<int>>("Wrong_Answers"));
            Assert.Equal(1f, s.Get<float[]>("Best_Score")[0]);
            s.Press(Keys.A);
            // SaveGameRequested is awaited above zero while the save runs and back at zero once it
            // is written.
            s.Until(() => s.Get<int>("SaveGameRequested") > 0);
            s.Until(() => s.Get<int>("SaveGameRequested") == 0);
            Assert.Contains("<float>1</float>", File.ReadAllText(s.SaveFile));
            s.Press(Keys.A);
            s.Until(() => s.State == state.Map && s.Idle);
            Assert.True(s.Get<bool[]>("Level_Complete")[0]);
        }

        [Fact]
        public void Progress_SavedByOneRun_IsLoadedByTheNext()
        {
            // The first run's DataHome is kept so that the second Session uses the same save
            // folder instead of a new one.
            string home;
            using (Session first = new Session())
            {
                first.ToMenu();
                // The fields are set directly, and the save is asked for by setting
                // SaveGameRequested to 1.
                first.Get<bool[]>("Level_Complete")[3] = true;
                first.Get<float[]>("Best_Score")[3] = 0.75f;
                first.Set("SaveGameRequested", 1);
                first.Until(() => first.Get<int>("SaveGameRequested") == 0);
                home = first.DataHome;
            }
            using Session again = new Session(home);
            again.ToMenu();
            Assert.Equal(new[] { false, false, false, true, false, false, false, false }, again.Get<bool[]>("Level_Complete"));
            Assert.Equal(0.75f, again.Get<float[]>("Best_Score")[3]);
        }
    }
}
