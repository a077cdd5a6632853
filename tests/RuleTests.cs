/*
 * Checks the rules the jobs rest on through the same Session: each stage's dialogue data, the
 * map's unlock conditions, the grade arithmetic and the handling of a corrupt save. Tests set
 * Game1's private fields directly to reach a case quickly. Static state they change, such as
 * IsTrialMode, is set back for the tests that follow.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Dont_Be_Nervous_Talking_To_Girls.Tests
{
    // The rules the jobs rest on: the dialogue data, the map's locks, grading and the save file.
    public class RuleTests
    {
        [Fact]
        public void EveryStage_DialogueStaysInRange_HasItsClips_ReachesWin_AndCanBeGraded()
        {
            using Session s = new Session();
            s.ToMenu();
            s.ToMap();
            girl[] girls = s.Get<girl[]>("Girl");
            video[] videos = s.Get<video[]>("Video");
            int[] maxScore = s.Get<int[]>("Stage_Score_Max");
            // Walks each stage's clips breadth-first from clip 0 over both responses. The reached
            // set keeps a clip from being queued twice, so cycles in the dialogue end the walk.
            for (int stage = 0; stage < girls.Length; stage++)
            {
                clip[] clips = girls[stage].Clip;
                Assert.Equal(clips.Length, videos[stage].Clip.Length);
                HashSet<int> reached = new HashSet<int> { 0 };
                Queue<int> next = new Queue<int>(reached);
                bool win = false;
                while (next.Count > 0)
                {
                    int at = next.Dequeue();
                    clip now = clips[at];
                    // Only OPENING clips may lack a video.
                    if (now.Talk != "OPENING") Assert.NotNull(videos[stage].Clip[at]);
                    // A WIN clip ends its path, and its responses are not followed.
                    if (now.Option_A == "WIN")
                    {
                        win = true;
                        continue;
                    }
                    foreach (int response in new[] { now.Response_A, now.Response_B })
                    {
                        // Each response is checked before it is queued, so a bad index fails this
                        // assertion instead of throwing when the clip is looked up.
                        Assert.InRange(response, 0, clips.Length - 1);
                        if (reached.Add(response)) next.Enqueue(response);
                    }
                }
                Assert.True(win, "stage " + (stage + 1) + " never reaches WIN");
                // one wrong answer a WRONG clip, one for the minigame, one for her phone number
                Assert.Equal(maxScore[stage], clips.Count(c => c.Option_A == "WRONG" || c.Option_A == "MINIGAME") + 1);
            }
        }

        [Fact]
        public void MapLocks_NeedThePreviousStage_TheGradeAverage_AndTheFullGameForStages5To8()
        {
            using Session s = new Session();
            s.ToMenu();
            bool[] complete = s.Get<bool[]>("Level_Complete");
            float[] best = s.Get<float[]>("Best_Score");
            // Only stages 1 to 3 are marked complete, and their best scores are left as loaded.
            complete[0] = complete[1] = complete[2] = true;
            s.ToMap();
            // ReportCard puts the pointer straight on the icon, presses A and returns
            // Can_Play_Level. Each B closes the card again.
            Assert.True(s.ReportCard(0));
            s.Press(Keys.B);
            Assert.False(s.ReportCard(3)); // average F, C needed
            s.Press(Keys.B);
            Assert.False(s.ReportCard(4)); // stage 4 not complete
            s.Press(Keys.B);
            s.Press(Keys.Escape);
            s.Until(() => s.State == state.Title && s.Idle);

            // With every earlier best score at 1 and stage 4 complete, stage 5's card allows play,
            // yet the trial still blocks it.
            best[0] = best[1] = best[2] = 1f;
            complete[3] = true;
            s.ToMap();
            Assert.True(s.ReportCard(4));
            // Queued ahead for the unlock message box.
            s.Type("1");
            s.Press(Keys.A); // stage 5 in trial: the unlock message, not the stage
            s.Until(() => !s.Get<error>("Error").Show && s.Idle);
            Assert.Contains("unlock the full game", s.Terminal.ToString());
            Assert.Equal(state.Map, s.State);
            // Guide is static and shared by every test, so the finally restores trial mode even if
            // the stage never starts.
            Guide.IsTrialMode = false;
            try
            {
                s.Press(Keys.A);
                s.Until(() => s.State == state.Play);
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void StageGrade_CountsWrongAnswersAndAWrongNumber_AndKeepsTheBestGrade()
        {
            using Session s = new Session();
            s.ToMenu();
            s.ToStage(0);
            float[] best = s.Get<float[]>("Best_Score");
            phone phone = s.Get<phone>("Phone");
            s.Set("Video_Number", 9); // her number: WIN
            s.Until(() => s.Video == MediaState.Stopped);

            // Finish resets the phone, records clips 1 and 3 as wrong and clears Save_Waiting,
            // then redoes the number entry and returns the grade.
            float Finish(float bestBefore, string typed)
            {
                best[0] = bestBefore;
                s.Set("Wrong_Answers", new List<int> { 1, 3 });
                s.Set("Save_Waiting", false);
                phone.Active = true;
                phone.Stage = 0;
                s.Press(Keys.A);
                s.Type(typed ?? phone.Her_Number);
                s.Until(() => phone.Stage == 3);
                return s.Get<float>("Stage_Score");
            }
            // The grade of 0.5 is below the best of 0.9, so the best stays and no save waits.
            Assert.Equal(0.5f, Finish(0.9f, "5550000000")); // 3 of 6 wrong: C
            Assert.Equal(0.9f, best[0]);
            Assert.False(s.Get<bool>("Save_Waiting"));
            // With her number, only the two wrong answers count: 1 - 2/6 = 4/6, compared to five
            // decimal places. It beats 0.2, so it becomes the best and a save waits.
            Assert.Equal(4f / 6f, Finish(0.2f, null), 5);   // 2 of 6 wrong
            Assert.Equal(4f / 6f, best[0], 5);
            Assert.True(s.Get<bool>("Save_Waiting"));
        }

        [Fact]
        public void CorruptSaveFile_GivesFileCorrupt_AndReturnsToPressStart()
        {
            using Session s = new Session();
            // The truncated XML is written before the title is reached, so pressing Start loads
            // it.
            Directory.CreateDirectory(Path.GetDirectoryName(s.SaveFile));
            File.WriteAllText(s.SaveFile, "<SaveGameData>garbage");
            s.Until(() => s.State == state.Title && s.Idle);
            s.Press(Keys.Enter);
            s.Until(() => Guide.IsVisible);
            Assert.Contains("FILE CORRUPT", s.Terminal.ToString());
            // Start, still held when the file fails to load, starts a second load: Ok to both.
            s.Type("1");
            s.Type("1");
            s.Until(() => s.Get<bool>("Press_Start") && !s.Get<error>("Error").Show && s.Idle);
            // The failed load leaves DataLoaded false, which is why ToMenu's wait could not be
            // used after this.
            Assert.False(s.Get<bool>("DataLoaded"));
        }
    }
}
